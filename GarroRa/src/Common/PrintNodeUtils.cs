using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarroRa.Models;
using SyroRex.Delegates;

namespace GarroRa.Forms.Common
{
    /// <summary>
    /// The unit project's tree (WBS or custom project) as the print dialogs' node models: each tree node
    /// with its type and, for a table, its InfoModel; the tables' contents come from the pane.
    /// </summary>
    public static class PrintNodeUtils
    {
        public static List<T> ToNodes<T>(TreeNodeCollection treeNodes, Func<TreeNode, MbNodeType> typeOf, Func<TreeNode, InfoModel> infoOf,
            Func<TreeNode, MbNodeType, InfoModel, List<T>, T> map)
        {
            var nodes = new List<T>();
            foreach (TreeNode node in treeNodes)
            {
                nodes.Add(map(node, typeOf(node), infoOf(node), ToNodes(node.Nodes, typeOf, infoOf, map)));
            }
            return nodes;
        }

        /// <summary>PrintForm's nodes: a table's contents from content(info, kind), its printed mark from the info.</summary>
        public static List<PrintForm.NodeModel> ToPrintNodes(TreeNodeCollection treeNodes, Func<TreeNode, MbNodeType> typeOf, Func<TreeNode, InfoModel> infoOf,
            Func<InfoModel, InfoCellFileType, byte[]> content)
        {
            return ToNodes<PrintForm.NodeModel>(treeNodes, typeOf, infoOf, (node, type, info, childs) => new PrintForm.NodeModel
            {
                NodeType = type, Id = info?.Id ?? 0, Title = node.Text, ChildNodes = childs, Printed = info?.Printed == true,
                GetPrimaryCellDataFunc = CellDataFunc(info, InfoCellFileType.Table, content),
                GetBaoYanCellDataFunc = CellDataFunc(info, InfoCellFileType.BaoYan, content),
                GetYuanShiCellDataFunc = CellDataFunc(info, InfoCellFileType.YuanShi, content)
            });
        }

        /// <summary>PrintForm2's nodes (GetPrintNodesCommand): tables are the user's, the rest folders.</summary>
        public static List<PrintForm2.NodeModel> ToPrint2Nodes(TreeNodeCollection treeNodes, Func<TreeNode, MbNodeType> typeOf, Func<TreeNode, InfoModel> infoOf,
            Func<InfoModel, InfoCellFileType, byte[]> content)
        {
            return ToNodes<PrintForm2.NodeModel>(treeNodes, typeOf, infoOf, (node, type, info, childs) => new PrintForm2.NodeModel
            {
                NodeType = type == MbNodeType.Root ? MbNodeType.Folder : type, Id = info?.Id ?? 0, Title = node.Text, ChildNodes = childs,
                IsUser = info != null,
                GetPrimaryCellDataFunc = CellDataFunc(info, InfoCellFileType.Table, content),
                GetBaoYanCellDataFunc = CellDataFunc(info, InfoCellFileType.BaoYan, content),
                GetYuanShiCellDataFunc = CellDataFunc(info, InfoCellFileType.YuanShi, content)
            });
        }

        /// <summary>The table's content of one kind, or null when it has none.</summary>
        private static XFunc<byte[]> CellDataFunc(InfoModel info, InfoCellFileType type, Func<InfoModel, InfoCellFileType, byte[]> content)
        {
            if (info == null || (type == InfoCellFileType.BaoYan && info.BaoYanCellFileId == null)
                || (type == InfoCellFileType.YuanShi && info.YuanShiCellFileId == null))
            {
                return null;
            }
            return () => content(info, type);
        }
    }
}
