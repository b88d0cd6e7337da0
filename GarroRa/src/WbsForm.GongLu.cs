using System.Linq;
using System.Windows.Forms;
using BraroRia.Utils;
using GarroRa.Commands.AppSettings;
using GarroRa.Commands.InfoCells;
using GarroRa.Commands.Mbs;
using GarroRa.Commands.UnitProjects;
using GarroRa.Models;
using GarroRa.Utils;
using NortaNia;
using NYAppCell.Commands.Common;
using SyroRex.Bus;
using SyroRex.Exceptions;
using SyroRex.Securitys;

namespace GarroRa.Forms
{
    /// <summary>
    /// 公路报告单/评定表 on a table node of the WBS tree: the highway report sheet or evaluation
    /// table is filled through ParameterDesignForm and, when it changed, saved locally and to the
    /// service. The pane also gives the tables' contents to those who ask (GetInfoCellDataCommand).
    /// </summary>
    public partial class WbsForm : ICommandHandler<GetInfoCellDataCommand>
    {
        private ToolStripMenuItem GongLuMenuItem;

        private void AddGongLuMenuItems()
        {
            GongLuMenuItem = new ToolStripMenuItem { Name = "GongLuMenuItem", Text = "公路报告单/评定表", Visible = false };
            GongLuMenuItem.Click += (sender, e) => ShowParameterDesignForm(WbsTreeView.CurrentNode);
            WbsMenu.Items.Add(GongLuMenuItem);
            WbsMenu.Opening += (sender, e) => GongLuMenuItem.Visible = !ClientLoginType.ReadOnly && InfoOf(WbsTreeView.CurrentNode ?? new TreeNode()) != null;
        }

        void ICommandHandler<GetInfoCellDataCommand>.Handle(GetInfoCellDataCommand command)
        {
            command.ReturnCellData = GetFileData(command.InfoId, command.CellFileType, command.FileId);
        }

        /// <summary>A report sheet is one whose template set it up; an evaluation table one whose template is titled so.</summary>
        private void ShowParameterDesignForm(TreeNode node)
        {
            var info = InfoOf(node);
            if (info == null)
            {
                throw new BizException("表格不存在或已被删除！");
            }
            var data = GetFileData(info.Id, InfoCellFileType.Table, info.TableCellFileId);
            var cell = CellUtils.GetCell(data);
            try
            {
                using (var form = new ParameterDesignForm(_commandSender, _eventPublisher, _logFactory))
                {
                    if (GongLuUtils.CheckIsBaoGaoDang(cell))
                    {
                        form.OpenBaoGaoDang(cell, info, FillSubPageInfo(info));
                    }
                    else if (_commandSender.SendAndGetResult(new GetMbNodeInfoCommand { MbNodeId = info.MbNodeId, OfficialMb = info.OfficialMb }, m => m.ReturnInfo)?.Title?.Contains("评定表") == true)
                    {
                        form.OpenPingDingBiao(cell, info);
                    }
                    else
                    {
                        throw new BizException("该表格不是公路报告单或评定表");
                    }
                    form.Text = info.Title;
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.ShowDialog(this);
                }
                var content = CellUtils.GetContent(cell);
                if (!content.SequenceEqual(data))
                {
                    _commandSender.Send(new UploadFileDataCommand { FileId = info.TableCellFileId, FileData = content });
                    _commandSender.Send(new SaveFileDataCommand { FileId = info.TableCellFileId, FileData = SecurityHelper.EncryptCell(content, SecurityHelper.EncryptCellVersion.OfficialVersion2) });
                    OpenNodeContent(node);
                }
            }
            finally
            {
                CellUtils.Release(cell);
            }
        }

        /// <summary>A sub-page gets the table's number as the table does when it opens.</summary>
        private System.Action<AxCELL50LibU.AxCell> FillSubPageInfo(InfoModel info)
        {
            return subPage => _commandSender.Send(new FillSerialNumberCommand
            {
                Cell = subPage,
                SerialNumber = _commandSender.SendAndGetResult(new GetSettingsCommand(), m => m.ReturnSetting).AutoFillTableNumber ? info.SerialNumber : null
            });
        }
    }
}
