// Stand-in for the vendor's web service (not to be had here), written for this program.
// The unit project's WBS tree: folders and table nodes, kept in the store with a version that every change raises.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ApiServer
{
    public partial class ClientApi
    {
        private object GetUnitProject(ApiCall call)
        {
            var unitProject = UnitProjectOf(call, call.QueryLong("unitProjectId"));
            return new { unitProject.Id, unitProject.ProjectId, unitProject.Name };
        }

        private object GetWbsVersion(ApiCall call)
        {
            return new { Version = UnitProjectOf(call, call.QueryLong("unitProjectId")).WbsVersion };
        }

        /// <summary>Every node of the tree, parents before children, siblings by SortNo.</summary>
        private object GetWbsNodes(ApiCall call)
        {
            var unitProject = UnitProjectOf(call, call.QueryLong("unitProjectId"));
            return _store.Read(data =>
            {
                var nodes = data.WbsNodes.Where(n => n.UnitProjectId == unitProject.Id).ToList();
                var ordered = new List<object>();
                AddInOrder(nodes, null, ordered);
                return new { Version = unitProject.WbsVersion, List = ordered };
            });
        }

        private static void AddInOrder(List<WbsNodeRecord> nodes, long? parentId, List<object> ordered)
        {
            foreach (var node in nodes.Where(n => n.ParentId == parentId).OrderBy(n => n.SortNo).ThenBy(n => n.Id))
            {
                ordered.Add(WbsNodeModel(node));
                AddInOrder(nodes, node.Id, ordered);
            }
        }

        private static object WbsNodeModel(WbsNodeRecord node)
        {
            return new { node.Id, node.Name, node.InfoId, node.SortNo, node.IsFolder, node.ParentId };
        }

        /// <summary>Body {UnitProjectId, ParentId, Names}: one folder for each name, after the parent's children.</summary>
        private object AddFolderNodes(ApiCall call)
        {
            var body = call.ReadBody();
            var names = ListOf<string>(body, "Names");
            if (names.Any(string.IsNullOrWhiteSpace))
            {
                throw new ApiError(400, "目录名称不能为空");
            }
            return ChangeWbs(call, body, (data, unitProject) =>
            {
                var parentId = FolderOf(data, unitProject, (long?)body["ParentId"]);
                return names.Select(name => WbsNodeModel(AddWbsNode(data, unitProject, parentId, name, null))).ToList();
            });
        }

        /// <summary>Body {UnitProjectId, ParentId, InfoIds}: one table node for each table of the unit project.</summary>
        private object AddInfoNodes(ApiCall call)
        {
            var body = call.ReadBody();
            var infoIds = ListOf<long>(body, "InfoIds");
            return ChangeWbs(call, body, (data, unitProject) =>
            {
                var parentId = FolderOf(data, unitProject, (long?)body["ParentId"]);
                var infos = infoIds.Select(id => data.Infos.FirstOrDefault(i => i.Id == id && i.UnitProjectId == unitProject.Id)
                    ?? throw new ApiError(404, "表格不存在：" + id)).ToList();
                return infos.Select(info => WbsNodeModel(AddWbsNode(data, unitProject, parentId, info.Title, info.Id))).ToList();
            });
        }

        /// <summary>Body {UnitProjectId, Id, Name}.</summary>
        private object UpdateWbsNodeName(ApiCall call)
        {
            var body = call.ReadBody();
            var name = (string)body["Name"];
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ApiError(400, "名称不能为空");
            }
            return ChangeWbs(call, body, (data, unitProject) =>
            {
                NodeOf(data, unitProject, (long?)body["Id"] ?? 0).Name = name;
                return true;
            });
        }

        /// <summary>Body {UnitProjectId, IdAndSortNos: {id: sortNo}}.</summary>
        private object UpdateWbsSortNos(ApiCall call)
        {
            var body = call.ReadBody();
            var sortNos = (body["IdAndSortNos"] as JObject)?.ToObject<Dictionary<long, int>>() ?? new Dictionary<long, int>();
            return ChangeWbs(call, body, (data, unitProject) =>
            {
                var nodes = sortNos.Keys.Select(id => NodeOf(data, unitProject, id)).ToList();
                nodes.ForEach(n => n.SortNo = sortNos[n.Id]);
                return true;
            });
        }

        /// <summary>Body {UnitProjectId, Ids, ParentId}: the nodes go after the last child of the folder ParentId (null: the top).</summary>
        private object UpdateWbsNodesGrade(ApiCall call)
        {
            var body = call.ReadBody();
            var ids = ListOf<long>(body, "Ids");
            return ChangeWbs(call, body, (data, unitProject) =>
            {
                var parentId = FolderOf(data, unitProject, (long?)body["ParentId"]);
                var nodes = ids.Select(id => NodeOf(data, unitProject, id)).ToList();
                for (var ancestor = parentId; ancestor != null; ancestor = NodeOf(data, unitProject, ancestor.Value).ParentId)
                {
                    if (ids.Contains(ancestor.Value))
                    {
                        throw new ApiError(400, "节点不能移到自己下面：" + ancestor);
                    }
                }
                foreach (var node in nodes)
                {
                    node.SortNo = NextSortNo(data, unitProject, parentId);
                    node.ParentId = parentId;
                }
                return true;
            });
        }

        /// <summary>Body {UnitProjectId, Ids}: the nodes and their descendants go; the tables stay.</summary>
        private object DeleteWbsNodes(ApiCall call)
        {
            var body = call.ReadBody();
            var ids = ListOf<long>(body, "Ids");
            return ChangeWbs(call, body, (data, unitProject) =>
            {
                var gone = new HashSet<long>(ids.Select(id => NodeOf(data, unitProject, id).Id));
                int count;
                do
                {
                    count = gone.Count;
                    foreach (var child in data.WbsNodes.Where(n => n.ParentId.HasValue && gone.Contains(n.ParentId.Value)).ToList())
                    {
                        gone.Add(child.Id);
                    }
                } while (gone.Count != count);
                data.WbsNodes.RemoveAll(n => gone.Contains(n.Id));
                return true;
            });
        }

        /// <summary>A change of the body's unit project's tree; the version goes up when it succeeds.</summary>
        private object ChangeWbs(ApiCall call, JObject body, Func<StoreData, UnitProjectRecord, object> change)
        {
            var unitProjectId = UnitProjectOf(call, (long?)body["UnitProjectId"] ?? 0).Id;
            return _store.Write(data =>
            {
                var unitProject = data.UnitProjects.First(u => u.Id == unitProjectId);
                var result = change(data, unitProject);
                unitProject.WbsVersion++;
                return result;
            });
        }

        private static WbsNodeRecord AddWbsNode(StoreData data, UnitProjectRecord unitProject, long? parentId, string name, long? infoId)
        {
            var node = new WbsNodeRecord
            {
                Id = ++data.LastId,
                UnitProjectId = unitProject.Id,
                Name = name,
                InfoId = infoId,
                IsFolder = infoId == null,
                ParentId = parentId,
                SortNo = NextSortNo(data, unitProject, parentId)
            };
            data.WbsNodes.Add(node);
            return node;
        }

        private static int NextSortNo(StoreData data, UnitProjectRecord unitProject, long? parentId)
        {
            return data.WbsNodes.Where(n => n.UnitProjectId == unitProject.Id && n.ParentId == parentId)
                .Select(n => n.SortNo).DefaultIfEmpty(0).Max() + 1;
        }

        private static WbsNodeRecord NodeOf(StoreData data, UnitProjectRecord unitProject, long id)
        {
            return data.WbsNodes.FirstOrDefault(n => n.Id == id && n.UnitProjectId == unitProject.Id)
                ?? throw new ApiError(404, "WBS节点不存在：" + id);
        }

        /// <summary>The parent of new or moved nodes: null (the top) or a folder of the tree.</summary>
        private static long? FolderOf(StoreData data, UnitProjectRecord unitProject, long? id)
        {
            if (id != null && !NodeOf(data, unitProject, id.Value).IsFolder)
            {
                throw new ApiError(400, "只能放在目录下：" + id);
            }
            return id;
        }

        private static List<T> ListOf<T>(JObject body, string name)
        {
            var list = body[name]?.ToObject<List<T>>();
            if (list == null || list.Count == 0)
            {
                throw new ApiError(400, "缺少参数 " + name);
            }
            return list;
        }
    }
}
