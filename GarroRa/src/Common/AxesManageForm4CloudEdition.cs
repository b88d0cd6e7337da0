/*
 * An axis-management form that keeps no axis data of its own: every read, add, delete and update
 * goes to one of four delegates passed to the constructor, so the caller decides where axes live.
 * Each override checks that the model or node Tag it receives is the cloud-edition subtype, throws
 * if not, and then calls the matching delegate. Tree nodes carry an AxisModel4CloudEdition in
 * their Tag. Selecting a node puts that same model into the content text box's Tag, and
 * UpdateAxesItemsListContent later reads it back from there. Axis items are held as a list of
 * strings and shown one per line.
 */
using System;
using System.Windows.Forms;
using NYAppCommon.Forms.Common;
using NYAppCommon.Models;
using Delegates = SyroRex.Delegates;

namespace GarroRa.Forms.Common
{
    public class AxesManageForm4CloudEdition : AxesManageForm
    {
        #region property

        /// <summary>
        /// These four delegates stay null until the constructor sets them, and each is invoked
        /// directly when used.
        /// </summary>
        private Delegates.XFunc<System.Collections.Generic.List<AxisModel4CloudEdition>> _getAxesFunc = null;
        private Action<DeleteAxisModel4CloudEdition> _deleteAxisAction = null;
        private Action<AddAxisModel4CloudEdition> _addAxisAction = null;
        private Action<UpdateAxisModel4CloudEdition> _updateAxisAction = null;

        public class AxisModel4CloudEdition : AxisModel
        {
            public long AxisId { get; set; }

            public System.Collections.Generic.List<string> AxisItems { get; set; }
        }


        /// <summary>
        /// AddAxis reads ReturnAxisId after the add delegate returns, so that delegate must write
        /// the new axis id here; otherwise it stays 0.
        /// </summary>
        public class AddAxisModel4CloudEdition : AddAxisModel
        {
            public string AxisName { get; set; }

            public long UnitProjectId { get; set; }

            public long ReturnAxisId { get; set; }
        }

        public class DeleteAxisModel4CloudEdition : DeleteAxisModel
        {
            public long AxisId { get; set; }
        }

        public class UpdateAxisModel4CloudEdition : UpdateAxisModel
        {
            public System.Collections.Generic.List<string> AxisItemNames { get; set; }

            public long AxisId { get; set; }
        }

        #endregion

        #region implement

        /// <summary>
        /// The result has AxisItems set to null, so a newly added axis shows no items until it is
        /// updated.
        /// </summary>
        public override AxisModel AddAxis(AddAxisModel model)
        {
            if (!(model is AddAxisModel4CloudEdition))
                throw new Exception("新增轴线异常");

            var _newAxisModel = model as AddAxisModel4CloudEdition;

            _addAxisAction(_newAxisModel);

            return new AxisModel4CloudEdition()
            {
                AxisId = _newAxisModel.ReturnAxisId,
                AxisName = _newAxisModel.AxisName,
                AxisItems = null
            };
        }

        /// <summary>
        /// Only the name is copied; UnitProjectId and ReturnAxisId stay at 0 here.
        /// </summary>
        public override AddAxisModel GetAddAxisModel(InputAxisData data)
        {
            return new AddAxisModel4CloudEdition()
            {
                AxisName = data.AxisName
            };
        }

        public override void DeleteAxis(DeleteAxisModel model)
        {
            if (!(model is DeleteAxisModel4CloudEdition))
                throw new Exception("删除轴线异常");

            var _deleteModel = model as DeleteAxisModel4CloudEdition;

            _deleteAxisAction(_deleteModel);
        }

        public override void UpdateAxis(UpdateAxisModel model)
        {
            if (!(model is UpdateAxisModel4CloudEdition))
                throw new Exception("更新轴线异常");

            var _updateModel = model as UpdateAxisModel4CloudEdition;

            _updateAxisAction(_updateModel);
        }

        public override System.Collections.Generic.List<AxisModel> GetAxes()
        {
            var _res = new System.Collections.Generic.List<AxisModel>();
            var _axes = _getAxesFunc();
            // Entries are copied one by one into a List<AxisModel>. A single null entry stops the
            // whole query with an exception instead of being skipped.
            foreach (AxisModel4CloudEdition _a in _axes)
            {
                if (_a == null)
                    throw new Exception("查询轴线异常");

                _res.Add(_a);
            }

            return _res;
        }

        public override void DeleteSelectedAxisNode(TreeNode node)
        {
            if (!(node.Tag is AxisModel4CloudEdition))
                throw new System.Exception("删除轴线节点异常");

            // The tree node is removed only after the delete delegate returns, so if that delegate
            // throws, the node stays in the tree.
            var _axisModel = (AxisModel4CloudEdition)(node.Tag);
            this.DeleteAxis(new DeleteAxisModel4CloudEdition()
            {
                AxisId = _axisModel.AxisId
            });

            AxesTreeView.Nodes.Remove(node);
        }

        public override void LoadAxesTreeNodes()
        {
            var _res = GetAxes();

            // The tree is cleared only after GetAxes succeeds, so a failed fetch leaves the old
            // tree showing.
            AxesTreeView.Nodes.Clear();

            foreach (AxisModel _a in _res)
            {
                if (!(_a is AxisModel4CloudEdition))
                    throw new Exception("加载轴线异常");

                // The copy shares the same AxisItems list object as the fetched model, because
                // assigning a List copies only the reference.
                var _node = MappingAxisNode<AxisModel4CloudEdition>(new AxisModel4CloudEdition()
                {
                    AxisId = (_a as AxisModel4CloudEdition).AxisId,
                    AxisName = (_a as AxisModel4CloudEdition).AxisName,
                    AxisItems = (_a as AxisModel4CloudEdition).AxisItems
                });

                AxesTreeView.Nodes.Add(_node);
            }
        }

        public override TreeNode ReturnSingleAxisNodeTree(AxisModel model)
        {
            if (!(model is AxisModel4CloudEdition))
                throw new Exception("构建单树形节点异常");

            var _model = model as AxisModel4CloudEdition;

            return this.MappingAxisNode<AxisModel4CloudEdition>(_model);
        }

        public override void UpdateAxesItemsListContent()
        {
            // Tag is null until a node has been selected, and in that case nothing is saved.
            if (AxesListContentTextBox.Tag != null)
            {
                if (!(AxesListContentTextBox.Tag is AxisModel4CloudEdition))
                    throw new Exception("修改子轴线内容异常");

                var _model = AxesListContentTextBox.Tag as AxisModel4CloudEdition;

                var _oldContent = this.ConvertAxisItems2TextContent(_model);

                // The box text is compared with the rendered old items, so unchanged text sends no
                // update. Items "A","B" render as "A\r\nB\r\n".
                if (AxesListContentTextBox.Text != _oldContent)
                {
                    var _toUpdateItems = this.ConvertTextContent2AxisItems(AxesListContentTextBox.Text);
                    this._updateAxisAction(new UpdateAxisModel4CloudEdition() { AxisId = _model.AxisId, AxisItemNames = _toUpdateItems });

                    // The cached model is changed only after the update delegate returns. Because
                    // the node's Tag holds the same object, the tree stays in step with the saved
                    // items.
                    _model.AxisItems = this.ConvertTextContent2AxisItems(this.AxesListContentTextBox.Text);
                }
            }
        }

        public override void ChangeSingleNodeInfoWhenChanged(TreeNode node)
        {
            if (!(node.Tag is AxisModel4CloudEdition))
                throw new Exception("切换轴线节点异常");

            var _model = node.Tag as AxisModel4CloudEdition;

            this.AxesListContentTextBox.Text = this.ConvertAxisItems2TextContent(_model);
            // The Tag records which model the box text belongs to; UpdateAxesItemsListContent uses
            // it to find the axis id.
            this.AxesListContentTextBox.Tag = _model;
        }

        public override void AddSelectedNodeInText(TreeNode node)
        {
            if (!(node.Tag is AxisModel4CloudEdition))
                throw new Exception("调入异常");

            var _model = node.Tag as AxisModel4CloudEdition;

            // When _returnContentAction is null, nothing happens.
            this._returnContentAction?.Invoke(this.ConvertAxisItems2TextContent(_model));
        }

        /// <summary>
        /// This makes two delegate calls in order. The update targets the id that the add delegate
        /// wrote into ReturnAxisId.
        /// </summary>
        public override void AddAndSaveAxisContent(string axisName, string axisContent)
        {
            var _model = this.AddAxis(new AddAxisModel4CloudEdition() { AxisName = axisName }) as AxisModel4CloudEdition;
            this.UpdateAxis(new UpdateAxisModel4CloudEdition()
            {
                AxisId = _model.AxisId,
                AxisItemNames = this.ConvertTextContent2AxisItems(axisContent)
            });
        }

        /// <summary>
        /// Every item, including the last, is followed by CRLF, so ["A","B"] becomes "A\r\nB\r\n".
        /// A null or empty list gives "".
        /// </summary>
        private string ConvertAxisItems2TextContent(AxisModel4CloudEdition model)
        {
            string content = "";

            if (model.AxisItems == null || model.AxisItems.Count == 0)
                return content;

            model.AxisItems.ForEach(x =>
            {
                content += (x + "\r\n");
            });

            return content;
        }

        private System.Collections.Generic.List<string> ConvertTextContent2AxisItems(string textContent)
        {
            System.Collections.Generic.List<string> returnItems = new System.Collections.Generic.List<string>();

            // Null or empty text yields an empty list.
            if (textContent == null || textContent == "")
            {
                return returnItems;
            }

            // Splitting on '\n' and then dropping '\r' accepts both CRLF and LF input.
            // "1\r\n2\r\n" gives "1", "2": the line end of the last item makes no empty item.
            string[] strTemp = textContent.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string str in strTemp)
            {
                if (str.IndexOf('\r') == -1)
                {
                    returnItems.Add(str);
                }
                else
                {
                    // Carriage returns are removed after the split, so a blank CRLF line survives
                    // as an empty item. For example, "A\r\n\r\nB" splits into "A\r","\r","B" and
                    // yields "A","","B".
                    returnItems.Add(str.Replace("\r", string.Empty));
                }
            }

            return returnItems;
        }

        #endregion

        #region initialize

        /// <summary>
        /// InitializeComponent runs before the delegates are stored. Nothing here loads the tree,
        /// so LoadAxesTreeNodes must be called for axes to appear.
        /// </summary>
        public AxesManageForm4CloudEdition(
            Delegates.XFunc<System.Collections.Generic.List<AxisModel4CloudEdition>> getAxesFunc,
            Action<DeleteAxisModel4CloudEdition> deleteAxisAction,
            Action<AddAxisModel4CloudEdition> createAction,
            Action<UpdateAxisModel4CloudEdition> updateAxisAction)
        {
            InitializeComponent();

            this._getAxesFunc = getAxesFunc;
            this._deleteAxisAction = deleteAxisAction;
            this._addAxisAction = createAction;
            this._updateAxisAction = updateAxisAction;
        }

        #endregion
    }
}
