/*
 * Hosts two node selectors in the tabs of one dialog: a template-mode form and a process-mode
 * form, each embedded as a borderless, non-top-level child form that fills its tab page. The
 * firstPackageMode flag picks which tab opens first, and only that tab's form receives the
 * initially checked ids and the id to scroll to; the other form gets null for both. Both forms
 * receive the same nodeSelectAction, so a submit from either tab reports through one callback.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SyroRex;
using SyroRex.Extensions;
using SyroRex.Utils;
using SyroRex.Delegates;
using SyroRex.WinForm;
using SyroRex.WinForm.UserControls;
using GarroRa.Models;
using GarroRa.Models.UnitProjects;

namespace GarroRa.Forms.Common.UnitProjects
{
    /// <summary>
    /// 信息节点选择对话框
    /// </summary>
    public partial class InfoSelectorForm : Form
    {
        public InfoSelectorForm(bool singleMode, string formTitle, bool firstPackageMode, List<long> checkedInfoIds, long? ensureVisibleInfoId,
            XFunc<List<InfoSelectorNodeModel>> getMbModeNodesFunc, XFunc<List<InfoSelectorNodeModel>> getPackageModeNodesFunc, Action<List<InfoSelectorNodeModel>> nodeSelectAction)
        {
            InitializeComponent();

            //设置标题
            if (!string.IsNullOrEmpty(formTitle))
            {
                Text = formTitle;
            }

            //默认分页停靠Fill
            TabControl.Dock = DockStyle.Fill;

            //默认显示某个分页
            if (firstPackageMode)
            {
                // IndexOf is used so the choice follows the page object rather than its position
                // in the designer's tab order.
                TabControl.SelectedIndex = TabControl.TabPages.IndexOf(PackageTabPage);
            }
            else
            {
                TabControl.SelectedIndex = TabControl.TabPages.IndexOf(MbTabPage);
            }

            //加载模型模式
            var MbModeForm = new InfoSelectorMbModeForm(singleMode, firstPackageMode ? null : checkedInfoIds, firstPackageMode ? ((long?)null) : ensureVisibleInfoId, getMbModeNodesFunc, nodeSelectAction);
            MbModeForm.Dock = DockStyle.Fill;
            // A form must stop being top-level before it can be added to another control's
            // Controls collection; WinForms rejects adding a top-level form as a child.
            MbModeForm.TopLevel = false;   //子窗体加载父容器
            MbModeForm.FormBorderStyle = FormBorderStyle.None;  //无边界
            //加载工序模式
            var PackageModeForm = new InfoSelectorPackageModeForm(singleMode, firstPackageMode ? checkedInfoIds : null, firstPackageMode ? ensureVisibleInfoId : ((long?)null), getPackageModeNodesFunc, nodeSelectAction);
            PackageModeForm.Dock = DockStyle.Fill;
            PackageModeForm.TopLevel = false;   //子窗体加载父容器
            PackageModeForm.FormBorderStyle = FormBorderStyle.None;  //无边界
            //加载分页
            MbTabPage.Controls.Add(MbModeForm);
            PackageTabPage.Controls.Add(PackageModeForm);
            //显示窗体
            MbModeForm.Show();
            PackageModeForm.Show();
        }
    }
}
