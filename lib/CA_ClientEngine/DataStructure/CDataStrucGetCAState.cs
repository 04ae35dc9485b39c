namespace ClientEngine.DataStructure
{
    public class CDataStrucGetCAState
    {
    }
}
