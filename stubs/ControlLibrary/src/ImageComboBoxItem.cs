// Stand-in for the third-party ControlLibrary's combo box with images, written for this program:
// one item of an ImageComboBox, its text and the index of its image in the box's ImageList.
namespace ControlLibrary
{
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem()
            : this(string.Empty, -1)
        {
        }

        public ImageComboBoxItem(string text, int imageIndex)
        {
            Text = text;
            ImageIndex = imageIndex;
        }

        public string Text { get; set; }

        /// <summary>Index into the owning box's ImageList; -1 for no image.</summary>
        public int ImageIndex { get; set; }

        /// <summary>What the box shows as the item's text (its DisplayMember is "ItemData"): the Text.</summary>
        public string ItemData
        {
            get { return Text; }
            set { Text = value; }
        }

        public override string ToString()
        {
            return Text ?? string.Empty;
        }
    }
}
