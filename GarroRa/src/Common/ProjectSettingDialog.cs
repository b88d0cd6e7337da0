/*
 * Shows the project overview in a spreadsheet control with one template per tab and passes the
 * edited placeholder values to a caller callback. Each template cell with a link note is a
 * placeholder, and its value comes from _tagValues if the note was seen before, otherwise from
 * getProjectTagValue. Switching tabs first copies the visible placeholder values back into
 * _tagValues and then loads the other template, so edits carry over wherever both templates share
 * a note. One panel holding the spreadsheet is moved between the two tab pages rather than
 * duplicated.
 */
using SyroRex.WinForm;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SyroRex.WinForm.Dialogs;
using AxCELL50LibU;
using CELL50LibU;
using BrilaLin.Res;
using SyroRex.WinForm.ControlSkins;
using SyroRex.Bus;
using GarroRa.Utils.Forms;
using SyroRex.Delegates;
using SyroRex.Logging;
using SyroRex;
using GarroRa.Properties;
using NortaNia;
using NortaNiaV2;
using NYAppCell.Links;
using GarroRa.Utils;
using BrilaLin;

namespace GarroRa.Forms.Common
{
    /// <summary>
    /// 切换工程概况弹窗
    /// </summary>
    public partial class ProjectSettingDialog : DialogBase
    {
        /// <summary>
        /// Template keys, compared by the constructor default, the Shown handler and
        /// LoadTemplateSetting's switch.
        /// </summary>
        private const string TEMPLATE_TONG_YONG = "TONG_YONG";
        private const string TEMPLATE_SHI_YOU_HUA_GONG = "SHI_YOU_HUA_GONG";
        // 记录值，用来取消重新读取
        private Dictionary<string, string> _tagValues = new Dictionary<string, string>();
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private XFunc<string, string> _getProjectTagValue;
        private XAction<Form, Dictionary<string, string>> _okAction;
        /// <summary>
        /// Key of the template loaded last; LoadTemplateSetting overwrites it after each load.
        /// </summary>
        private string _projectInformationType;        
        public ProjectSettingDialog(
            ICommandSender commandSender,
            IEventPublisher eventPublisher,
            ILogFactory logFactory,
            string title,
            XFunc<string, string> getProjectTagValue,
            XAction<Form, Dictionary<string, string>> okAction,
            string projectInformationType = TEMPLATE_TONG_YONG,
            string subTitle = "切换工程概况"
            )
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _getProjectTagValue = getProjectTagValue;
            _okAction = okAction;
            _projectInformationType = projectInformationType;
            // Must run first, because it assigns the designer caption and window text that the
            // next two lines replace.
            InitializeComponent();
            this.label3.Text = subTitle;
            this.Text = title;
            // In read-only login mode OK is hidden, so okAction cannot be reached through the
            // button.
            OKButton.Visible = !ClientLoginType.ReadOnly;
        }


        private TreeNode MappingRootNode(string title, object tag)
        {
            var node = new TreeNode();
            node.Text = title;
            node.Tag = tag;
            return node;
        }


        /// <summary>
        /// Any key other than the two constants loads the general template's content but is still
        /// stored as the current type.
        /// </summary>
        private void LoadTemplateSetting(string template)
        {
            //切换前，将窗口中的数据保存到列表中，
            if (_tagValues.Count > 0)
            {
                // This harvest is skipped on the first load, while _tagValues is still empty and
                // Cell holds no template. Edits are saved before reading so the stored values
                // match what was typed.
                Cell.SaveEdit();
                //取出所有的占位符
                var links = LinkUtils.GetCellLinkModels(this.Cell);
                foreach (var l in links)
                {
                    //将值赋值到保存的列表中
                    var ss = this.Cell.GetCellString2(l.Col, l.Row, l.Sheet);
                    // Existing notes are overwritten and new ones added, so the dictionary keeps
                    // the latest value of every note seen in either template.
                    if (!_tagValues.ContainsKey(l.Note))
                    {
                        _tagValues.Add(l.Note, ss);
                    }
                    else
                    {
                        _tagValues[l.Note] = ss;
                    }
                }
            }


            byte[] content = new byte[0];
            switch (template)
            {
                case TEMPLATE_TONG_YONG:
                    content = GarroRa.Properties.Resources.gb_gcgk;
                    break;
                case TEMPLATE_SHI_YOU_HUA_GONG:
                    content = GarroRa.Properties.Resources.syhg_gcgk;
                    break;
                default:
                    content = GarroRa.Properties.Resources.gb_gcgk;
                    break;
            }

            CellUtils.Register(this.Cell);
            CellUtils.SetContent(this.Cell, content);
            CellUtils.Goto(this.Cell, 1, 1, 1);
            Cell.ShowSideLabel(0, Cell.GetCurSheet());
            Cell.ShowTopLabel(0, Cell.GetCurSheet());
            CellUtils.SetCurrentSheetScreenScale(Cell, 0.8);//设置页面缩放比例
            var linkModels = LinkUtils.GetCellLinkModels(Cell);
            foreach (var item in linkModels)
            {
                string v = string.Empty;
                // A note already in _tagValues keeps its cached or edited value. Only unseen notes
                // go to getProjectTagValue, and its answer, null included, is cached, so the
                // callback runs once per note. For example, a value typed under note N on the 通用
                // tab reappears here if the 石油化工 template also has N.
                if (_tagValues.ContainsKey(item.Note))
                {
                    v = _tagValues[item.Note];
                }
                else
                {
                    v = _getProjectTagValue.Invoke(item.Note);
                    _tagValues.Add(item.Note, v);
                }
                // A null value leaves the template's own cell text unchanged.
                if (v != null)
                    this.Cell.SetCellString(item.Col, item.Row, item.Sheet, v);
            }
            this._projectInformationType = template;
        }


        /// <summary>
        /// Only the general template is loaded directly. For 石油化工, setting SelectedIndex to 1
        /// raises SelectedIndexChanged, and that handler moves the panel and loads the template.
        /// </summary>
        private void EditProjectSettingDialog_Shown(object sender, EventArgs e)
        {
            if (_projectInformationType == null || _projectInformationType == TEMPLATE_TONG_YONG)
            {
                LoadTemplateSetting(TEMPLATE_TONG_YONG);
            }
            else if (_projectInformationType == TEMPLATE_SHI_YOU_HUA_GONG)
            {
                ProjectInformationTypeTabControl.SelectedIndex = 1;
            }
            
        }

        /// <summary>
        /// The callback receives notes from every template visited; notes missing from the template
        /// now shown keep their last values. This handler does not set DialogResult itself.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            Cell.SaveEdit();
            //取出所有的占位符
            var linkModels = LinkUtils.GetCellLinkModels(this.Cell);
            foreach (LinkModel linkModel in linkModels)
            {
                //将值赋值到保存的列表中
                var ss = this.Cell.GetCellString2(linkModel.Col, linkModel.Row, linkModel.Sheet);
                if (!_tagValues.ContainsKey(linkModel.Note))
                {
                    _tagValues.Add(linkModel.Note, ss);
                }
                else
                {
                    _tagValues[linkModel.Note] = ss;
                }
            }
            // Tag carries the current template key for whoever reads the form.
            this.Tag = _projectInformationType;
            _okAction.Invoke(this, _tagValues);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Clearing the other page detaches ContentPanel from it; the template loads while the
        /// panel is off-page, and then the panel joins the selected page. Index 0 is 通用 and 1 is
        /// 石油化工, in the order the designer adds the pages.
        /// </summary>
        private void TabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (ProjectInformationTypeTabControl.SelectedIndex)
            {
                case 0:
                    {
                        ShiYouHuaGongTabPage.Controls.Clear();
                        LoadTemplateSetting(TEMPLATE_TONG_YONG);
                        TongYongTabPage.Controls.Add(ContentPanel);
                        break;
                    }
                case 1:
                    {
                        TongYongTabPage.Controls.Clear();
                        LoadTemplateSetting(TEMPLATE_SHI_YOU_HUA_GONG);
                        ShiYouHuaGongTabPage.Controls.Add(ContentPanel);
                        break;
                    }
                default:
                    break;
            }
        }
    }
}
