using System.ComponentModel;
using System.Windows.Forms;

namespace Components.CPasswordTextBox
{
    /// <summary>
    /// A text box for a PIN or password; the form sets its password character.
    /// </summary>
    public class CPasswordTextBox : TextBox
    {
        public CPasswordTextBox(IContainer container)
        {
            container.Add(this);
        }
    }
}
