using System.Windows.Forms;

namespace Components.CKeyAssignTextBox
{
    /// <summary>
    /// A text box for choosing a hot key: every key, including Tab, Enter, Escape and the arrow
    /// keys, goes to its KeyDown handler instead of moving the focus or pressing a form button.
    /// </summary>
    public class CKeyAssignTextBox : TextBox
    {
        protected override bool IsInputKey(Keys keyData)
        {
            return true;
        }
    }
}
