namespace GarroRa.Handlers
{
    /// <summary>
    /// The web service's paths, appended to "{siteUrl}/clientApi/". Reads are GETs with the ids
    /// in the query; writes are POSTs with a JSON body.
    /// </summary>
    public static class ApiPaths
    {
        public static class Mb
        {
            /// <summary>?projectId= → [MbModel]</summary>
            public const string GetProjectMbs = "mb/GetProjectMbs";

            /// <summary>?mbId= → [MbNodeModel with Examples]</summary>
            public const string GetMbNodes = "mb/GetMbNodes";

            /// <summary>?cellInfoId= → {Url}</summary>
            public const string GetMbCellFileUrl = "mb/GetMbCellFileUrl";
        }

        public static class Common
        {
            /// <summary>?fileId= → {Url}</summary>
            public const string GetFileUrl = "common/GetFileUrl";
        }

        public static class SelfMb
        {
            /// <summary>?projectId= → [SelfMbNodeModel]</summary>
            public const string GetNodes = "selfMb/GetNodes";

            /// <summary>POST ?projectId=, {ParentNodeId, NodeType, Title, TableName, TableNumber, SortNo, CellFilePath} → {Id, CellFileId}</summary>
            public const string AddNode = "selfMb/AddNode";

            /// <summary>POST ?projectId=, {Id, NodeType, Title, TableName, TableNumber} → true</summary>
            public const string UpdateNodeInfo = "selfMb/UpdateNodeInfo";

            /// <summary>POST ?projectId=, {Id, CellFilePath} → {CellFileId}</summary>
            public const string UpdateNodeCell = "selfMb/UpdateNodeCell";

            /// <summary>POST ?projectId=, {Id} → true: the node and its descendants go</summary>
            public const string DeleteNode = "selfMb/DeleteNode";

            /// <summary>POST ?projectId=, {IdAndSortNos: {id: sortNo}} → true</summary>
            public const string UpdateNodeSort = "selfMb/UpdateNodeSort";

            /// <summary>POST ?projectId=, {Id} → true: last under the grandparent</summary>
            public const string UpGradeNode = "selfMb/UpGradeNode";

            /// <summary>POST ?projectId=, {Id} → true: last under the sibling before</summary>
            public const string DownGradeNode = "selfMb/DownGradeNode";

            /// <summary>POST ?projectId=, {FromProjectId, Nodes: [NodeModel]} → the number copied</summary>
            public const string CopyNodes = "selfMb/CopyNodes";
        }

        public static class User
        {
            /// <summary>→ {Id, Name, ProvinceStandard}</summary>
            public const string GetUserInfo = "user/GetUserInfo";
        }

        public static class Info
        {
            /// <summary>?unitProjectId= → [InfoModel]</summary>
            public const string GetInfos = "info/GetInfos";

            /// <summary>POST {UnitProjectId, MbNodeId, OfficialMb, Title, CellData (base64)} → InfoModel</summary>
            public const string AddInfo = "info/AddInfo";
        }

        public static class SpaceSelfExample
        {
            /// <summary>?projectId=&amp;mbNodeId= → [SpaceSelfExampleModel]</summary>
            public const string GetList = "spaceSelfExample/GetList";

            /// <summary>POST {ProjectId, InfoId} → SpaceSelfExampleModel</summary>
            public const string Add = "spaceSelfExample/Add";

            /// <summary>POST {ProjectId, Id} → true</summary>
            public const string Delete = "spaceSelfExample/Delete";
        }

        public static class UnitProject
        {
            /// <summary>?unitProjectId= → {Id, ProjectId, Name}</summary>
            public const string GetUnitProject = "unitProject/GetUnitProject";
        }

        public static class Wbs
        {
            /// <summary>?unitProjectId= → {Version}</summary>
            public const string GetWbsVersion = "wbs/GetWbsVersion";

            /// <summary>?unitProjectId= → {Version, List: [WbsModel]}</summary>
            public const string GetWbsNodes = "wbs/GetWbsNodes";

            /// <summary>POST {UnitProjectId, ParentId, Names} → [WbsModel]</summary>
            public const string AddFolderNodes = "wbs/AddFolderNodes";

            /// <summary>POST {UnitProjectId, ParentId, InfoIds} → [WbsModel]</summary>
            public const string AddInfoNodes = "wbs/AddInfoNodes";

            /// <summary>POST {UnitProjectId, Id, Name} → true</summary>
            public const string UpdateNodeName = "wbs/UpdateNodeName";

            /// <summary>POST {UnitProjectId, IdAndSortNos: {id: sortNo}} → true</summary>
            public const string UpdateSortNos = "wbs/UpdateSortNos";

            /// <summary>POST {UnitProjectId, Ids, ParentId} → true</summary>
            public const string UpdateNodesGrade = "wbs/UpdateNodesGrade";

            /// <summary>POST {UnitProjectId, Ids} → true: the nodes and their descendants go</summary>
            public const string DeleteNodes = "wbs/DeleteNodes";
        }

        public static class Page
        {
            /// <summary>?projectId= → {Url}</summary>
            public const string GetCenterPageUrl = "page/GetCenterPageUrl";

            /// <summary>?projectId= → {Url}</summary>
            public const string GetMbSelectPageUrl = "page/GetMbSelectPageUrl";
        }
    
        public static class BaoYanDan
        {
            /// <summary>?projectId= → [BaoYanDanModel]</summary>
            public const string GetList = "baoYanDan/GetList";

            /// <summary>POST ?projectId=, {Type, Title, ParentId, SortNo, CellFilePath} → {Id, CellFileId}</summary>
            public const string Add = "baoYanDan/Add";

            /// <summary>POST ?projectId=, {Id, Title} → true</summary>
            public const string UpdateInfo = "baoYanDan/UpdateInfo";

            /// <summary>POST ?projectId=, {Id, CellFilePath} → {CellFileId}</summary>
            public const string UpdateCell = "baoYanDan/UpdateCell";

            /// <summary>POST ?projectId=, {Id} → true; Up, Down, UpGrade, DownGrade take the same body</summary>
            public const string Delete = "baoYanDan/Delete";

            public const string Up = "baoYanDan/Up";

            public const string Down = "baoYanDan/Down";

            public const string UpGrade = "baoYanDan/UpGrade";

            public const string DownGrade = "baoYanDan/DownGrade";

            /// <summary>POST ?projectId=, {FromProjectId, Nodes: [{CellCloudFileId, Type, ParentId, SortNo, Title}]} → the number copied</summary>
            public const string Copy = "baoYanDan/Copy";
        }

        public static class Upload
        {
            /// <summary>?fileName=&amp;fileLength= → {PutUrl, Authorization, FilePath}</summary>
            public const string GetTempFileUploadInfo = "common/GetTempFileUploadInfo";

            /// <summary>?fileId=&amp;projectId= → {Url}: a file of another project's self-built templates</summary>
            public const string GetFileUrl2 = "common/GetFileUrl2";

            /// <summary>?projectId= → {Url}: the page listing the enterprise's projects</summary>
            public const string GetProjects4EnterprisePageUrl = "page/GetProjects4EnterprisePageUrl";
        }

        public static class Link
        {
            /// <summary>→ [LinkNodeModel]: the project-information items a cell can be linked to</summary>
            public const string GetLinks = "link/GetLinks";

            /// <summary>?unitProjectId= → {linkId: value}</summary>
            public const string GetLinkValues = "link/GetLinkValues";

            /// <summary>POST {UnitProjectId, Values: {linkId: value}} → true</summary>
            public const string SaveLinkValues = "link/SaveLinkValues";

            /// <summary>?projectId= → int (0 通用, 1 石油化工)</summary>
            public const string GetProjectInformationType = "project/GetProjectInformationType";
        }

        public static class Print
        {
            /// <summary>?infoId= → InfoModel</summary>
            public const string GetInfo = "info/GetInfo";

            /// <summary>?infoId=&amp;cellFileType= → {Content}</summary>
            public const string GetQrCodeContent = "info/GetQrCodeContent";

            /// <summary>POST {Id, Printed} → true</summary>
            public const string UpdatePrintState = "info/UpdatePrintState";

            /// <summary>?id= → {Content}: an XML template with {{NAME}} placeholders</summary>
            public const string GetXmlTemplate = "xmlTemplate/Get";
        }

        public static class Signature
        {
            /// <summary>?projectId= → [CompanyModel]</summary>
            public const string GetCompanys = "signature/GetCompanys";

            /// <summary>?infoId= → SignSettingModel</summary>
            public const string GetSignSetting = "signature/GetSignSetting";

            /// <summary>POST {InfoId, SignSetting} → {Code, Message}</summary>
            public const string SetSignSetting = "signature/SetSignSetting";

            /// <summary>→ [ArchiveCategoryModel]</summary>
            public const string GetArchiveCategories = "signature/GetArchiveCategories";

            /// <summary>?unitProjectId=&amp;mbNodeId= → bool</summary>
            public const string GetSubmittableStatus = "signature/GetSubmittableStatus";

            /// <summary>POST {InfoId, IsSubmitFlow, TbXml} → {Code, Message}</summary>
            public const string SubmitSign = "signature/SubmitSign";
        }

        public static class TablePackage
        {
            /// <summary>?projectId= → {Version}</summary>
            public const string GetVersion = "tablePackage/GetVersion";

            /// <summary>?projectId= → [TablePackageModel with Items]</summary>
            public const string GetAll = "tablePackage/GetAll";

            /// <summary>POST {ProjectId, Packages: [{Id, Name, Descript, Items, Children}]} → true</summary>
            public const string BatchAdd = "tablePackage/BatchAdd";

            /// <summary>POST {ProjectId, TBTablePackageId, Name, SortNo, ParentId, Descript, Items} → {Id}</summary>
            public const string Add = "tablePackage/Add";

            /// <summary>POST {ProjectId, Id, UserId} → true: the package and its sub-packages go</summary>
            public const string Delete = "tablePackage/Delete";

            /// <summary>POST {ProjectId, Id, Name} → true</summary>
            public const string UpdateName = "tablePackage/UpdateName";

            /// <summary>POST {ProjectId, Id} → true</summary>
            public const string TurnRootHidden = "tablePackage/TurnRootHidden";

            /// <summary>POST {ProjectId, Id} → true: before the previous sibling</summary>
            public const string Up = "tablePackage/Up";

            /// <summary>POST {ProjectId, Id} → true: after the next sibling</summary>
            public const string Down = "tablePackage/Down";

            /// <summary>POST {ProjectId, Id} → true: the last child of the grandparent</summary>
            public const string UpGrade = "tablePackage/UpGrade";

            /// <summary>POST {ProjectId, Id} → true: the last child of the previous sibling</summary>
            public const string DownGrade = "tablePackage/DownGrade";

            /// <summary>POST {ProjectId, Ids, PlannedCompletionDate} → true</summary>
            public const string SetPlannedCompletionDate = "tablePackage/SetPlannedCompletionDate";

            /// <summary>?projectId=&amp;tablePackageId= → {Url}</summary>
            public const string GetDetailsPageUrl = "page/GetTablePackageDetailsPageUrl";

            /// <summary>?projectId=&amp;tablePackageId= → {Url}</summary>
            public const string GetEditPageUrl = "page/GetTablePackageEditPageUrl";

            /// <summary>?projectId=&amp;source=official|enterprise|project|copy → {Url}</summary>
            public const string GetStorePageUrl = "page/GetPackageStorePageUrl";
        }

        public static class Axis
        {
            /// <summary>?unitProjectId= → [{AxisId, AxisName, AxisItems}]</summary>
            public const string GetAxes = "axis/GetAxes";

            /// <summary>POST {UnitProjectId, AxisName} → {AxisId}</summary>
            public const string AddAxis = "axis/AddAxis";

            /// <summary>POST {AxisId} → {}</summary>
            public const string DeleteAxis = "axis/DeleteAxis";

            /// <summary>POST {AxisId, AxisItemNames} → {}</summary>
            public const string UpdateAxis = "axis/UpdateAxis";
        }

        public static class Byd
        {
            /// <summary>→ [{Id, ParentId, Title, IsFolder, CellFileId}]</summary>
            public const string GetOfficialList = "baoYanDan/GetOfficialList";

            /// <summary>POST {InfoId, CellData (base64)} → InfoModel</summary>
            public const string SetInfoBaoYanCell = "info/SetBaoYanCell";
        }
    }
}
