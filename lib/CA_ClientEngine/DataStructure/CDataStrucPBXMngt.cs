namespace ClientEngine.DataStructure
{
    public class CDataStrucPBXMngt
    {
    }
}
