using System.Drawing;
using System.Windows.Forms;

using CA.Main;

namespace CA.ICDGroup
{
    /// <summary>
    /// Status column of the ICD group list: each cell shows the agent's login state text with the
    /// log-in or log-out icon in front of it.
    /// </summary>
    public class CICDGridViewImageTextBox : DataGridViewTextBoxColumn
    {
        public CICDGridViewImageTextBox()
        {
            this.CellTemplate = new CICDGridViewImageTextBoxCell();
        }
    }

    /// <summary>
    /// A cell whose value is CConstant's btn_Log_in or btn_Log_out text.
    /// </summary>
    public class CICDGridViewImageTextBoxCell : DataGridViewTextBoxCell
    {
        private const int IMAGE_SIZE = 16;

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The text starts after the icon.
            cellStyle.Padding = new Padding(IMAGE_SIZE + 4, 0, 0, 0);
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            if (value == null)
            {
                return;
            }
            Image image = null;
            if (value.ToString() == CConstant.GetInstance.btn_Log_in)
            {
                image = CA.Properties.Resources.icon_login;
            }
            else if (value.ToString() == CConstant.GetInstance.btn_Log_out)
            {
                image = CA.Properties.Resources.icon_logout;
            }
            if (image != null)
            {
                int top = cellBounds.Top + (cellBounds.Height - IMAGE_SIZE) / 2;
                graphics.DrawImage(image, cellBounds.Left + 2, top, IMAGE_SIZE, IMAGE_SIZE);
                image.Dispose();
            }
        }
    }
}
