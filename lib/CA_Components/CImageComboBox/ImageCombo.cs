using System.Drawing;
using System.Windows.Forms;

namespace Components.CImageComboBox
{
    /// <summary>
    /// An entry of an ImageCombo: a text and the position of its picture in the combo's
    /// ImageList.
    /// </summary>
    public class ImageComboItem
    {
        public ImageComboItem(string text, int imageIndex)
        {
            Text = text;
            ImageIndex = imageIndex;
        }

        public string Text { get; private set; }

        public int ImageIndex { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// A combo box that draws each ImageComboItem's picture from ImageList before its text
    /// (DrawMode is set to an owner-draw mode by the form).
    /// </summary>
    public class ImageCombo : ComboBox
    {
        public ImageList ImageList { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                int textLeft = e.Bounds.Left;
                ImageComboItem item = Items[e.Index] as ImageComboItem;
                if (item != null && ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
                {
                    ImageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, item.ImageIndex);
                    textLeft += ImageList.ImageSize.Width + 2;
                }
                Rectangle textBounds = new Rectangle(textLeft, e.Bounds.Top, e.Bounds.Right - textLeft, e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, textBounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
