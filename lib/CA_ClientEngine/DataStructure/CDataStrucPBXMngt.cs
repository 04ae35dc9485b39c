namespace ClientEngine.DataStructure
{
    /// <summary>
    /// Holder of the phone-system management replies; src only imports it.
    /// </summary>
    public class CDataStrucPBXMngt
    {
    }
}
