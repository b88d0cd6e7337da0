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

        public static class Page
        {
            /// <summary>?projectId= → {Url}</summary>
            public const string GetCenterPageUrl = "page/GetCenterPageUrl";

            /// <summary>?projectId= → {Url}</summary>
            public const string GetMbSelectPageUrl = "page/GetMbSelectPageUrl";
        }
    }
}
