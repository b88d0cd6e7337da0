// Stand-in for the vendor's web service (not to be had here), written for this program.
// The projects' work-process packages (工序): a tree by ParentId, each package with its template tables.
// Every change raises the project's package version, so the program's cache of the packages is read anew.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ApiServer
{
    public partial class ClientApi
    {
        private void AddPackageRoutes()
        {
            _routes.Add("GET tablePackage/GetVersion", call => new { Version = ProjectOf(call, call.QueryLong("projectId")).TablePackageVersion });
            _routes.Add("GET tablePackage/GetAll", GetAllTablePackages);
            _routes.Add("POST tablePackage/BatchAdd", BatchAddTablePackages);
            _routes.Add("POST tablePackage/Add", AddTablePackage);
            _routes.Add("POST tablePackage/Delete", DeleteTablePackage);
            _routes.Add("POST tablePackage/UpdateName", UpdateTablePackageName);
            _routes.Add("POST tablePackage/TurnRootHidden", TurnRootHidden);
            _routes.Add("POST tablePackage/Up", call => MoveTablePackage(call, -1));
            _routes.Add("POST tablePackage/Down", call => MoveTablePackage(call, 1));
            _routes.Add("POST tablePackage/UpGrade", UpGradeTablePackage);
            _routes.Add("POST tablePackage/DownGrade", DownGradeTablePackage);
            _routes.Add("POST tablePackage/SetPlannedCompletionDate", SetPlannedCompletionDate);
            _routes.Add("GET page/GetTablePackageDetailsPageUrl", call => PackagePageUrl(call, "tablePackage"));
            _routes.Add("GET page/GetTablePackageEditPageUrl", call => PackagePageUrl(call, "tablePackageEdit"));
            _routes.Add("GET page/GetPackageStorePageUrl", call => new
            {
                Url = call.PageUrl(ProjectOf(call, call.QueryLong("projectId")).Id, "packageStore") + "?source=" + Uri.EscapeDataString(call.Query["source"] ?? "official")
            });
        }

        private object PackagePageUrl(ApiCall call, string page)
        {
            var project = ProjectOf(call, call.QueryLong("projectId"));
            var id = call.QueryLong("tablePackageId");
            _store.Read(data => PackageOf(data, project.Id, id));
            return new { Url = call.PageUrl(project.Id, page) + "?id=" + id };
        }

        /// <summary>Every package of the project, parents before children, siblings by SortNo.</summary>
        private object GetAllTablePackages(ApiCall call)
        {
            var project = ProjectOf(call, call.QueryLong("projectId"));
            return _store.Read(data =>
            {
                var ordered = new List<TablePackageRecord>();
                AddPackagesInOrder(data.TablePackages.Where(p => p.ProjectId == project.Id).ToList(), null, ordered);
                return ordered.Select(p => new { p.Id, p.DBTablePackageId, p.Name, p.Descript, p.ParentId, p.SortNo, p.IsHidden, p.Items, p.PlannedCompletionDate }).ToList();
            });
        }

        internal static void AddPackagesInOrder(List<TablePackageRecord> packages, long? parentId, List<TablePackageRecord> ordered)
        {
            foreach (var package in SiblingsOf(packages, parentId))
            {
                ordered.Add(package);
                AddPackagesInOrder(packages, package.Id, ordered);
            }
        }

        private static List<TablePackageRecord> SiblingsOf(IEnumerable<TablePackageRecord> packages, long? parentId)
        {
            return packages.Where(p => p.ParentId == parentId).OrderBy(p => p.SortNo).ThenBy(p => p.Id).ToList();
        }

        /// <summary>Body {ProjectId, Packages: [{Id, Name, Descript, Items, Children}]}: each tree goes to the end of the top level.</summary>
        private object BatchAddTablePackages(ApiCall call)
        {
            var body = call.ReadBody();
            var packages = body["Packages"] as JArray;
            if (packages == null || packages.Count == 0)
            {
                throw new ApiError(400, "缺少参数 Packages");
            }
            return ChangePackages(call, body, (data, project) =>
            {
                foreach (JObject package in packages)
                {
                    CopyPackageTree(data, project.Id, package, null);
                }
                return true;
            });
        }

        /// <summary>Adds a package tree in the form a store page sends, after the parent's last child.</summary>
        internal static void CopyPackageTree(StoreData data, long projectId, JObject package, long? parentId)
        {
            var name = (string)package["Name"];
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ApiError(400, "工序名称不能为空");
            }
            var record = NewPackage(data, projectId, parentId, name, (string)package["Descript"],
                package["Items"]?.ToObject<List<TablePackageItemRecord>>(), NextPackageSortNo(data, projectId, parentId));
            record.DBTablePackageId = (long?)package["Id"];
            foreach (JObject child in (package["Children"] as JArray) ?? new JArray())
            {
                CopyPackageTree(data, projectId, child, record.Id);
            }
        }

        /// <summary>A package tree of the store in the form its pages send it.</summary>
        internal static JObject PackageTreeJson(StoreData data, TablePackageRecord package)
        {
            return new JObject
            {
                ["Id"] = package.Id,
                ["Name"] = package.Name,
                ["Descript"] = package.Descript,
                ["Items"] = JArray.FromObject(package.Items ?? new List<TablePackageItemRecord>()),
                ["Children"] = new JArray(SiblingsOf(data.TablePackages.Where(p => p.ProjectId == package.ProjectId), package.Id)
                    .Select(child => PackageTreeJson(data, child)))
            };
        }

        /// <summary>Body {ProjectId, TBTablePackageId, Name, SortNo, ParentId, Descript, Items} → {Id}.</summary>
        private object AddTablePackage(ApiCall call)
        {
            var body = call.ReadBody();
            var name = (string)body["Name"];
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ApiError(400, "工序名称不能为空");
            }
            return ChangePackages(call, body, (data, project) =>
            {
                var parentId = (long?)body["ParentId"];
                if (parentId != null)
                {
                    PackageOf(data, project.Id, parentId.Value);
                }
                var record = NewPackage(data, project.Id, parentId, name, (string)body["Descript"],
                    body["Items"]?.ToObject<List<TablePackageItemRecord>>(), (int?)body["SortNo"] ?? NextPackageSortNo(data, project.Id, parentId));
                record.DBTablePackageId = (long?)body["TBTablePackageId"];
                return new { record.Id };
            });
        }

        private static TablePackageRecord NewPackage(StoreData data, long projectId, long? parentId, string name, string descript, List<TablePackageItemRecord> items, int sortNo)
        {
            var record = new TablePackageRecord
            {
                Id = ++data.LastId,
                ProjectId = projectId,
                ParentId = parentId,
                Name = name,
                Descript = descript,
                Items = items ?? new List<TablePackageItemRecord>(),
                SortNo = sortNo
            };
            data.TablePackages.Add(record);
            return record;
        }

        private static int NextPackageSortNo(StoreData data, long projectId, long? parentId)
        {
            return data.TablePackages.Where(p => p.ProjectId == projectId && p.ParentId == parentId)
                .Select(p => p.SortNo).DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>Body {ProjectId, Id, UserId}: the package and its sub-packages go.</summary>
        private object DeleteTablePackage(ApiCall call)
        {
            var body = call.ReadBody();
            return ChangePackages(call, body, (data, project) =>
            {
                var gone = new List<long> { PackageOf(data, project.Id, (long?)body["Id"] ?? 0).Id };
                for (var i = 0; i < gone.Count; i++)
                {
                    gone.AddRange(data.TablePackages.Where(p => p.ParentId == gone[i]).Select(p => p.Id));
                }
                data.TablePackages.RemoveAll(p => gone.Contains(p.Id));
                return true;
            });
        }

        /// <summary>Body {ProjectId, Id, Name}.</summary>
        private object UpdateTablePackageName(ApiCall call)
        {
            var body = call.ReadBody();
            var name = (string)body["Name"];
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ApiError(400, "工序名称不能为空");
            }
            return ChangePackages(call, body, (data, project) => PackageOf(data, project.Id, (long?)body["Id"] ?? 0).Name = name);
        }

        /// <summary>Body {ProjectId, Id}: publishes or hides a top-level package.</summary>
        private object TurnRootHidden(ApiCall call)
        {
            var body = call.ReadBody();
            return ChangePackages(call, body, (data, project) =>
            {
                var package = PackageOf(data, project.Id, (long?)body["Id"] ?? 0);
                if (package.ParentId != null)
                {
                    throw new ApiError(400, "只能公开或隐藏顶层工序");
                }
                package.IsHidden = !package.IsHidden;
                return true;
            });
        }

        /// <summary>Body {ProjectId, Id}: the package changes places with its previous (-1) or next (1) sibling.</summary>
        private object MoveTablePackage(ApiCall call, int step)
        {
            var body = call.ReadBody();
            return ChangePackages(call, body, (data, project) =>
            {
                var package = PackageOf(data, project.Id, (long?)body["Id"] ?? 0);
                var siblings = SiblingsOf(data.TablePackages.Where(p => p.ProjectId == project.Id), package.ParentId);
                var index = siblings.IndexOf(package);
                if (index + step < 0 || index + step >= siblings.Count)
                {
                    throw new ApiError(400, step < 0 ? "已移动至顶端" : "已移动至底端");
                }
                siblings.RemoveAt(index);
                siblings.Insert(index + step, package);
                for (var i = 0; i < siblings.Count; i++)
                {
                    siblings[i].SortNo = i + 1;
                }
                return true;
            });
        }

        /// <summary>Body {ProjectId, Id}: the package becomes the last child of its grandparent.</summary>
        private object UpGradeTablePackage(ApiCall call)
        {
            var body = call.ReadBody();
            return ChangePackages(call, body, (data, project) =>
            {
                var package = PackageOf(data, project.Id, (long?)body["Id"] ?? 0);
                if (package.ParentId == null)
                {
                    throw new ApiError(400, "已是顶层工序");
                }
                var parent = PackageOf(data, project.Id, package.ParentId.Value);
                package.SortNo = NextPackageSortNo(data, project.Id, parent.ParentId);
                package.ParentId = parent.ParentId;
                return true;
            });
        }

        /// <summary>Body {ProjectId, Id}: the package becomes the last child of its previous sibling.</summary>
        private object DownGradeTablePackage(ApiCall call)
        {
            var body = call.ReadBody();
            return ChangePackages(call, body, (data, project) =>
            {
                var package = PackageOf(data, project.Id, (long?)body["Id"] ?? 0);
                var siblings = SiblingsOf(data.TablePackages.Where(p => p.ProjectId == project.Id), package.ParentId);
                var index = siblings.IndexOf(package);
                if (index == 0)
                {
                    throw new ApiError(400, "没有上一个同级工序");
                }
                package.SortNo = NextPackageSortNo(data, project.Id, siblings[index - 1].Id);
                package.ParentId = siblings[index - 1].Id;
                return true;
            });
        }

        /// <summary>Body {ProjectId, Ids, PlannedCompletionDate (null clears it)}.</summary>
        private object SetPlannedCompletionDate(ApiCall call)
        {
            var body = call.ReadBody();
            var ids = ListOf<long>(body, "Ids");
            var date = (DateTime?)body["PlannedCompletionDate"];
            return ChangePackages(call, body, (data, project) =>
            {
                ids.Select(id => PackageOf(data, project.Id, id)).ToList().ForEach(p => p.PlannedCompletionDate = date);
                return true;
            });
        }

        /// <summary>A change of the body's project's packages; the version goes up when it succeeds.</summary>
        private object ChangePackages(ApiCall call, JObject body, Func<StoreData, ProjectRecord, object> change)
        {
            var projectId = ProjectOf(call, (long?)body["ProjectId"] ?? 0).Id;
            return _store.Write(data => ChangePackages(data, data.Projects.First(p => p.Id == projectId), change));
        }

        internal static object ChangePackages(StoreData data, ProjectRecord project, Func<StoreData, ProjectRecord, object> change)
        {
            var result = change(data, project);
            project.TablePackageVersion++;
            return result;
        }

        internal static TablePackageRecord PackageOf(StoreData data, long projectId, long id)
        {
            return data.TablePackages.FirstOrDefault(p => p.Id == id && p.ProjectId == projectId)
                ?? throw new ApiError(404, "工序不存在：" + id);
        }
    }
}
