namespace ClientEngine.DataStructure
{
    /// <summary>
    /// Holder of the CA-state replies; src only imports it.
    /// </summary>
    public class CDataStrucGetCAState
    {
    }
}
