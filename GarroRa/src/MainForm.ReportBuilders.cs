/*
 * Lets report builders ask the main window, over the bus, which view is shown and which of the
 * open unit project's tables belong to a package, and have it open the table selector. Every query
 * fetches the unit project's tables again through GetInfosCommand. The selector receives its two
 * tree builders as delegates, so its template and package views are built when it calls them, not
 * when this handler runs.
 */
using System.Collections.Generic;
using System.Linq;
using GarroRa.Commands.Apis.Info;
using GarroRa.Commands.Mains;
using GarroRa.Commands.Mbs;
using GarroRa.Commands.TablePackage;
using GarroRa.Commands.UnitProjects;
using GarroRa.Commands.Wbs;
using GarroRa.Forms.Common;
using GarroRa.Forms.Common.UnitProjects;
using GarroRa.Models;
using GarroRa.Models.UnitProjects;
using SyroRex.Bus;
using SyroRex.Extensions;

namespace GarroRa.Forms
{
    /// <summary>
    /// What the report builders ask of the main window: the tab shown last, the unit project's
    /// tables by package and part, and the table selector (表格选择) over the unit project's tables.
    /// </summary>
    public partial class MainForm :
        ICommandHandler<GetCurrentViewModeCommand>,
        ICommandHandler<QueryInfoPackageCommand>,
        ICommandHandler<ShowInfoSelectorCommand>
    {
        void ICommandHandler<GetCurrentViewModeCommand>.Handle(GetCurrentViewModeCommand command)
        {
            // Only two modes exist: the package view when _isPackageViewMode is set, otherwise the
            // template view.
            command.ReturnMode = _isPackageViewMode ? GetCurrentViewModeCommand.ViewMode.Package : GetCurrentViewModeCommand.ViewMode.Mb;
        }

        void ICommandHandler<QueryInfoPackageCommand>.Handle(QueryInfoPackageCommand command)
        {
            // Tables of the package grouped by part, a null part joining the "" group; e.g. tables
            // in parts A, A and none give two models, A with two items and "" with one.
            command.ReturnValue = GetUnitProjectInfos().Where(m => m.TablePackageId == command.TablePackageId)
                .GroupBy(m => m.PartName ?? "")
                .Select(g => new InfoPackageModel
                {
                    TablePackageId = command.TablePackageId,
                    PartName = g.Key,
                    Items = g.Select(m => new InfoPackageModel.ItemModel { InfoId = m.Id, MbNodeId = m.MbNodeId, OfficialMb = m.OfficialMb, NodeTitle = m.Title }).ToList()
                }).ToList();
        }

        /// <summary>Shows the selector without waiting; the answer closes it.</summary>
        void ICommandHandler<ShowInfoSelectorCommand>.Handle(ShowInfoSelectorCommand command)
        {
            // The form is made and shown inside Invoke, and ReturnInteractor is set inside the
            // same delegate.
            this.Invoke(() =>
            {
                var form = new InfoSelectorForm(command.SingleMode, command.FormTitle, command.FirstPackageMode, command.CheckedInfoIds,
                    command.EnsureVisibleInfoId, GetInfoSelectorMbNodes, GetInfoSelectorPackageNodes, command.NodesSubmitAction);
                form.Show(this);
                // The close also goes through Invoke, the same way the show did.
                command.ReturnInteractor = new ShowInfoSelectorCommand.Interactor { CloseAction = () => this.Invoke(form.Close) };
            });
        }

        private List<InfoModel> GetUnitProjectInfos()
        {
            // Null becomes an empty list, so the Linq in the callers never sees null.
            return _bus.SendAndGetResult(new GetInfosCommand { UnitProjectId = _settings.UnitProjectId }, m => m.ReturnInfos) ?? new List<InfoModel>();
        }

        /// <summary>The template view: each template the unit project has tables of, with those tables.</summary>
        private List<InfoSelectorNodeModel> GetInfoSelectorMbNodes()
        {
            var nodes = new List<InfoSelectorNodeModel>();
            // Keyed by node id and OfficialMb together, so equal ids with different OfficialMb
            // give separate nodes.
            foreach (var group in GetUnitProjectInfos().GroupBy(m => new { m.MbNodeId, m.OfficialMb }))
            {
                var mbNode = _bus.SendAndGetResult(new GetMbNodeInfoCommand { MbNodeId = group.Key.MbNodeId, OfficialMb = group.Key.OfficialMb }, m => m.ReturnInfo);
                // When the template lookup returns nothing, the node falls back to type Shi and to
                // the first table's title.
                nodes.Add(new InfoSelectorNodeModel
                {
                    NodeId = group.Key.MbNodeId,
                    MbNode = mbNode,
                    NodeType = mbNode?.NodeType ?? MbNodeType.Shi,
                    Title = mbNode?.Title ?? group.First().Title,
                    Childs = group.Select(info => new InfoSelectorNodeModel { NodeId = info.Id, MbNode = mbNode, Info = info, NodeType = MbNodeType.Shi, Title = info.Title }).ToList()
                });
            }
            return nodes;
        }

        /// <summary>The package view: the packages the unit project has tables from, with those tables.</summary>
        private List<InfoSelectorNodeModel> GetInfoSelectorPackageNodes()
        {
            // Ids must be unique, as ToDictionary throws on a repeated key.
            var infos = GetUnitProjectInfos().ToDictionary(m => m.Id);
            // The package tree is the one GetImportWbsPackageNodesCommand gives; only its roots
            // come back here, and ToInfoSelectorNode walks the children.
            var roots = _bus.SendAndGetResult(new GetImportWbsPackageNodesCommand(), m => m.ReturnNodes) ?? new List<ImportWbsPackageForm.NodeModel>();
            return roots.Select(m => ToInfoSelectorNode(m, infos)).ToList();
        }

        private static InfoSelectorNodeModel ToInfoSelectorNode(ImportWbsPackageForm.NodeModel node, Dictionary<long, InfoModel> infos)
        {
            InfoModel info;
            // A miss leaves info null; only user nodes (IsUser) carry a table, and a user node
            // whose table is not in the unit project also gets null.
            infos.TryGetValue(node.InfoId, out info);
            return new InfoSelectorNodeModel
            {
                NodeId = node.Id,
                Info = node.IsUser ? info : null,
                NodeType = node.NodeType,
                Title = node.Title,
                Childs = node.ChildNodes?.Select(m => ToInfoSelectorNode(m, infos)).ToList()
            };
        }
    }
}
