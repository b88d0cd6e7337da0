// Stand-in for the third-party ControlLibrary's combo box with images, written for this program:
// an owner-drawn ComboBox that draws each ImageComboBoxItem's image from ImageList, then its text.
using System.Drawing;
using System.Windows.Forms;

namespace ControlLibrary
{
    public class ImageComboBox : ComboBox
    {
        private ImageList _imageList;

        public ImageComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>The images the items' ImageIndex points into.</summary>
        public ImageList ImageList
        {
            get { return _imageList; }
            set
            {
                _imageList = value;
                if (value != null && value.ImageSize.Height + 2 > ItemHeight)
                    ItemHeight = value.ImageSize.Height + 2;
                Invalidate();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                object item = Items[e.Index];
                var imageItem = item as ImageComboBoxItem;
                int x = e.Bounds.Left + 1;
                if (imageItem != null && _imageList != null && imageItem.ImageIndex >= 0 && imageItem.ImageIndex < _imageList.Images.Count)
                {
                    Size size = _imageList.ImageSize;
                    _imageList.Draw(e.Graphics, x, e.Bounds.Top + (e.Bounds.Height - size.Height) / 2, imageItem.ImageIndex);
                    x += size.Width + 2;
                }
                string text = GetItemText(item);
                if (!string.IsNullOrEmpty(text))
                {
                    var bounds = new Rectangle(x, e.Bounds.Top, e.Bounds.Right - x, e.Bounds.Height);
                    TextRenderer.DrawText(e.Graphics, text, e.Font ?? Font, bounds, e.ForeColor,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
