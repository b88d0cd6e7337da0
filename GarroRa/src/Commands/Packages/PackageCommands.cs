using System;
using System.Collections.Generic;
using GarroRa.Models;
using SyroRex.Delegates;

// The web service's work-process packages (工序) of the project.
namespace GarroRa.Commands.Apis.TablePackages
{
    /// <summary>The version of the project's packages; every change raises it.</summary>
    public class GetTablePackageVersionCommand
    {
        public int ReturnTablePackageVersion { get; set; }
    }

    /// <summary>Every package of the project.</summary>
    public class GetAllTablePackageCommand
    {
        public List<TablePackageModel> ReturnList { get; set; }

        public class TablePackageModel
        {
            public long Id { get; set; }

            public long? DBTablePackageId { get; set; }

            public string Name { get; set; }

            public string Descript { get; set; }

            public long? ParentId { get; set; }

            public int SortNo { get; set; }

            public bool IsHidden { get; set; }

            public List<ItemModel> Items { get; set; }

            public DateTime? PlannedCompletionDate { get; set; }
        }

        public class ItemModel
        {
            public bool OfficialMb { get; set; }

            public long MbNodeId { get; set; }

            public string MbFolderName { get; set; }
        }
    }

    /// <summary>Copies package trees of a store page into the project, each at the end of the top level.</summary>
    public class BatchAddTablePackageCommand
    {
        public List<PackageModel> Packages { get; set; }

        /// <summary>A package as a store page sends it: its tables and its sub-packages.</summary>
        public class PackageModel
        {
            public long? Id { get; set; }

            public string Name { get; set; }

            public string Descript { get; set; }

            public List<GetAllTablePackageCommand.ItemModel> Items { get; set; }

            public List<PackageModel> Children { get; set; }
        }
    }

    public class AddTablePackageCommand
    {
        public long? TBTablePackageId { get; set; }

        public string Name { get; set; }

        public int SortNo { get; set; }

        public long? ParentId { get; set; }

        public string Descript { get; set; }

        public List<ItemModel> Items { get; set; }

        public long ReturnId { get; set; }

        public class ItemModel
        {
            public bool OfficialMb { get; set; }

            public long MbNodeId { get; set; }

            public string MbFolderName { get; set; }
        }
    }

    /// <summary>Deletes the package with its sub-packages.</summary>
    public class DeleteTablePackageCommand
    {
        public long Id { get; set; }

        public long UserId { get; set; }
    }

    public class UpdateTablePackageNameCommand
    {
        public long Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>Publishes or hides a top-level package (template mode).</summary>
    public class TurnRootHiddenCommand
    {
        public long Id { get; set; }
    }

    /// <summary>Swaps the package with its previous sibling.</summary>
    public class UpTablePackageCommand
    {
        public long InfoPackageId { get; set; }
    }

    /// <summary>Swaps the package with its next sibling.</summary>
    public class DownTablePackageCommand
    {
        public long InfoPackageId { get; set; }
    }

    /// <summary>The package becomes the last child of its grandparent.</summary>
    public class UpGradeTablePackageCommand
    {
        public long InfoPackageId { get; set; }
    }

    /// <summary>The package becomes the last child of its previous sibling.</summary>
    public class DownGradeTablePackageCommand
    {
        public long InfoPackageId { get; set; }
    }
}

// What the package pane (PackageForm) is asked and told.
namespace GarroRa.Commands.TablePackage
{
    public class SearchPackageCommand
    {
        public string Keywords { get; set; }

        public Action<TablePackageModel> ReceiveSearchedPackageCallback { get; set; }

        public Action<UniteMbNodeModel> ReceiveSearchedNodeCallback { get; set; }

        public XFunc<bool> CheckContinueFunc { get; set; }
    }

    public class ShowPackageNodeByIdCommand
    {
        public long NodeId { get; set; }

        public bool IsPackage { get; set; }
    }

    /// <summary>The packages that have tables in the unit project, with their ancestors.</summary>
    public class GetTablePackageHasTableCommand
    {
        public List<TablePackageModel> ReturnTablePackages { get; set; }
    }

    /// <summary>The package pane loads its tree unless it has one.</summary>
    public class LoadDataIfNotCommand
    {
    }

    /// <summary>The tables of the package pane's current package.</summary>
    public class GetCurrentPackageItemsCommand
    {
        public List<UniteMbNodeModel> ReturnCurrentPackageItems { get; set; }
    }

    /// <summary>Locks (false) or unlocks (true) the package pane while tables are added.</summary>
    public class StartAddingPackageCommand
    {
        public bool Enabled { get; set; }
    }

    public class GetCurrentTablePackageCommand
    {
        public TablePackageModel ReturnValue { get; set; }
    }

    /// <summary>Sets (or clears, null) the planned completion date of the packages.</summary>
    public class SetBatchPlannedCompletionDateCommand
    {
        public List<long> Ids { get; set; }

        public DateTime? PlannedCompletionDate { get; set; }
    }
}

namespace GarroRa.Commands.UnitProjects
{
    /// <summary>Makes the unit project's tables from a package's tables: all of them (Folder) or those of one type.</summary>
    public class ShowAddPackageCommand
    {
        public TablePackageModel TablePackage { get; set; }

        public MbNodeType MbType { get; set; }

        /// <summary>A part made before: the package's tables it lacks are offered (检查工序新增并更新); null for new parts.</summary>
        public string PartName { get; set; }
    }

    /// <summary>How many tables of the unit project were made from the package (and the template node).</summary>
    public class GetTablePackageUsedCountCommand
    {
        public long TablePackeageId { get; set; }

        public long? MbNodeId { get; set; }

        public int ReturnCount { get; set; }
    }

    /// <summary>The packages the unit project has tables from.</summary>
    public class GetInfoTablePackageIdsCommand
    {
        public List<long> ReturnTablePackageIds { get; set; }
    }
}

namespace GarroRa.Commands.Wbs
{
    /// <summary>The unit project's tables under the packages they were made from, for the WBS import.</summary>
    public class GetImportWbsPackageNodesCommand
    {
        public List<GarroRa.Forms.Common.ImportWbsPackageForm.NodeModel> ReturnNodes { get; set; }
    }
}

// The addresses of the package pages.
namespace GarroRa.Commands.PageUrls
{
    public class GetTablePackageDetailsPageCommand
    {
        public long TablePackageId { get; set; }

        public string ReturnUrl { get; set; }
    }

    public class GetTablePackageEditPageCommand
    {
        public long TablePackageId { get; set; }

        public string ReturnUrl { get; set; }
    }

    /// <summary>The official package store; its page calls CopyPackages(json).</summary>
    public class GetOfficialPackagePageCommand
    {
        public string ReturnUrl { get; set; }
    }

    /// <summary>The enterprise's packages.</summary>
    public class GetTemplatePackagePageCommand
    {
        public string ReturnUrl { get; set; }
    }

    /// <summary>The packages of the user's other projects.</summary>
    public class GetProjectPackagePageCommand
    {
        public string ReturnUrl { get; set; }
    }

    /// <summary>Copies packages from another project; the page calls CopyPackage(ok).</summary>
    public class GetCopyPackagePageCommand
    {
        public string ReturnUrl { get; set; }
    }
}

// The norms (规范) and remarks (备注) panes, which this program doesn't have: nothing handles these.
namespace GarroRa.Commands.GuiFans
{
    public class LoadDataCommand
    {
        public UniteMbNodeModel MbNode { get; set; }
    }
}

namespace GarroRa.Commands.Remark
{
    public class LoadDataCommand
    {
        public UniteMbNodeModel MbNode { get; set; }
    }
}
