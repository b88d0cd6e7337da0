using System.Windows.Forms;

namespace SyroRex.Extensions
{
    public static class TreeNodeExtensions
    {
        /// <summary>Adds the node as the last root node of the tree view.</summary>
        public static void AddTo(this TreeNode node, TreeView treeView)
        {
            treeView.Nodes.Add(node);
        }
    }
}
