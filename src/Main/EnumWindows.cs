using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace CA.Main
{
    /// <summary>
    /// The top-level windows of the desktop, in the order the system lists them (topmost first).
    /// GetWindows fills Items; CMain looks through them for an open common dialog.
    /// </summary>
    public class EnumWindows
    {
        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "EnumWindows")]
        private static extern bool EnumTopLevelWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        private readonly List<EnumWindowsItem> m_Items = new List<EnumWindowsItem>();

        public List<EnumWindowsItem> Items
        {
            get
            {
                return m_Items;
            }
        }

        /// <summary>
        /// Lists the top-level windows afresh into Items.
        /// </summary>
        public void GetWindows()
        {
            m_Items.Clear();
            EnumTopLevelWindows(delegate(IntPtr hWnd, IntPtr lParam)
            {
                m_Items.Add(new EnumWindowsItem(hWnd));
                return true;
            }, IntPtr.Zero);
        }
    }

    /// <summary>
    /// One top-level window: its handle, window class name and whether it is visible.
    /// </summary>
    public class EnumWindowsItem
    {
        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder buf, int nMaxCount);

        private readonly IntPtr m_Handle;

        public EnumWindowsItem(IntPtr hWnd)
        {
            m_Handle = hWnd;
        }

        public IntPtr Handle
        {
            get
            {
                return m_Handle;
            }
        }

        public bool Visible
        {
            get
            {
                return IsWindowVisible(m_Handle);
            }
        }

        public string ClassName
        {
            get
            {
                StringBuilder className = new StringBuilder(256);
                GetClassName(m_Handle, className, className.Capacity);
                return className.ToString();
            }
        }
    }
}
