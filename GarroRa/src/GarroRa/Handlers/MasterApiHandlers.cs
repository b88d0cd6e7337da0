/*
 * Serves project-list and project-setting commands by calling a remote client API with the token
 * given at construction. Each handler builds a fresh ApiRequest, requests a path from ApiPaths
 * appended to _apiUrl, and copies the reply into the command. The list handlers turn the raw
 * project records into ProjectModel entries with a combined display name. They leave out the
 * project whose id was passed in as projectId. The nested ApiModels types are the response shapes
 * given to ApiRequest.Get.
 */
using System;
using System.Collections.Generic;
using SyroRex;
using SyroRex.Bus;
using SyroRex.Logging;
using SyroRex.Utils;
using GarroRa.Commands.Apis.Master;
using GarroRa.Models;

namespace GarroRa.Handlers
{
    partial class MasterApiHandlers:
        ICommandHandler<GetProjectsWithJoinedCommand>,
        ICommandHandler<GetProjectsWithEnterpriseCommand>,
        ICommandHandler<SaveProjectInformationTypeCommand>
    {
        /// <summary>
        /// Base for every request, always ending in "/clientApi/": siteUrl "S" becomes
        /// "S/clientApi/", so GetProjectsWithJoined requests
        /// "S/clientApi/project/GetProjectsWithJoined".
        /// </summary>
        private readonly string _apiUrl;
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;
        private string _tokenId;
        /// <summary>
        /// Id of the current project, which every list handler skips.
        /// </summary>
        private long _projectId;

        public MasterApiHandlers(ICommandSender commandSender,
            IEventPublisher eventPublisher,
            ILogFactory logFactory,
            string siteUrl,string tokenId,long projectId)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<ApiHandlers>();
            _apiUrl = siteUrl + "/clientApi/";
            _tokenId = tokenId;
            _projectId = projectId;
        }

        /// <summary>
        /// A new ApiRequest is made per call, each carrying the same token.
        /// </summary>
        private ApiRequest CreateApiRequestWithToken()
        {
            return new ApiRequest(_tokenId);
        }

        /// <summary>
        /// Requests the joined-projects view and fills three lists: MyProjects, ManagedStations and
        /// JoinedProjects.
        /// </summary>
        public void Handle(GetProjectsWithJoinedCommand command)
        {
            var apiRequest = CreateApiRequestWithToken();
            var projects = apiRequest.Get<ApiModels.Project.ProjectsInfo>(_apiUrl + ApiPaths.Project.GetProjectsWithJoined);
            // ReturnProjects is replaced before the response is inspected, so a null response
            // still gives the caller a new ProjectsInfo with nothing added.
            command.ReturnProjects = new GetProjectsWithJoinedCommand.ProjectsInfo();
            // The null-conditional check skips a section when either the whole response or just
            // that list is null. The other sections are still copied.
            if (projects?.MyProjects != null)
            {
                foreach (var item in projects.MyProjects)
                {
                    // The current project is left out, so a list holding only it adds nothing.
                    if (item.Id == _projectId)
                    {
                        continue;
                    }
                    // Only Id and a display name are kept. The name gets the memo in parentheses
                    // when one is present: Name "Alpha" with Memo "North" gives "Alpha(North)",
                    // and a null or empty Memo gives just "Alpha". StationId, Deleted and the
                    // user-id lists are dropped.
                    command.ReturnProjects.MyProjects.Add(new ProjectModel()
                    {
                        Id = item.Id,
                        Name = !string.IsNullOrEmpty(item.Memo) ? $"{item.Name}({item.Memo})" : item.Name
                    });
                }
            }
            if (projects?.ManagedStations != null)
            {
                foreach (var item in projects.ManagedStations)
                {
                    if (item.Id == _projectId)
                    {
                        continue;
                    }
                    command.ReturnProjects.ManagedStations.Add(new ProjectModel()
                    {
                        Id = item.Id,
                        Name = !string.IsNullOrEmpty(item.Memo) ? $"{item.Name}({item.Memo})" : item.Name
                    });
                }
            }
            if (projects?.JoinedProjects != null)
            {
                foreach (var item in projects.JoinedProjects)
                {
                    if (item.Id == _projectId)
                    {
                        continue;
                    }
                    command.ReturnProjects.JoinedProjects.Add(new ProjectModel()
                    {
                        Id = item.Id,
                        Name = !string.IsNullOrEmpty(item.Memo) ? $"{item.Name}({item.Memo})" : item.Name
                    });
                }
            }
        }

        /// <summary>
        /// Same mapping as the joined variant, but it fills MyProjects, EnterpriseProjects and
        /// JoinedProjects. ManagedStations in the reply is not read, even if the server sends it.
        /// </summary>
        public void Handle(GetProjectsWithEnterpriseCommand command)
        {
            var apiRequest = CreateApiRequestWithToken();
            var projects = apiRequest.Get<ApiModels.Project.ProjectsInfo>(_apiUrl + ApiPaths.Project.GetProjectsWithEnterprise);
            command.ReturnProjects = new GetProjectsWithEnterpriseCommand.ProjectsInfo();
            if (projects?.MyProjects != null)
            {
                foreach (var item in projects.MyProjects)
                {
                    if (item.Id == _projectId)
                    {
                        continue;
                    }
                    command.ReturnProjects.MyProjects.Add(new ProjectModel()
                    {
                        Id = item.Id,
                        Name = !string.IsNullOrEmpty(item.Memo) ? $"{item.Name}({item.Memo})" : item.Name
                    });
                }
            }


            // Enterprise projects go through the same null check, self-exclusion and memo naming
            // as the other lists.
            if (projects?.EnterpriseProjects != null)
            {
                foreach (var item in projects.EnterpriseProjects)
                {
                    if (item.Id == _projectId)
                    {
                        continue;
                    }
                    command.ReturnProjects.EnterpriseProjects.Add(new ProjectModel()
                    {
                        Id = item.Id,
                        Name = !string.IsNullOrEmpty(item.Memo) ? $"{item.Name}({item.Memo})" : item.Name
                    });
                }
            }
            if (projects?.JoinedProjects != null)
            {
                foreach (var item in projects.JoinedProjects)
                {
                    if (item.Id == _projectId)
                    {
                        continue;
                    }
                    command.ReturnProjects.JoinedProjects.Add(new ProjectModel()
                    {
                        Id = item.Id,
                        Name = !string.IsNullOrEmpty(item.Memo) ? $"{item.Name}({item.Memo})" : item.Name
                    });
                }
            }
        }

        /// <summary>
        /// Sends the setting as query parameters on a GET and ignores any reply. With ProjectId 12
        /// and Type 3 the URL ends in "project/SaveProjectInformationType?projectId=12&amp;type=3".
        /// The values are written exactly as string interpolation formats them.
        /// </summary>
        public void Handle(SaveProjectInformationTypeCommand command)
        {
            var apiRequest = CreateApiRequestWithToken();
            apiRequest.Get($"{_apiUrl}{ApiPaths.Project.SaveProjectInformationType}?projectId={command.ProjectId}&type={command.Type}");
        }
        #region Api Models

        /// <summary>
        /// Response and request shapes for the client API. The handlers in this file pass
        /// Project.ProjectsInfo to ApiRequest.Get.
        /// </summary>
        private class ApiModels
        {
            public class SelfMbs
            {
                /// <summary>
                /// One node record as sent by the server. ParentNodeId and CellFileId are nullable,
                /// so a node can have no parent or no cell file.
                /// </summary>
                public class NodeModel
                {
                    public long Id { get; set; }
                    public long? ParentNodeId { get; set; }
                    public int NodeType { get; set; }
                    public string Title { get; set; }
                    public string TableName { get; set; }
                    public string TableNumber { get; set; }
                    public int SortNo { get; set; }
                    public long? CellFileId { get; set; }
                }


                /// <summary>
                /// Unlike NodeModel, this shape has no Id and names the cell by CellFilePath
                /// instead of CellFileId.
                /// </summary>
                public class AddNodeModel
                {
                    public long? ParentNodeId { get; set; }
                    public int NodeType { get; set; }
                    public string Title { get; set; }
                    public string TableName { get; set; }
                    public string TableNumber { get; set; }
                    public int SortNo { get; set; }
                    public string CellFilePath { get; set; }
                }

                public class AddNodeResultModel
                {
                    public long Id { get; set; }
                    public long? CellFileId { get; set; }
                }


                public class UpdateNodeInfoModel
                {
                    public long Id { get; set; }
                    public int NodeType { get; set; }
                    public string Title { get; set; }
                    public string TableName { get; set; }
                    public string TableNumber { get; set; }
                }

                public class UpdateNodeCellModel
                {
                    public long Id { get; set; }
                    public string CellFilePath { get; set; }
                }

                public class UpdateNodeCellResultModel
                {
                    public long CellFileId { get; set; }
                }


                /// <summary>
                /// Maps node ids to sort numbers so many nodes can be reordered in one payload.
                /// </summary>
                public class UpdateNodeSortModel
                {
                    public Dictionary<long, int> IdAndSortNos { get; set; }
                }


            }

            public class Project
            {
                public class ProjectModel
                {
                    public long Id { get; set; }
                    public string Name { get; set; }
                    public string Memo { get; set; }
                    public long StationId { get; set; }
                    public int StatelliteId { get; set; }

                    public bool Deleted { get; set; }


                    public List<int> ManagerUserIds { get; set; }
                    public List<int> ViewerUserIds { get; set; }
                    public List<int> EditorUserIds { get; set; }
                }

                /// <summary>
                /// Any of the four lists may be null in a reply. Each handler reads only the three
                /// lists it needs and checks each one before use.
                /// </summary>
                public class ProjectsInfo
                {
                    public List<ProjectModel> MyProjects { get; set; }
                    public List<ProjectModel> ManagedStations { get; set; }
                    public List<ProjectModel> JoinedProjects { get; set; }
                    public List<ProjectModel> EnterpriseProjects { get; set; }

                }
            }

        }
        #endregion Api Models

        /// <summary>
        /// Relative endpoint paths with no leading slash, because _apiUrl already ends in one.
        /// </summary>
        private class ApiPaths
        {
            public class Project
            {
                public const string GetProjectsWithJoined = "project/GetProjectsWithJoined";
                public const string SaveProjectInformationType = "project/SaveProjectInformationType";
                public const string GetProjectsWithEnterprise = "project/GetProjectsWithEnterprise";
            }


        }
    }
}
