using System;
using System.Linq;
using System.Windows.Forms;

namespace CA.Tests
{
    // The program's windows as the tests reach them.
    internal static class Forms
    {
        // Runs act on the dialog of type T once it is open (the caller or the program then opens
        // it modally).
        public static void WhenOpen<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dialog != null && dialog.Visible)
                {
                    timer.Stop();
                    timer.Dispose();
                    act(dialog);
                }
            };
            timer.Start();
        }

        public static Control Field(Control owner, string name)
        {
            return owner.Controls.Find(name, true).First();
        }
    }
}
