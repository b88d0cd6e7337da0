/*
 * Turns each package command into one call to the web service under the clientApi root. Every
 * request carries the login token and is scoped to the project, or for table queries the unit
 * project, fixed at construction. Reads fill the command's return property from the answer. Writes
 * post an anonymous body whose ProjectId is always the constructor's, never taken from the
 * command. The four move commands share one posting helper that differs only in path. Usage counts
 * and used package ids are worked out locally from the unit project's full table list, and the
 * page commands ask the service for a URL to open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyroRex.Bus;
using GarroRa.Commands.Apis.TablePackages;
using GarroRa.Commands.PageUrls;
using GarroRa.Commands.TablePackage;
using GarroRa.Commands.UnitProjects;
using GarroRa.Models;

namespace GarroRa.Handlers
{
    /// <summary>
    /// The web service's work-process packages (工序) of the project, their pages, and how the open
    /// unit project's tables use them.
    /// </summary>
    public class PackageApiHandlers :
        ICommandHandler<GetTablePackageVersionCommand>,
        ICommandHandler<GetAllTablePackageCommand>,
        ICommandHandler<BatchAddTablePackageCommand>,
        ICommandHandler<AddTablePackageCommand>,
        ICommandHandler<DeleteTablePackageCommand>,
        ICommandHandler<UpdateTablePackageNameCommand>,
        ICommandHandler<TurnRootHiddenCommand>,
        ICommandHandler<UpTablePackageCommand>,
        ICommandHandler<DownTablePackageCommand>,
        ICommandHandler<UpGradeTablePackageCommand>,
        ICommandHandler<DownGradeTablePackageCommand>,
        ICommandHandler<SetBatchPlannedCompletionDateCommand>,
        ICommandHandler<GetTablePackageUsedCountCommand>,
        ICommandHandler<GetInfoTablePackageIdsCommand>,
        ICommandHandler<GetTablePackageDetailsPageCommand>,
        ICommandHandler<GetTablePackageEditPageCommand>,
        ICommandHandler<GetOfficialPackagePageCommand>,
        ICommandHandler<GetTemplatePackagePageCommand>,
        ICommandHandler<GetProjectPackagePageCommand>,
        ICommandHandler<GetCopyPackagePageCommand>
    {
        /// <summary>
        /// Every request URL is this root followed by an ApiPaths value and, for GETs, a query
        /// string.
        /// </summary>
        private readonly string _apiUrl;
        private readonly string _tokenId;
        /// <summary>
        /// Set once in the constructor, so one handler serves one project for its whole lifetime.
        /// </summary>
        private readonly long _projectId;
        /// <summary>
        /// Only the table queries use it; zero or a negative value means no unit project is open,
        /// and those queries then see no tables at all.
        /// </summary>
        private readonly long _unitProjectId;

        /// <summary>siteUrl comes without a trailing slash, as in ApiHandlers.</summary>
        public PackageApiHandlers(string siteUrl, string tokenId, long projectId, long unitProjectId)
        {
            _apiUrl = siteUrl + "/clientApi/";
            _tokenId = tokenId;
            _projectId = projectId;
            _unitProjectId = unitProjectId;
        }

        /// <summary>
        /// A new request object for each call, each with the same token; the handler keeps no
        /// request between commands.
        /// </summary>
        private ApiRequest CreateApiRequestWithToken()
        {
            return new ApiRequest(_tokenId);
        }

        public void Handle(GetTablePackageVersionCommand command)
        {
            // Only the Version field of the answer is kept, as an int.
            command.ReturnTablePackageVersion = CreateApiRequestWithToken().Get<VersionModel>($"{_apiUrl}{ApiPaths.TablePackage.GetVersion}?projectId={_projectId}").Version;
        }

        public void Handle(GetAllTablePackageCommand command)
        {
            command.ReturnList = CreateApiRequestWithToken().Get<List<GetAllTablePackageCommand.TablePackageModel>>($"{_apiUrl}{ApiPaths.TablePackage.GetAll}?projectId={_projectId}");
        }

        public void Handle(BatchAddTablePackageCommand command)
        {
            // All packages go in a single post and the call returns nothing, so no ids come back
            // for the added packages.
            CreateApiRequestWithToken().Post(_apiUrl + ApiPaths.TablePackage.BatchAdd, new { ProjectId = _projectId, command.Packages });
        }

        public void Handle(AddTablePackageCommand command)
        {
            // The service's answer gives the new package's id, which becomes ReturnId; the
            // command's fields are posted under their own names beside the handler's ProjectId.
            command.ReturnId = CreateApiRequestWithToken().Post<IdModel>(_apiUrl + ApiPaths.TablePackage.Add, new
            {
                ProjectId = _projectId,
                command.TBTablePackageId,
                command.Name,
                command.SortNo,
                command.ParentId,
                command.Descript,
                command.Items
            }).Id;
        }

        public void Handle(DeleteTablePackageCommand command)
        {
            // The command's UserId travels with the package id in the same body.
            CreateApiRequestWithToken().Post(_apiUrl + ApiPaths.TablePackage.Delete, new { ProjectId = _projectId, command.Id, command.UserId });
        }

        public void Handle(UpdateTablePackageNameCommand command)
        {
            CreateApiRequestWithToken().Post(_apiUrl + ApiPaths.TablePackage.UpdateName, new { ProjectId = _projectId, command.Id, command.Name });
        }

        public void Handle(TurnRootHiddenCommand command)
        {
            CreateApiRequestWithToken().Post(_apiUrl + ApiPaths.TablePackage.TurnRootHidden, new { ProjectId = _projectId, command.Id });
        }

        public void Handle(UpTablePackageCommand command)
        {
            // Up, Down, UpGrade and DownGrade all send the same body; only the path chosen here
            // tells the service which move to make.
            Move(ApiPaths.TablePackage.Up, command.InfoPackageId);
        }

        public void Handle(DownTablePackageCommand command)
        {
            Move(ApiPaths.TablePackage.Down, command.InfoPackageId);
        }

        public void Handle(UpGradeTablePackageCommand command)
        {
            Move(ApiPaths.TablePackage.UpGrade, command.InfoPackageId);
        }

        public void Handle(DownGradeTablePackageCommand command)
        {
            Move(ApiPaths.TablePackage.DownGrade, command.InfoPackageId);
        }

        /// <summary>
        /// The body is only the project and the package id; e.g. UpGradeTablePackageCommand posts
        /// to ApiPaths.TablePackage.UpGrade with Id set to its InfoPackageId.
        /// </summary>
        private void Move(string path, long id)
        {
            CreateApiRequestWithToken().Post(_apiUrl + path, new { ProjectId = _projectId, Id = id });
        }

        public void Handle(SetBatchPlannedCompletionDateCommand command)
        {
            // One post sets the same PlannedCompletionDate on every id in Ids.
            CreateApiRequestWithToken().Post(_apiUrl + ApiPaths.TablePackage.SetPlannedCompletionDate, new
            {
                ProjectId = _projectId,
                command.Ids,
                command.PlannedCompletionDate
            });
        }

        /// <summary>The unit project's tables made from the package (and that template node).</summary>
        public void Handle(GetTablePackageUsedCountCommand command)
        {
            // Counted locally over the unit project's tables: with MbNodeId null every table of
            // the package counts, with it set only those under that node. E.g. three tables of
            // package 5, two of them under node 9: (5, null) gives 3 and (5, 9) gives 2.
            command.ReturnCount = GetInfos().Count(m => m.TablePackageId == command.TablePackeageId
                && (!command.MbNodeId.HasValue || m.MbNodeId == command.MbNodeId.Value));
        }

        public void Handle(GetInfoTablePackageIdsCommand command)
        {
            // Tables without a package are skipped and repeats collapse, so each package in use
            // appears once.
            command.ReturnTablePackageIds = GetInfos().Where(m => m.TablePackageId.HasValue).Select(m => m.TablePackageId.Value).Distinct().ToList();
        }

        /// <summary>
        /// Fetches the whole table list on every call; nothing is cached, so each count reflects
        /// the service's state at that moment.
        /// </summary>
        private List<InfoModel> GetInfos()
        {
            // With no unit project open, no request is made and the callers count over an empty
            // list.
            if (_unitProjectId <= 0)
            {
                return new List<InfoModel>();
            }
            // A null answer also becomes an empty list, so the Linq in both callers never sees
            // null.
            return CreateApiRequestWithToken().Get<List<InfoModel>>($"{_apiUrl}{ApiPaths.Info.GetInfos}?unitProjectId={_unitProjectId}") ?? new List<InfoModel>();
        }

        public void Handle(GetTablePackageDetailsPageCommand command)
        {
            // The query part must begin with '&', since GetPageUrl already opens the query with
            // '?projectId='.
            command.ReturnUrl = GetPageUrl(ApiPaths.TablePackage.GetDetailsPageUrl, "&tablePackageId=" + command.TablePackageId);
        }

        public void Handle(GetTablePackageEditPageCommand command)
        {
            command.ReturnUrl = GetPageUrl(ApiPaths.TablePackage.GetEditPageUrl, "&tablePackageId=" + command.TablePackageId);
        }

        public void Handle(GetOfficialPackagePageCommand command)
        {
            // The four store commands share one path and differ only in the source parameter:
            // official, enterprise, project or copy.
            command.ReturnUrl = GetPageUrl(ApiPaths.TablePackage.GetStorePageUrl, "&source=official");
        }

        public void Handle(GetTemplatePackagePageCommand command)
        {
            command.ReturnUrl = GetPageUrl(ApiPaths.TablePackage.GetStorePageUrl, "&source=enterprise");
        }

        public void Handle(GetProjectPackagePageCommand command)
        {
            command.ReturnUrl = GetPageUrl(ApiPaths.TablePackage.GetStorePageUrl, "&source=project");
        }

        public void Handle(GetCopyPackagePageCommand command)
        {
            command.ReturnUrl = GetPageUrl(ApiPaths.TablePackage.GetStorePageUrl, "&source=copy");
        }

        private string GetPageUrl(string path, string query)
        {
            // Builds path?projectId=N and appends query, e.g. project 7 with "&source=copy" asks
            // for ...?projectId=7&source=copy; a null answer yields a null URL rather than an
            // exception.
            return CreateApiRequestWithToken().Get<UrlModel>($"{_apiUrl}{path}?projectId={_projectId}{query}")?.Url;
        }

        /// <summary>
        /// Shapes of the service's answers; each handler reads only the one property declared.
        /// </summary>
        private class VersionModel
        {
            public int Version { get; set; }
        }

        private class IdModel
        {
            public long Id { get; set; }
        }

        private class UrlModel
        {
            public string Url { get; set; }
        }
    }
}
