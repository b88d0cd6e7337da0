using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarroRa.Commands.Apis.Info;
using GarroRa.Commands.Apis.UnitProjects;
using GarroRa.Commands.Apis.Wbs;
using GarroRa.Commands.Apis.TablePackages;
using GarroRa.Commands.Mbs;
using GarroRa.Commands.TablePackage;
using GarroRa.Commands.UnitProjects;
using GarroRa.Commands.Wbs;
using GarroRa.Events.Packages;
using GarroRa.Events.UnitProjects;
using GarroRa.Forms.Common;
using GarroRa.Forms.Common.Package;
using GarroRa.Models;
using GarroRa.Utils;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.WinForm.Forms;

namespace GarroRa.Forms
{
    /// <summary>
    /// The package pane (工序) in the left tabs, and the unit project's tables made from a package's
    /// tables (新建工序表格), put under the WBS pane's current folder.
    /// </summary>
    public partial class MainForm :
        ICommandHandler<ShowAddPackageCommand>,
        ICommandHandler<GetImportWbsPackageNodesCommand>
    {
        private PackageForm _packageForm;

        /// <summary>The package view (工序) was the last of the template and package tabs shown; imports follow it.</summary>
        private bool _isPackageViewMode;

        /// <summary>The pane loads when its tab is first shown (LoadDataIfNotCommand), if it has not yet.</summary>
        private void OpenPackagePane()
        {
            _packageForm = new PackageForm(_bus, _bus, _logFactory, _settings.ProjectId, _settings.IsManager, false);
            var page = AddPane(LeftTabControl, _packageForm, "工序");
            LeftTabControl.SelectedIndexChanged += (sender, e) =>
            {
                if (LeftTabControl.SelectedTab == page)
                {
                    _isPackageViewMode = true;
                    _bus.Send(new LoadDataIfNotCommand());
                }
                else if (LeftTabControl.SelectedTab != null && LeftTabControl.SelectedTab.Controls.Contains(_mbForm))
                {
                    _isPackageViewMode = false;
                }
            };
        }

        void ICommandHandler<ShowAddPackageCommand>.Handle(ShowAddPackageCommand command)
        {
            StartAdding(() => AddPackageTables(command));
        }

        /// <summary>
        /// The package's tables (all of them for a package, those of the chosen table's type for a
        /// table) that the user ticks in the part builder become tables of the unit project, one for
        /// each part (部位) given there (or for the part checked for the package's new tables), titled
        /// as the part, under the WBS pane's current folder;
        /// then the WBS pane and the "已做" trees load again.
        /// </summary>
        private void AddPackageTables(ShowAddPackageCommand command)
        {
            var unitProjectId = _settings.UnitProjectId;
            if (unitProjectId <= 0)
            {
                throw new BizException("请先打开单位工程");
            }
            var package = command.TablePackage;
            var parentId = GetWbsFolderId();
            var tables = (package.Items ?? new List<TablePackageItemModel>())
                .Select(item => _bus.SendAndGetResult(new GetMbNodeInfoCommand { MbNodeId = item.MbNodeId, OfficialMb = item.OfficialMb }, m => m.ReturnInfo))
                .Where(mbNode => mbNode != null && (command.MbType == MbNodeType.Folder || mbNode.NodeType == command.MbType)).ToList();
            if (tables.Count == 0)
            {
                throw new BizException("该工序未包含表格");
            }
            PartBuilderDialog4Package.ResultModel result;
            var made = command.PartName == null ? null : _bus.SendAndGetResult(new QueryInfoPackageCommand { TablePackageId = package.Id }, m => m.ReturnValue).Find(m => m.PartName == command.PartName);
            using (var dialog = made == null
                ? new PartBuilderDialog4Package(PartBuilderDialog4Package.PackageHandleMode.Create, package, tables)
                : new PartBuilderDialog4Package(PartBuilderDialog4Package.PackageHandleMode.Check, package, tables, made, made.PartName))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                result = dialog.ReturnResult;
            }
            var parts = result.Parts ?? new List<string> { made.PartName };
            var added = false;
            _bus.Send(new StartAddingPackageCommand { Enabled = false });
            try
            {
                ProgressTaskForm.Start("新建工序表格", false, (p, c, f) =>
                {
                    p(-1, "");
                    var infoIds = new List<long>();
                    foreach (var part in parts)
                    foreach (var item in result.PackageCheckedItemTables)
                    {
                        var mbNode = tables.First(m => m.Id == item.MbNodeId && m.OfficialMb == item.OfficialMb);
                        var cellData = _bus.SendAndGetResult(new GetMbNodeCellDataCommand { MbNodeId = mbNode.Id, OfficialMb = mbNode.OfficialMb }, m => m.ReturnCellData);
                        if (cellData == null)
                        {
                            throw new BizException("无法获取表格内容：" + mbNode.Title);
                        }
                        infoIds.Add(_bus.SendAndGetResult(new AddInfoCommand
                        {
                            UnitProjectId = unitProjectId,
                            MbNodeId = mbNode.Id,
                            OfficialMb = mbNode.OfficialMb,
                            Title = part,
                            CellData = cellData,
                            TablePackageId = package.Id,
                            PartName = part
                        }, m => m.ReturnInfo).Id);
                    }
                    if (infoIds.Count == 0)
                    {
                        throw new BizException("该工序未包含表格");
                    }
                    _bus.Send(new AddInfoNodesCommand { UnitProjectId = unitProjectId, ParentId = parentId, InfoIds = infoIds });
                    added = true;
                    p(100, "");
                }, null, null, null, _logFactory.Create<MainForm>());
            }
            finally
            {
                _bus.Send(new StartAddingPackageCommand { Enabled = true });
            }
            if (!added)
            {
                return;
            }

            var unitProjectName = _bus.SendAndGetResult(new GetUnitProjectNameCommand { UnitProjectId = unitProjectId }, m => m.ReturnName);
            _bus.Publish(new OpenUnitProjectEvent { UnitProjectId = unitProjectId, UnitProjectName = unitProjectName });
            _bus.Publish(new ChangeTablePackageUsedCountEvent());
            _bus.Publish(new ChangeMbUsedCountEvent());
        }

        /// <summary>
        /// The unit project's tables made from packages, under their packages and the packages above
        /// them (ids of the packages); each table a leaf "template(table)" with its InfoId.
        /// </summary>
        void ICommandHandler<GetImportWbsPackageNodesCommand>.Handle(GetImportWbsPackageNodesCommand command)
        {
            var roots = new List<ImportWbsPackageForm.NodeModel>();
            var infos = _bus.SendAndGetResult(new GetInfosCommand { UnitProjectId = _settings.UnitProjectId }, m => m.ReturnInfos) ?? new List<InfoModel>();
            var packages = (_bus.SendAndGetResult(new GetAllTablePackageCommand(), m => m.ReturnList) ?? new List<GetAllTablePackageCommand.TablePackageModel>())
                .ToDictionary(m => m.Id);
            var folders = new Dictionary<long, ImportWbsPackageForm.NodeModel>();
            foreach (var info in infos.Where(m => m.TablePackageId.HasValue).OrderBy(m => m.SerialNumber ?? int.MaxValue).ThenBy(m => m.Id))
            {
                var parent = GetImportPackageFolder(info.TablePackageId.Value, packages, folders, roots);
                var mbNode = _bus.SendAndGetResult(new GetMbNodeInfoCommand { MbNodeId = info.MbNodeId, OfficialMb = info.OfficialMb }, m => m.ReturnInfo);
                var leaf = new ImportWbsPackageForm.NodeModel
                {
                    // Negative, so that a table never takes the id of a package.
                    Id = -info.Id,
                    ParentId = parent?.Id ?? 0,
                    InfoId = info.Id,
                    Title = mbNode == null ? info.Title : mbNode.Title + "(" + info.Title + ")",
                    NodeType = TableNodeType(mbNode?.NodeType),
                    IsUser = true,
                    TableCellFileId = info.TableCellFileId,
                    BaoYanCellFileId = info.BaoYanCellFileId,
                    YuanShiCellFileId = info.YuanShiCellFileId
                };
                (parent == null ? roots : parent.ChildNodes).Add(leaf);
            }
            command.ReturnNodes = roots;
        }

        /// <summary>The folder of a package, made with the folders above it the first time it is asked for; null for a package that is gone.</summary>
        private static ImportWbsPackageForm.NodeModel GetImportPackageFolder(long packageId, Dictionary<long, GetAllTablePackageCommand.TablePackageModel> packages,
            Dictionary<long, ImportWbsPackageForm.NodeModel> folders, List<ImportWbsPackageForm.NodeModel> roots)
        {
            ImportWbsPackageForm.NodeModel folder;
            if (folders.TryGetValue(packageId, out folder))
                return folder;
            GetAllTablePackageCommand.TablePackageModel package;
            if (!packages.TryGetValue(packageId, out package))
                return null;
            var parent = package.ParentId == null ? null : GetImportPackageFolder(package.ParentId.Value, packages, folders, roots);
            folder = new ImportWbsPackageForm.NodeModel
            {
                Id = package.Id,
                ParentId = parent?.Id ?? 0,
                Title = package.Name,
                NodeType = MbNodeType.Folder,
                ChildNodes = new List<ImportWbsPackageForm.NodeModel>()
            };
            (parent == null ? roots : parent.ChildNodes).Add(folder);
            folders.Add(packageId, folder);
            return folder;
        }
    }
}
