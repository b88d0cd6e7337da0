// Stand-in for the third-party TreeListView control, written for this program: a ListView in details view
// whose rows are a tree of TreeListViewItems, each row indented by its depth, children below their parent.
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Forms
{
    public class TreeListView : ListView
    {
        public TreeListView()
        {
            View = View.Details;
            FullRowSelect = true;
            Items = new TreeListViewItemCollection(this);
        }

        /// <summary>The top rows; each row's Items are its children.</summary>
        public new TreeListViewItemCollection Items { get; private set; }

        /// <summary>Kept for the designer; the rows stay in the order they were added.</summary>
        public TreeListViewItemCollection.TreeListViewItemCollectionComparer Comparer { get; set; }

        public new List<TreeListViewItem> SelectedItems
        {
            get { return base.SelectedItems.Cast<TreeListViewItem>().ToList(); }
        }

        /// <summary>Lays the tree out again as rows: each item, then its children one level further in.</summary>
        internal void ShowRows()
        {
            BeginUpdate();
            base.Items.Clear();
            AddRows(Items, 0);
            EndUpdate();
        }

        private void AddRows(TreeListViewItemCollection items, int depth)
        {
            foreach (TreeListViewItem item in items)
            {
                item.IndentCount = depth;
                base.Items.Add(item);
                AddRows(item.Items, depth + 1);
            }
        }
    }

    public class TreeListViewItem : ListViewItem
    {
        public TreeListViewItem()
        {
            Items = new TreeListViewItemCollection(this);
        }

        /// <summary>The child rows.</summary>
        public new TreeListViewItemCollection Items { get; private set; }

        internal TreeListView OwnerView
        {
            get { return Owner as TreeListView ?? (Owner as TreeListViewItem)?.OwnerView; }
        }

        internal object Owner { get; set; }
    }

    public class TreeListViewItemCollection : IEnumerable<TreeListViewItem>
    {
        private readonly List<TreeListViewItem> _items = new List<TreeListViewItem>();
        private readonly object _owner;

        internal TreeListViewItemCollection(object owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public TreeListViewItem this[int index]
        {
            get { return _items[index]; }
        }

        public void Add(TreeListViewItem item)
        {
            item.Owner = _owner;
            _items.Add(item);
            var view = _owner as TreeListView ?? (_owner as TreeListViewItem)?.OwnerView;
            view?.ShowRows();
        }

        public IEnumerator<TreeListViewItem> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        Collections.IEnumerator Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public class TreeListViewItemCollectionComparer
        {
            public int Column { get; set; }

            public SortOrder SortOrder { get; set; }
        }
    }
}
