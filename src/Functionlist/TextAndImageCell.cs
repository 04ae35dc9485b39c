using System.Drawing;
using System.Windows.Forms;

namespace CA.Functionlist
{
    /// <summary>
    /// Grid cell that draws an image at its left edge in front of its text, as the absent message
    /// icon list shows each icon beside its number. ImagePath is the file the image came from
    /// ("DEFAULT" for a built-in icon, null when the cell has none).
    /// </summary>
    public class TextAndImageCell : DataGridViewTextBoxCell
    {
        private Image m_Image;
        private string m_ImagePath;

        public Image Image
        {
            get { return m_Image; }
            set
            {
                m_Image = value;
                // The text starts after the image.
                this.Style.Padding = new Padding(m_Image == null ? 0 : m_Image.Width + 4, 0, 0, 0);
            }
        }

        public string ImagePath
        {
            get { return m_ImagePath; }
            set { m_ImagePath = value; }
        }

        public DataGridViewContentAlignment StyleAlignment
        {
            get { return this.Style.Alignment; }
            set { this.Style.Alignment = value; }
        }

        public override object Clone()
        {
            TextAndImageCell cell = (TextAndImageCell)base.Clone();
            cell.m_Image = m_Image;
            cell.m_ImagePath = m_ImagePath;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            if (m_Image != null)
            {
                int top = cellBounds.Top + (cellBounds.Height - m_Image.Height) / 2;
                graphics.DrawImage(m_Image, cellBounds.Left + 2, top, m_Image.Width, m_Image.Height);
            }
        }
    }
}
