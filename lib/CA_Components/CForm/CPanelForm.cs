using System.Windows.Forms;

namespace Components.CForm
{
    /// <summary>
    /// A form without a border, made to be placed inside another form's panel (the owner sets
    /// TopLevel to false and adds it to its controls).
    /// </summary>
    public class CPanelForm : CABaseForm
    {
        public CPanelForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
        }
    }
}
