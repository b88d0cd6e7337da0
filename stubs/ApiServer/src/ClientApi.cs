// Stand-in for the vendor's web service (not to be had here), written for this program.
// The /clientApi/<area>/<Action> paths GarroRa's handlers call. Reads are GETs with the ids in the query,
// writes are POSTs with a JSON body. Everything answered comes from the store; what is posted is kept there.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ApiServer
{
    public partial class ClientApi
    {
        private readonly Store _store;
        private readonly Dictionary<string, Func<ApiCall, object>> _routes;

        public ClientApi(Store store)
        {
            _store = store;
            _routes = new Dictionary<string, Func<ApiCall, object>>(StringComparer.OrdinalIgnoreCase)
            {
                { "GET project/GetProjectsWithJoined", GetProjectsWithJoined },
                { "GET project/GetProjectsWithEnterprise", GetProjectsWithEnterprise },
                { "GET project/SaveProjectInformationType", SaveProjectInformationType },
                { "GET mb/GetProjectMbs", GetProjectMbs },
                { "GET mb/GetMbNodes", GetMbNodes },
                { "GET mb/GetMbCellFileUrl", GetMbCellFileUrl },
                { "GET common/GetFileUrl", GetFileUrl },
                { "GET selfMb/GetNodes", GetSelfMbNodes },
                { "GET user/GetUserInfo", GetUserInfo },
                { "GET info/GetInfos", GetInfos },
                { "POST info/AddInfo", AddInfo },
                { "GET spaceSelfExample/GetList", GetSpaceSelfExampleList },
                { "POST spaceSelfExample/Add", AddSpaceSelfExample },
                { "POST spaceSelfExample/Delete", DeleteSpaceSelfExample },
                { "GET unitProject/GetUnitProject", GetUnitProject },
                { "GET wbs/GetWbsVersion", GetWbsVersion },
                { "GET wbs/GetWbsNodes", GetWbsNodes },
                { "POST wbs/AddFolderNodes", AddFolderNodes },
                { "POST wbs/AddInfoNodes", AddInfoNodes },
                { "POST wbs/UpdateNodeName", UpdateWbsNodeName },
                { "POST wbs/UpdateSortNos", UpdateWbsSortNos },
                { "POST wbs/UpdateNodesGrade", UpdateWbsNodesGrade },
                { "POST wbs/DeleteNodes", DeleteWbsNodes },
                { "GET page/GetCenterPageUrl", call => new { Url = call.PageUrl(ProjectOf(call, call.QueryLong("projectId")).Id, "center") } },
                { "GET page/GetMbSelectPageUrl", call => new { Url = call.PageUrl(ProjectOf(call, call.QueryLong("projectId")).Id, "mbSelect") } },
                { "GET common/GetTempFileUploadInfo", GetTempFileUploadInfo },
                { "POST selfMb/AddNode", AddSelfMbNode },
                { "POST selfMb/UpdateNodeInfo", UpdateSelfMbNodeInfo },
                { "POST selfMb/UpdateNodeCell", UpdateSelfMbNodeCell },
                { "POST selfMb/DeleteNode", DeleteSelfMbNode },
                { "POST selfMb/UpdateNodeSort", UpdateSelfMbNodeSort },
                { "POST selfMb/UpGradeNode", call => RegradeSelfMbNode(call, true) },
                { "POST selfMb/DownGradeNode", call => RegradeSelfMbNode(call, false) },
                { "GET baoYanDan/GetList", GetBaoYanDanList },
                { "POST baoYanDan/Add", AddBaoYanDan },
                { "POST baoYanDan/UpdateInfo", UpdateBaoYanDanInfo },
                { "POST baoYanDan/UpdateCell", UpdateBaoYanDanCell },
                { "POST baoYanDan/Delete", DeleteBaoYanDan },
                { "POST baoYanDan/Up", call => MoveBaoYanDan(call, true) },
                { "POST baoYanDan/Down", call => MoveBaoYanDan(call, false) },
                { "POST baoYanDan/UpGrade", call => RegradeBaoYanDan(call, true) },
                { "POST baoYanDan/DownGrade", call => RegradeBaoYanDan(call, false) },
                { "GET link/GetLinks", GetLinks },
                { "GET common/GetFileUrl2", call => FileUrl(call, OtherProjectFile(call)) },
                { "POST selfMb/CopyNodes", CopySelfMbNodes },
                { "POST baoYanDan/Copy", CopyBaoYanDans },
                { "GET page/GetProjects4EnterprisePageUrl", call => new { Url = call.PageUrl(ProjectOf(call, call.QueryLong("projectId")).Id, "projects4Enterprise") + "?from=client" } },
                { "GET info/GetInfo", GetInfo },
                { "GET info/GetQrCodeContent", GetQrCodeContent },
                { "POST info/UpdatePrintState", UpdatePrintState },
                { "GET xmlTemplate/Get", GetXmlTemplate },
                { "GET signature/GetCompanys", GetCompanys },
                { "GET signature/GetArchiveCategories", GetArchiveCategories },
                { "GET signature/GetSignSetting", GetSignSetting },
                { "POST signature/SetSignSetting", SetSignSetting },
                { "GET signature/GetSubmittableStatus", GetSubmittableStatus },
                { "POST signature/SubmitSign", SubmitSign },
                { "GET link/GetLinkValues", GetLinkValues },
                { "POST link/SaveLinkValues", SaveLinkValues },
                { "GET project/GetProjectInformationType", GetProjectInformationType },
                { "GET axis/GetAxes", GetAxes },
                { "POST axis/AddAxis", AddAxis },
                { "POST axis/DeleteAxis", DeleteAxis },
                { "POST axis/UpdateAxis", UpdateAxis },
                { "GET baoYanDan/GetOfficialList", GetOfficialBaoYanDans },
                { "POST info/SetBaoYanCell", SetInfoBaoYanCell },
            };
            AddPackageRoutes();
        }

        public object Handle(string path, ApiCall call)
        {
            Func<ApiCall, object> route;
            if (!_routes.TryGetValue(call.Request.HttpMethod + " " + path, out route))
            {
                throw new ApiError(404, "没有这个接口：" + call.Request.HttpMethod + " " + path);
            }
            return route(call);
        }

        /// <summary>The project, when the caller is one of its members.</summary>
        private ProjectRecord ProjectOf(ApiCall call, long projectId)
        {
            var user = call.User;
            if (!user.MyProjectIds.Concat(user.ManagedStationIds).Concat(user.JoinedProjectIds).Concat(user.EnterpriseProjectIds).Contains(projectId))
            {
                throw new ApiError(403, "无权访问项目 " + projectId);
            }
            var project = _store.Read(data => data.Projects.FirstOrDefault(p => p.Id == projectId));
            if (project == null)
            {
                throw new ApiError(404, "项目不存在：" + projectId);
            }
            return project;
        }

        private List<object> Projects(IEnumerable<long> ids)
        {
            return _store.Read(data => data.Projects.Where(p => ids.Contains(p.Id))
                .Select(p => (object)new { p.Id, p.Name, p.Memo, p.StationId })
                .ToList());
        }

        private object GetProjectsWithJoined(ApiCall call)
        {
            return new
            {
                MyProjects = Projects(call.User.MyProjectIds),
                ManagedStations = Projects(call.User.ManagedStationIds),
                JoinedProjects = Projects(call.User.JoinedProjectIds)
            };
        }

        private object GetProjectsWithEnterprise(ApiCall call)
        {
            return new
            {
                MyProjects = Projects(call.User.MyProjectIds),
                EnterpriseProjects = Projects(call.User.EnterpriseProjectIds),
                JoinedProjects = Projects(call.User.JoinedProjectIds)
            };
        }

        private object SaveProjectInformationType(ApiCall call)
        {
            var project = ProjectOf(call, call.QueryLong("projectId"));
            var type = (int)call.QueryLong("type");
            _store.Write(data => project.InformationType = type);
            return true;
        }

        private object GetProjectMbs(ApiCall call)
        {
            var project = ProjectOf(call, call.QueryLong("projectId"));
            return _store.Read(data => data.Mbs.Where(m => project.MbIds.Contains(m.Id))
                .OrderBy(m => m.SortNo)
                .Select(m => new { m.Id, m.Name, m.SortNo })
                .ToList());
        }

        /// <summary>Every node of the library, parents before children, each table with its official examples.</summary>
        private object GetMbNodes(ApiCall call)
        {
            var mbId = call.QueryLong("mbId");
            return _store.Read(data =>
            {
                if (!data.Mbs.Any(m => m.Id == mbId))
                {
                    throw new ApiError(404, "模板库不存在：" + mbId);
                }
                return data.MbNodes.Where(n => n.MbId == mbId)
                    .Select(n => new
                    {
                        n.Id,
                        n.MbId,
                        n.ParentId,
                        n.Title,
                        n.NodeType,
                        n.SortNo,
                        n.CellInfoId,
                        n.XmlTemplateId,
                        Examples = data.MbExamples.Where(e => e.MbNodeId == n.Id).Select(e => new { e.Id, e.Title, e.CellInfoId }).ToList()
                    })
                    .ToList();
            });
        }

        private object GetMbCellFileUrl(ApiCall call)
        {
            return FileUrl(call, call.QueryLong("cellInfoId"));
        }

        private object GetFileUrl(ApiCall call)
        {
            return FileUrl(call, call.QueryLong("fileId"));
        }

        private object FileUrl(ApiCall call, long fileId)
        {
            if (!_store.FileExists(fileId))
            {
                throw new ApiError(404, "文件不存在：" + fileId);
            }
            return new { Url = call.FileUrl(fileId) };
        }

        private object GetUserInfo(ApiCall call)
        {
            return new { call.User.Id, call.User.Name, call.User.ProvinceStandard };
        }

        private object GetInfos(ApiCall call)
        {
            var unitProjectId = UnitProjectOf(call, call.QueryLong("unitProjectId")).Id;
            return _store.Read(data => data.Infos.Where(i => i.UnitProjectId == unitProjectId).ToList());
        }

        /// <summary>The unit project, when the caller is a member of its project.</summary>
        private UnitProjectRecord UnitProjectOf(ApiCall call, long unitProjectId)
        {
            var unitProject = _store.Read(data => data.UnitProjects.FirstOrDefault(u => u.Id == unitProjectId));
            if (unitProject == null)
            {
                throw new ApiError(404, "单位工程不存在：" + unitProjectId);
            }
            ProjectOf(call, unitProject.ProjectId);
            return unitProject;
        }

        private object GetSpaceSelfExampleList(ApiCall call)
        {
            var project = ProjectOf(call, call.QueryLong("projectId"));
            var mbNodeId = call.QueryLong("mbNodeId");
            return _store.Read(data => data.SpaceSelfExamples.Where(e => e.ProjectId == project.Id && e.MbNodeId == mbNodeId)
                .Select(e => ExampleModel(call, e))
                .ToList());
        }

        /// <summary>Body {ProjectId, InfoId}: the table's current content becomes a shared example of its template node.</summary>
        private object AddSpaceSelfExample(ApiCall call)
        {
            var body = call.ReadBody();
            var project = ProjectOf(call, (long?)body["ProjectId"] ?? 0);
            var infoId = (long?)body["InfoId"] ?? 0;
            var example = _store.Write(data =>
            {
                var info = data.Infos.FirstOrDefault(i => i.Id == infoId
                    && data.UnitProjects.Any(u => u.Id == i.UnitProjectId && u.ProjectId == project.Id));
                if (info == null)
                {
                    throw new ApiError(404, "表格不存在：" + infoId);
                }
                if (!_store.FileExists(info.TableCellFileId))
                {
                    throw new ApiError(404, "表格文件不存在：" + info.TableCellFileId);
                }
                var added = new SpaceSelfExampleRecord
                {
                    Id = ++data.LastId,
                    ProjectId = project.Id,
                    MbNodeId = info.MbNodeId,
                    Title = info.Title,
                    CellInfoId = _store.CopyFile(info.TableCellFileId)
                };
                data.SpaceSelfExamples.Add(added);
                return added;
            });
            return ExampleModel(call, example);
        }

        /// <summary>Body {ProjectId, Id}: the example and its file are removed.</summary>
        private object DeleteSpaceSelfExample(ApiCall call)
        {
            var body = call.ReadBody();
            var project = ProjectOf(call, (long?)body["ProjectId"] ?? 0);
            var id = (long?)body["Id"] ?? 0;
            var example = _store.Write(data =>
            {
                var found = data.SpaceSelfExamples.FirstOrDefault(e => e.Id == id && e.ProjectId == project.Id);
                if (found == null)
                {
                    throw new ApiError(404, "示例不存在：" + id);
                }
                data.SpaceSelfExamples.Remove(found);
                return found;
            });
            _store.DeleteFile(example.CellInfoId);
            return true;
        }

        private static object ExampleModel(ApiCall call, SpaceSelfExampleRecord example)
        {
            return new { example.Id, example.MbNodeId, example.Title, example.CellInfoId, CellInfoUrl = call.FileUrl(example.CellInfoId) };
        }
    }
}
