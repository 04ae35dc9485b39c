/*
 * Identifies the running Windows release by calling the native GetVersionEx and mapping its major
 * version, minor version and product type onto the WindowsVersion enum. Only NT-family releases
 * 5.0 to 6.1 are recognised; every other result, including a failed call, is Unknown. Each read of
 * GetWindowsVersion repeats the native call and writes a debug log line.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using CA.Main;//log

namespace CA.Common
{
    public static class SystemInfo
    {
        //Enums
        public enum WindowsVersion
        {
            Windows2000,
            WindowsXP,
            WindowsServer2003,
            WindowsVista,
            WindowsServer2008,
            WindowsServer2008R2,
            Windows7,

            Unknown
        };

        //Structs
        //https://msdn.microsoft.com/en-us/library/windows/desktop/ms724833(v=vs.85).aspx
        public struct OSVERSIONINFOEX
        {
            /// <summary>
            /// Fields must keep this order and these sizes, since the struct is marshalled to the
            /// native layout.
            /// </summary>
            public uint dwOSVersionInfoSize;
            public uint dwMajorVersion;
            public uint dwMinorVersion;
            public uint dwBuildNumber;
            public uint dwPlatformId;

            /// <summary>
            /// Fixed 128-character buffer, marshalled inline, that receives the service pack text.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public ushort wServicePackMajor;
            public ushort wServicePackMinor;
            public ushort wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        };

        /// <summary>
        /// Possible wProductType values; only VER_NT_WORKSTATION is tested, to tell desktop
        /// releases from server releases that share a version number.
        /// </summary>
        public const byte VER_NT_WORKSTATION = 1;
        public const byte VER_NT_DOMAIN_CONTROLLER = 2;
        public const byte VER_NT_SERVER = 3;


        [DllImport("kernel32.dll", EntryPoint = "GetVersionEx")]
        internal static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);

        public static WindowsVersion GetWindowsVersion
        {
            get
            {
                WindowsVersion versionInfo = WindowsVersion.Unknown;

                OSVERSIONINFOEX osVersionInfo = new OSVERSIONINFOEX();
                // The API uses this size to tell which structure it was given, so it must be set
                // before the call.
                osVersionInfo.dwOSVersionInfoSize = (uint)Marshal.SizeOf(typeof(OSVERSIONINFOEX));
                if (GetVersionEx(ref osVersionInfo))
                {
                    PlatformID firstSix = System.Environment.OSVersion.Platform;
                    // Version numbers are mapped only on NT-family platforms.
                    if (firstSix.Equals(PlatformID.Win32NT))
                    {
                        switch (osVersionInfo.dwMajorVersion)
                        {
                            case 5:
                                switch (osVersionInfo.dwMinorVersion)
                                {
                                    case 0:
                                        versionInfo = WindowsVersion.Windows2000;
                                        break;
                                    case 1:
                                        versionInfo = WindowsVersion.WindowsXP;
                                        break;
                                    case 2:
                                        versionInfo = WindowsVersion.WindowsServer2003;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            case 6:
                                switch (osVersionInfo.dwMinorVersion)
                                {
                                    case 0:
                                        // Version 6.0 is Vista on a workstation and Server 2008
                                        // otherwise; 6.1 splits the same way into Windows 7 and
                                        // Server 2008 R2.
                                        versionInfo = (osVersionInfo.wProductType == VER_NT_WORKSTATION) ? WindowsVersion.WindowsVista : WindowsVersion.WindowsServer2008;
                                        break;
                                    case 1:
                                        versionInfo = (osVersionInfo.wProductType == VER_NT_WORKSTATION) ? WindowsVersion.Windows7 : WindowsVersion.WindowsServer2008R2;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            // Any other major version, for example 10, stays Unknown.
                            default:
                                break;
                        }
                    }
                }
                LoggerIF.CDebugLog.writeInfo(string.Format("[SystemInfo-GetWindowsVersion] {0}", versionInfo.ToString()));
                return versionInfo;
            }
        }
        /// <summary>
        /// True for the two workstation releases only; Server 2008 and 2008 R2 give false.
        /// </summary>
        public static bool IsWindowsVistaOrWindows7()
        {
            WindowsVersion version = GetWindowsVersion;
            return version == WindowsVersion.WindowsVista || version == WindowsVersion.Windows7;
        }
    }
}
