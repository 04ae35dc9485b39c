// Stands in for IniFiles.dll: its namespace IniFiles, which program files name in a using directive and use nothing from.
namespace IniFiles
{
    internal static class IniFilesNamespace
    {
    }
}
