/*
 * Declares the kernel32 file-mapping calls used to create, open, map and unmap a named
 * shared-memory block, plus the page-protection flag passed with them.
 */
using System;
using System.Runtime.InteropServices;

namespace CA.CRM
{
    public class WinAPI
    {
        [DllImport("Kernel32.dll", EntryPoint = "CreateFileMapping")]
        private static extern IntPtr CreateFileMappingNative(IntPtr hFile, IntPtr lpFileMappingAttributes, uint flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpname);

        /// <summary>
        /// Takes the handle as uint and reinterprets its bits: uint.MaxValue becomes -1,
        /// INVALID_HANDLE_VALUE, which makes CreateFileMapping back the block with the paging file.
        /// </summary>
        public static IntPtr CreateFileMapping(uint hFile, IntPtr lpFileMappingAttributes, uint flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpname)
        {
            return CreateFileMappingNative(new IntPtr(unchecked((int)hFile)), lpFileMappingAttributes, flProtect, dwMaximumSizeHigh, dwMaximumSizeLow, lpname);
        }

        [DllImport("Kernel32.dll", EntryPoint = "OpenFileMapping")]
        public static extern IntPtr OpenFileMapping(UInt32 dwDesiredAccess, bool bInheritHandle, string name);

        [DllImport("Kernel32.dll", EntryPoint = "MapViewOfFile")]
        public static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, UInt32 dwDesiredAccess, UInt32 dwFileOffsetHigh, UInt32 dwFileOffsetLow, IntPtr dwNumberOfBytesToMap);

        [DllImport("Kernel32.dll", EntryPoint = "UnmapViewOfFile")]
        public static extern bool UnmapViewOfFile(IntPtr address);

        /// <summary>
        /// Read-write page protection, passed as flProtect.
        /// </summary>
        internal const UInt32 PAGE_READWRITE = 0x04;
    }
}
