/*
 * Handler signature taking one PBXEventArgs and returning nothing.
 */
namespace ClientEngine.DataStructure
{
    public delegate void PBXEventHandler(PBXEventArgs result);
}
