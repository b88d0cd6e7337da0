using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarroRa.Utils
{
    public static class TreeNodeUtils
    {
        /// <summary>Every node of the tree, each parent before its children.</summary>
        public static IEnumerable GetAllNodes(TreeView treeView)
        {
            var nodes = new List<TreeNode>();
            AddNodes(treeView.Nodes, nodes);
            return nodes;
        }

        private static void AddNodes(TreeNodeCollection collection, List<TreeNode> nodes)
        {
            foreach (TreeNode node in collection)
            {
                nodes.Add(node);
                AddNodes(node.Nodes, nodes);
            }
        }

        /// <summary>Swaps the node with the sibling before it; the first stays where it is.</summary>
        public static void MoveUp(this TreeNode node)
        {
            Move(node, -1);
        }

        /// <summary>Swaps the node with the sibling after it; the last stays where it is.</summary>
        public static void MoveDown(this TreeNode node)
        {
            Move(node, 1);
        }

        private static void Move(TreeNode node, int step)
        {
            var siblings = node.Parent != null ? node.Parent.Nodes : node.TreeView.Nodes;
            int index = node.Index + step;
            if (index < 0 || index >= siblings.Count)
                return;
            var treeView = node.TreeView;
            node.Remove();
            siblings.Insert(index, node);
            if (treeView != null)
                treeView.SelectedNode = node;
        }
    }
}
