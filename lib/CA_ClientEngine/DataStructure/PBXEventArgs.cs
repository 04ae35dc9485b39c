/*
 * Event data type that adds nothing to CDataStrucMain.CommonReturn.
 */
namespace ClientEngine.DataStructure
{
    public class PBXEventArgs : CDataStrucMain.CommonReturn
    {
    }
}
