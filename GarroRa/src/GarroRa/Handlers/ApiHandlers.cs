/*
 * Each Handle builds a URL from _apiUrl, an ApiPaths constant and a query string, sends it through
 * a new token-bearing ApiRequest, and stores the parsed answer in the command's Return property.
 * List reads fall back to an empty list, and single-value reads use ?. so that a null answer gives
 * null. Every write calls RefuseReadOnly first, so a read-only login throws before any request
 * goes out. Template, self-built, example and page calls use the constructor's project id, while
 * the unit-project and WBS calls take their ids from the command. A BizException from ApiRequest
 * reaches the command's sender unchanged.
 */
using System.Collections.Generic;
using SyroRex.Bus;
using SyroRex.Logging;
using GarroRa.Commands.Apis.Common;
using GarroRa.Commands.Apis.Info;
using GarroRa.Commands.Apis.Mb;
using GarroRa.Commands.Apis.SelfMbs;
using GarroRa.Commands.Apis.SpaceSelfExample;
using GarroRa.Commands.Apis.Users;
using GarroRa.Commands.Apis.UnitProjects;
using GarroRa.Commands.Apis.Wbs;
using GarroRa.Commands.PageUrls;
using GarroRa.Models;
using GarroRa.Utils;
using SyroRex.Exceptions;

namespace GarroRa.Handlers
{
    /// <summary>
    /// The web service's templates, examples, tables, user and page addresses, for the project
    /// this handler was built for. A list the service leaves out comes back empty.
    /// </summary>
    public class ApiHandlers :
        ICommandHandler<GetProjectMbsCommand>,
        ICommandHandler<GetMbNodesCommand>,
        ICommandHandler<GetMbCellFileUrlCommand>,
        ICommandHandler<GetFileUrlCommand>,
        ICommandHandler<GetNodesCommand>,
        ICommandHandler<GetUserInfoCommand>,
        ICommandHandler<GetInfosCommand>,
        ICommandHandler<GetSpaceSelfExampleListCommand>,
        ICommandHandler<AddSpaceSelfExampleCommand>,
        ICommandHandler<DeleteSpaceSelfExampleCommand>,
        ICommandHandler<GetCenterPageCommand>,
        ICommandHandler<GetMbSelectPageCommand>,
        ICommandHandler<GetUnitProjectNameCommand>,
        ICommandHandler<GetWbsVersionCommand>,
        ICommandHandler<GetWbsNodesCommand>,
        ICommandHandler<AddFolderNodesCommand>,
        ICommandHandler<AddInfoNodesCommand>,
        ICommandHandler<UpdateNodeNameCommand>,
        ICommandHandler<UpdateSortNosCommand>,
        ICommandHandler<UpdateNodesGradeCommand>,
        ICommandHandler<DeleteNodesCommand>
    {
        /// <summary>
        /// Because this ends with a slash, paths join without one: siteUrl S and project 7 give
        /// S/clientApi/mb/GetProjectMbs?projectId=7.
        /// </summary>
        private readonly string _apiUrl;
        private readonly string _tokenId;
        /// <summary>
        /// Fixed for the handler's lifetime, so one instance serves only one project.
        /// </summary>
        private readonly long _projectId;

        /// <summary>Built as MasterApiHandlers is; the bus and the log factory are not needed yet.</summary>
        public ApiHandlers(ICommandSender commandSender,
            IEventPublisher eventPublisher,
            ILogFactory logFactory,
            string siteUrl, string tokenId, long projectId)
        {
            // siteUrl comes without a trailing slash, as in MasterApiHandlers.
            _apiUrl = siteUrl + "/clientApi/";
            _tokenId = tokenId;
            _projectId = projectId;
        }

        /// <summary>
        /// A fresh request per call shares nothing but the token.
        /// </summary>
        private ApiRequest CreateApiRequestWithToken()
        {
            return new ApiRequest(_tokenId);
        }

        public void Handle(GetProjectMbsCommand command)
        {
            // When the service answers JSON null, DeserializeObject returns null, and the coalesce
            // turns that into an empty list.
            command.ReturnMbs = CreateApiRequestWithToken().Get<List<MbModel>>($"{_apiUrl}{ApiPaths.Mb.GetProjectMbs}?projectId={_projectId}")
                ?? new List<MbModel>();
        }

        public void Handle(GetMbNodesCommand command)
        {
            command.ReturnNodes = CreateApiRequestWithToken().Get<List<MbNodeModel>>($"{_apiUrl}{ApiPaths.Mb.GetMbNodes}?mbId={command.MbId}")
                ?? new List<MbNodeModel>();
        }

        public void Handle(GetMbCellFileUrlCommand command)
        {
            // Only Url is taken from the answer. A null answer leaves ReturnCellFileUrl null
            // instead of throwing.
            command.ReturnCellFileUrl = CreateApiRequestWithToken().Get<ApiModels.UrlModel>($"{_apiUrl}{ApiPaths.Mb.GetMbCellFileUrl}?cellInfoId={command.CellInfoId}")?.Url;
        }

        public void Handle(GetFileUrlCommand command)
        {
            command.ReturnFileUrl = CreateApiRequestWithToken().Get<ApiModels.UrlModel>($"{_apiUrl}{ApiPaths.Common.GetFileUrl}?fileId={command.FileId}")?.Url;
        }

        public void Handle(GetNodesCommand command)
        {
            command.ReturnNodes = CreateApiRequestWithToken().Get<List<SelfMbNodeModel>>($"{_apiUrl}{ApiPaths.SelfMb.GetNodes}?projectId={_projectId}")
                ?? new List<SelfMbNodeModel>();
        }

        public void Handle(GetUserInfoCommand command)
        {
            // There is no query string, so the service identifies the user from the token header
            // alone.
            command.ReturnUserInfo = CreateApiRequestWithToken().Get<GetUserInfoCommand.UserInfoModel>(_apiUrl + ApiPaths.User.GetUserInfo);
        }

        public void Handle(GetInfosCommand command)
        {
            command.ReturnInfos = CreateApiRequestWithToken().Get<List<InfoModel>>($"{_apiUrl}{ApiPaths.Info.GetInfos}?unitProjectId={command.UnitProjectId}")
                ?? new List<InfoModel>();
        }

        public void Handle(GetSpaceSelfExampleListCommand command)
        {
            // Both the handler's project id and the command's template node id go into the query.
            command.ReturnExamples = CreateApiRequestWithToken().Get<List<SpaceSelfExampleModel>>($"{_apiUrl}{ApiPaths.SpaceSelfExample.GetList}?projectId={_projectId}&mbNodeId={command.MbNodeId}")
                ?? new List<SpaceSelfExampleModel>();
        }

        /// <summary>The table's content as it is on the service becomes a shared example of its template node.</summary>
        public void Handle(AddSpaceSelfExampleCommand command)
        {
            // Called before the request, so a read-only login sends nothing.
            RefuseReadOnly();
            // The body carries only the ids, and the service itself reads the table's stored
            // content.
            command.ReturnExample = CreateApiRequestWithToken().Post<SpaceSelfExampleModel>(_apiUrl + ApiPaths.SpaceSelfExample.Add,
                new ApiModels.AddSpaceSelfExampleModel { ProjectId = _projectId, InfoId = command.InfoId });
        }

        public void Handle(DeleteSpaceSelfExampleCommand command)
        {
            RefuseReadOnly();
            // The answer is discarded, so success simply means that no exception was thrown.
            CreateApiRequestWithToken().Post(_apiUrl + ApiPaths.SpaceSelfExample.Delete,
                new ApiModels.DeleteSpaceSelfExampleModel { ProjectId = _projectId, Id = command.ExampleId });
        }

        /// <summary>A read-only login changes nothing on the service.</summary>
        private static void RefuseReadOnly()
        {
            // A static flag read on every call, so a change to it applies to the next write.
            if (ClientLoginType.ReadOnly)
                throw new BizException("只读登录不能修改数据");
        }

        public void Handle(GetCenterPageCommand command)
        {
            // This has the same shape as the template-select page below; only the path differs.
            command.ReturnUrl = CreateApiRequestWithToken().Get<ApiModels.UrlModel>($"{_apiUrl}{ApiPaths.Page.GetCenterPageUrl}?projectId={_projectId}")?.Url;
        }

        public void Handle(GetMbSelectPageCommand command)
        {
            command.ReturnUrl = CreateApiRequestWithToken().Get<ApiModels.UrlModel>($"{_apiUrl}{ApiPaths.Page.GetMbSelectPageUrl}?projectId={_projectId}")?.Url;
        }

        public void Handle(GetUnitProjectNameCommand command)
        {
            command.ReturnName = CreateApiRequestWithToken().Get<ApiModels.UnitProjectModel>($"{_apiUrl}{ApiPaths.UnitProject.GetUnitProject}?unitProjectId={command.UnitProjectId}")?.Name;
        }

        public void Handle(GetWbsVersionCommand command)
        {
            command.ReturnVersion = CreateApiRequestWithToken().Get<ApiModels.VersionModel>($"{_apiUrl}{ApiPaths.Wbs.GetWbsVersion}?unitProjectId={command.UnitProjectId}").Version;
        }

        public void Handle(GetWbsNodesCommand command)
        {
            // The answer is passed on as deserialized, carrying Version and List.
            command.ReturnWbsDatas = CreateApiRequestWithToken().Get<GetWbsNodesCommand.WbsDatas>($"{_apiUrl}{ApiPaths.Wbs.GetWbsNodes}?unitProjectId={command.UnitProjectId}");
        }

        public void Handle(AddFolderNodesCommand command)
        {
            RefuseReadOnly();
            // Json.NET names the anonymous object's properties after the command members, which
            // produces the UnitProjectId, ParentId and Names keys that the service expects.
            command.ReturnNodes = CreateApiRequestWithToken().Post<List<WbsModel>>(_apiUrl + ApiPaths.Wbs.AddFolderNodes,
                new { command.UnitProjectId, command.ParentId, command.Names }) ?? new List<WbsModel>();
        }

        public void Handle(AddInfoNodesCommand command)
        {
            RefuseReadOnly();
            // This is the same body as the folder call above, with InfoIds in place of Names.
            command.ReturnNodes = CreateApiRequestWithToken().Post<List<WbsModel>>(_apiUrl + ApiPaths.Wbs.AddInfoNodes,
                new { command.UnitProjectId, command.ParentId, command.InfoIds }) ?? new List<WbsModel>();
        }

        public void Handle(UpdateNodeNameCommand command)
        {
            RefuseReadOnly();
            // The id and the name of the renamed node travel together with the unit project id.
            CreateApiRequestWithToken().Post(_apiUrl + ApiPaths.Wbs.UpdateNodeName, new { command.UnitProjectId, command.Id, command.Name });
        }

        public void Handle(UpdateSortNosCommand command)
        {
            RefuseReadOnly();
            // IdAndSortNos is serialized as a JSON object mapping each id to its sort number.
            CreateApiRequestWithToken().Post(_apiUrl + ApiPaths.Wbs.UpdateSortNos, new { command.UnitProjectId, command.IdAndSortNos });
        }

        public void Handle(UpdateNodesGradeCommand command)
        {
            RefuseReadOnly();
            // All the listed ids move under ParentId in a single request.
            CreateApiRequestWithToken().Post(_apiUrl + ApiPaths.Wbs.UpdateNodesGrade, new { command.UnitProjectId, command.Ids, command.ParentId });
        }

        public void Handle(DeleteNodesCommand command)
        {
            RefuseReadOnly();
            // Only the roots need listing, since the service also removes their descendants.
            CreateApiRequestWithToken().Post(_apiUrl + ApiPaths.Wbs.DeleteNodes, new { command.UnitProjectId, command.Ids });
        }

        #region Api Models

        /// <summary>
        /// These private shapes describe answers and bodies. By default Json.NET matches answer
        /// keys to these properties without regard to case and ignores extra keys.
        /// </summary>
        private class ApiModels
        {
            /// <summary>
            /// Only Url is kept from a {Url} answer.
            /// </summary>
            public class UrlModel
            {
                public string Url { get; set; }
            }

            public class VersionModel
            {
                public long Version { get; set; }
            }

            /// <summary>
            /// Only Name is read from the {Id, ProjectId, Name} answer.
            /// </summary>
            public class UnitProjectModel
            {
                public string Name { get; set; }
            }

            /// <summary>
            /// Serialized as the POST body {ProjectId, InfoId}.
            /// </summary>
            public class AddSpaceSelfExampleModel
            {
                public long ProjectId { get; set; }

                public long InfoId { get; set; }
            }

            /// <summary>
            /// Id is the example's id, taken from the command's ExampleId.
            /// </summary>
            public class DeleteSpaceSelfExampleModel
            {
                public long ProjectId { get; set; }

                public long Id { get; set; }
            }
        }
        #endregion Api Models
    }
}
