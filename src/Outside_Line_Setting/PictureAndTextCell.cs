/*
 * Grid text cell that keeps its text in a private field and draws it itself, after an optional
 * 16×16 icon. SetValue keeps the incoming value's text and hands an empty string to the base cell,
 * and GetValue always reports an empty string. So the base Paint draws only the background,
 * borders and selection, and this class draws the icon and text on top.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CA.Outside_Line_Setting
{
    public class PictureAndTextCell : DataGridViewTextBoxCell
    {
        private Image cellIcon;
        private string m_value = "";
        
        public PictureAndTextCell()
        {
            // Each new cell starts with the outside-line image from the project resources; set
            // CellIcon to null to draw text only.
            cellIcon = CA.Properties.Resources.img_outside_line;
        }

         public Image CellIcon
        {
            set { cellIcon = value; }
            get { return cellIcon; }
        }

        /// <summary>
        /// The grid never sees the real text, so the base cell never paints it a second time under
        /// the custom drawing.
        /// </summary>
        protected override object GetValue(int rowIndex)
        {
            // Return value cannot be null
            return string.Empty;
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            if (value != null)
            {
                m_value = value.ToString();
                // A non-null value is kept as text in m_value, and the base cell stores an empty
                // string in its place.
                return base.SetValue(rowIndex, string.Empty);
            }
            else
            {
                // Value is null, pass it on unchanged
                return base.SetValue(rowIndex, value);
            }
        }

        protected override void Paint(Graphics graphics, 
            Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, 
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState,
                value, formattedValue, errorText, cellStyle,
                advancedBorderStyle, paintParts);

            // With no icon, the text starts 2 pixels in from the left edge.
            if (cellIcon == null)
            {
                if (cellState == DataGridViewElementStates.Selected)
                {
                    graphics.DrawString(m_value.ToString(), cellStyle.Font, Brushes.White, cellBounds.Left + 2,
                        cellBounds.Top + 3);
                }
                else
                {
                    graphics.DrawString(m_value.ToString(), cellStyle.Font, Brushes.Black, cellBounds.Left + 2,
                        cellBounds.Top + 3);
                }
            }
            else
            {
                // With an icon, the text moves to 20 pixels from the left, past the 16-pixel image
                // and its 2-pixel margin.
                graphics.DrawImage(cellIcon, cellBounds.Left + 2, cellBounds.Top + 3, 16, 16);

                // White text is used only when the state is exactly Displayed, Selected and
                // Visible together; any other combination draws black.
                if (cellState == (DataGridViewElementStates.Displayed | DataGridViewElementStates.Selected | DataGridViewElementStates.Visible))
                {
                    graphics.DrawString(m_value.ToString(), cellStyle.Font, Brushes.White, cellBounds.Left + 20,
                        cellBounds.Top + 2);
                }
                else
                {
                    graphics.DrawString(m_value.ToString(), cellStyle.Font, Brushes.Black, cellBounds.Left + 20,
                        cellBounds.Top + 2);
                }
            }
        }
    }
}
