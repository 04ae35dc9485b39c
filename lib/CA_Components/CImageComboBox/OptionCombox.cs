using System.Windows.Forms;

namespace Components.CImageComboBox
{
    /// <summary>
    /// The combo box of a choice between fixed options; it behaves as a plain combo box.
    /// </summary>
    public class OptionCombox : ComboBox
    {
    }
}
