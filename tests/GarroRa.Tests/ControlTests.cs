/*
 * Drives two of the program's user controls through their non-public handlers on the shared UI
 * thread that Ui.Run provides, then checks what they expose. The tree test plays clicks into
 * MyTreeView by reflection and checks Ctrl and Shift selection, the current node and the change
 * events. The split test clicks the button in the middle of the splitter bar to collapse the right
 * panel, then clicks again to bring back the earlier distance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SyroRex.WinForm.UserControls;
using Xunit;

namespace GarroRa.Tests
{
    public class ControlTests
    {
        /// <summary>A click on a node, with Ctrl, Shift or no key held, as MyTreeView takes it.</summary>
        private static void Click(MyTreeView tree, TreeNode node, string key)
        {
            // The node goes into the tree's history before the click handler runs. A null key
            // passes null for a plain click; any other name is parsed into the tree's private
            // KeyType enum, so it must match one of that enum's member names.
            tree.GetType().GetMethod("AppendActiveNodeToHistory", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tree, new object[] { node });
            var keyType = tree.GetType().GetNestedType("KeyType", System.Reflection.BindingFlags.NonPublic);
            Ui.Call(tree, "HandlerNodeClick", node, key == null ? null : Enum.Parse(keyType, key), MouseButtons.Left);
        }

        [Fact]
        public void MyTreeViewSelectsWithCtrlAndShiftAndReportsTheCurrentNode()
        {
            Ui.Run(() =>
            {
                using (var form = new Form())
                {
                    var tree = new MyTreeView { Dock = DockStyle.Fill };
                    form.Controls.Add(tree);
                    var nodes = Enumerable.Range(0, 6).Select(i => new TreeNode("表" + i)).ToArray();
                    tree.Nodes.AddRange(nodes);
                    // Before the tree has a window, as in a form's load.
                    tree.SetCurrentNode(nodes[0]);
                    Assert.Same(nodes[0], tree.SelectedNode);
                    form.Show();
                    var changes = new List<string>();
                    // The handler is added after the first SetCurrentNode and Show, so only the
                    // later changes are recorded.
                    tree.TreeNodeChanged += (node, args) => changes.Add(node?.Text);

                    Click(tree, nodes[1], null);
                    Click(tree, nodes[3], "Control");
                    Assert.Equal(new[] { nodes[1], nodes[3] }, tree.SelectedNodes);
                    // A second Ctrl click on a selected node takes it out of the selection again.
                    Click(tree, nodes[3], "Control");
                    Assert.Equal(new[] { nodes[1] }, tree.SelectedNodes);

                    Click(tree, nodes[1], null);
                    Click(tree, nodes[4], "Shift");
                    // Shift from the anchor 表1 to 表4 selects indices 1 to 4, that is
                    // Skip(1).Take(4); sorting by Index makes the check ignore the order of
                    // SelectedNodes.
                    Assert.Equal(nodes.Skip(1).Take(4), tree.SelectedNodes.OrderBy(n => n.Index));
                    // The Shift click leaves the current node at the anchor.
                    Assert.Same(nodes[1], tree.CurrentNode);

                    // With true, the selection is replaced by the new current node alone.
                    tree.SetCurrentNode(nodes[5], true);
                    Assert.Same(nodes[5], tree.CurrentNode);
                    Assert.Equal(new[] { nodes[5] }, tree.SelectedNodes);
                    nodes[5].Remove();
                    Assert.Null(tree.CurrentNode);
                    // Only the plain click on 表1 and SetCurrentNode on 表5 raise the event. The
                    // Ctrl and Shift clicks, the repeated click on 表1 and the removal add nothing.
                    Assert.Equal(new[] { "表1", "表5" }, changes);
                }
            });
        }

        [Fact]
        public void SplitContainerButtonCollapsesAndRestoresItsPanel()
        {
            Ui.Run(() =>
            {
                using (var form = new Form { Width = 800, Height = 600 })
                {
                    var split = new SyroRex.WinForm.UserControls.SplitContainer { Dock = DockStyle.Fill, SplitterType = SplitContainerType.Right, ButtonSize = 60 };
                    form.Controls.Add(split);
                    form.Show();
                    // The distance is set after Show, once the form has given the split its size.
                    split.SplitterDistance = 500;
                    Assert.Throws<ArgumentException>(() => split.ButtonSize = 0);
                    var button = split.SplitterRectangle;
                    // The point is the centre of the splitter bar, where the button is taken to
                    // sit.
                    var middle = new MouseEventArgs(MouseButtons.Left, 1, button.X + button.Width / 2, button.Height / 2, 0);

                    Ui.Call(split, "OnMouseMove", middle);
                    Ui.Call(split, "OnMouseClick", middle);
                    Assert.True(split.IsCollapse);
                    // Collapsing the right panel moves the splitter to the far edge: a 784-pixel
                    // split with a 4-pixel splitter gives 780.
                    Assert.Equal(split.Width - split.SplitterWidth, split.SplitterDistance);
                    Assert.True(split.IsSplitterFixed);

                    // Before the second click, the pointer is moved with no button held onto the
                    // splitter's new position at the right edge.
                    Ui.Call(split, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, split.SplitterRectangle.X + 2, split.Height / 2, 0));
                    Ui.Call(split, "OnMouseClick", middle);
                    Assert.False(split.IsCollapse);
                    Assert.Equal(500, split.SplitterDistance);
                }
            });
        }
    }
}
