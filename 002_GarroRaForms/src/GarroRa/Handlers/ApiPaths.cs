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

            /// <summary>?xmlTemplateId= → {Id, Content}</summary>
            public const string GetXmlTemplate = "mb/GetXmlTemplate";
        }

        public static class Link
        {
            /// <summary>→ [LinkNodeModel]</summary>
            public const string GetLinks = "link/GetLinks";

            /// <summary>?unitProjectId= → {linkId: value}</summary>
            public const string GetLinkValues = "link/GetLinkValues";

            /// <summary>POST {UnitProjectId, Values: {linkId: value}} → true</summary>
            public const string SaveLinkValues = "link/SaveLinkValues";

            /// <summary>?projectId= → int (0 通用, 1 石油化工)</summary>
            public const string GetProjectInformationType = "project/GetProjectInformationType";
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
    }
}
