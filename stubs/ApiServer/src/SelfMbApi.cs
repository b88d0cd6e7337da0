// Stand-in for the vendor's web service (not to be had here), written for this program.
// The project's self-built templates: tables (selfMb/...) and 报验单 (baoYanDan/...), folders and tables in one
// tree each, a table's content in a cell file. New content comes through a one-off upload: common/GetTempFileUploadInfo
// hands out a PUT address with its authorization, PUT /uploads/<key> takes the bytes, and the FilePath "temp/<key>"
// given to an add or update turns into a new cell file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ApiServer
{
    public partial class ClientApi
    {
        private class UploadSlot
        {
            public string Authorization;
            public int Length;
            public byte[] Content;
        }

        private readonly Dictionary<string, UploadSlot> _uploads = new Dictionary<string, UploadSlot>();

        private object GetTempFileUploadInfo(ApiCall call)
        {
            var length = (int)call.QueryLong("fileLength");
            if (length <= 0)
            {
                throw new ApiError(400, "文件长度须大于0");
            }
            var key = Guid.NewGuid().ToString("N");
            var slot = new UploadSlot { Authorization = "sign " + Guid.NewGuid().ToString("N"), Length = length };
            lock (_uploads)
            {
                _uploads[key] = slot;
            }
            return new { PutUrl = call.SiteUrl + "/uploads/" + key, slot.Authorization, FilePath = "temp/" + key };
        }

        /// <summary>PUT /uploads/key: the bytes of a slot, once, with the slot's authorization and length.</summary>
        public object PutUpload(string key, string authorization, byte[] content)
        {
            lock (_uploads)
            {
                UploadSlot slot;
                if (!_uploads.TryGetValue(key, out slot) || slot.Content != null)
                {
                    throw new ApiError(404, "上传地址无效");
                }
                if (slot.Authorization != authorization)
                {
                    throw new ApiError(403, "上传签名无效");
                }
                if (content.Length != slot.Length)
                {
                    throw new ApiError(400, "文件长度不符");
                }
                slot.Content = content;
            }
            return true;
        }

        /// <summary>A new cell file from an uploaded FilePath; null for a null path. Call inside Write.</summary>
        private long? FileFromUpload(StoreData data, string filePath)
        {
            if (filePath == null)
            {
                return null;
            }
            UploadSlot slot;
            lock (_uploads)
            {
                var key = filePath.StartsWith("temp/") ? filePath.Substring(5) : null;
                if (key == null || !_uploads.TryGetValue(key, out slot) || slot.Content == null)
                {
                    throw new ApiError(400, "文件未上传：" + filePath);
                }
                _uploads.Remove(key);
            }
            var id = ++data.LastId;
            _store.WriteFile(id, slot.Content);
            return id;
        }

        private static string TitleOf(JObject body)
        {
            var title = (string)body["Title"];
            if (string.IsNullOrWhiteSpace(title))
            {
                throw new ApiError(400, "名称不能为空");
            }
            return title;
        }

        private object GetSelfMbNodes(ApiCall call)
        {
            var project = ProjectOf(call, call.QueryLong("projectId"));
            return _store.Read(data => data.SelfMbNodes.Where(n => n.ProjectId == project.Id)
                .Select(n => new { n.Id, ParentNodeId = n.ParentId, n.Title, n.TableName, n.TableNumber, n.NodeType, n.SortNo, n.CellFileId })
                .ToList());
        }

        /// <summary>?projectId=, body {ParentNodeId, NodeType, Title, TableName, TableNumber, SortNo, CellFilePath} → {Id, CellFileId}</summary>
        private object AddSelfMbNode(ApiCall call)
        {
            var body = call.ReadBody();
            var project = ProjectOf(call, call.QueryLong("projectId"));
            var title = TitleOf(body);
            return _store.Write(data =>
            {
                var parentId = (long?)body["ParentNodeId"];
                var nodes = data.SelfMbNodes.Where(n => n.ProjectId == project.Id).ToList();
                Find(nodes, parentId, true);
                var node = new SelfMbNodeRecord
                {
                    Id = ++data.LastId, ProjectId = project.Id, ParentId = parentId, Title = title,
                    TableName = (string)body["TableName"], TableNumber = (string)body["TableNumber"],
                    NodeType = (int?)body["NodeType"] ?? 0, SortNo = (int?)body["SortNo"] ?? 0,
                    CellFileId = FileFromUpload(data, (string)body["CellFilePath"])
                };
                data.SelfMbNodes.Add(node);
                return new { node.Id, node.CellFileId };
            });
        }

        /// <summary>?projectId=, body {Id, NodeType, Title, TableName, TableNumber}</summary>
        private object UpdateSelfMbNodeInfo(ApiCall call)
        {
            var body = call.ReadBody();
            var title = TitleOf(body);
            return ChangeSelfMb(call, body, (data, nodes, node) =>
            {
                node.Title = title;
                node.NodeType = (int?)body["NodeType"] ?? node.NodeType;
                node.TableName = (string)body["TableName"];
                node.TableNumber = (string)body["TableNumber"];
                return true;
            });
        }

        /// <summary>?projectId=, body {Id, CellFilePath} → {CellFileId}: the table takes a new file, the old one goes.</summary>
        private object UpdateSelfMbNodeCell(ApiCall call)
        {
            var body = call.ReadBody();
            return ChangeSelfMb(call, body, (data, nodes, node) =>
            {
                var old = node.CellFileId;
                node.CellFileId = FileFromUpload(data, (string)body["CellFilePath"] ?? "");
                if (old.HasValue)
                {
                    _store.DeleteFile(old.Value);
                }
                return new { CellFileId = node.CellFileId.Value };
            });
        }

        /// <summary>?projectId=, body {Id}: the node, its descendants and their files.</summary>
        private object DeleteSelfMbNode(ApiCall call)
        {
            return ChangeSelfMb(call, call.ReadBody(), (data, nodes, node) =>
            {
                foreach (var gone in WithDescendants(nodes, node))
                {
                    data.SelfMbNodes.Remove(gone);
                    if (gone.CellFileId.HasValue)
                    {
                        _store.DeleteFile(gone.CellFileId.Value);
                    }
                }
                return true;
            });
        }

        /// <summary>?projectId=, body {IdAndSortNos: {id: sortNo}}</summary>
        private object UpdateSelfMbNodeSort(ApiCall call)
        {
            var body = call.ReadBody();
            var project = ProjectOf(call, call.QueryLong("projectId"));
            var sortNos = body["IdAndSortNos"]?.ToObject<Dictionary<long, int>>() ?? new Dictionary<long, int>();
            return _store.Write(data =>
            {
                var nodes = data.SelfMbNodes.Where(n => n.ProjectId == project.Id).ToList();
                foreach (var pair in sortNos)
                {
                    Find(nodes, pair.Key, false).SortNo = pair.Value;
                }
                return true;
            });
        }

        /// <summary>?projectId=, body {Id}: the node goes last under its grandparent (up) or under the sibling before it (down).</summary>
        private object RegradeSelfMbNode(ApiCall call, bool up)
        {
            return ChangeSelfMb(call, call.ReadBody(), (data, nodes, node) => Regrade(nodes, node, up));
        }

        private object ChangeSelfMb(ApiCall call, JObject body, Func<StoreData, List<SelfMbNodeRecord>, SelfMbNodeRecord, object> change)
        {
            var project = ProjectOf(call, call.QueryLong("projectId"));
            return _store.Write(data =>
            {
                var nodes = data.SelfMbNodes.Where(n => n.ProjectId == project.Id).ToList();
                return change(data, nodes, Find(nodes, (long?)body["Id"], false));
            });
        }

        private object GetBaoYanDanList(ApiCall call)
        {
            var project = ProjectOf(call, call.QueryLong("projectId"));
            return _store.Read(data => data.BaoYanDans.Where(n => n.ProjectId == project.Id)
                .Select(n => new { n.Id, n.ParentId, n.Type, n.Title, n.SortNo, n.CellCloudFileId })
                .ToList());
        }

        /// <summary>?projectId=, body {Type, Title, ParentId, SortNo, CellFilePath} → {Id, CellFileId}</summary>
        private object AddBaoYanDan(ApiCall call)
        {
            var body = call.ReadBody();
            var project = ProjectOf(call, call.QueryLong("projectId"));
            var title = TitleOf(body);
            return _store.Write(data =>
            {
                var parentId = (long?)body["ParentId"];
                Find(data.BaoYanDans.Where(n => n.ProjectId == project.Id).ToList(), parentId, true);
                var node = new BaoYanDanRecord
                {
                    Id = ++data.LastId, ProjectId = project.Id, ParentId = parentId, Title = title,
                    Type = (int?)body["Type"] ?? 0, SortNo = (int?)body["SortNo"] ?? 0,
                    CellCloudFileId = FileFromUpload(data, (string)body["CellFilePath"])
                };
                data.BaoYanDans.Add(node);
                return new { node.Id, CellFileId = node.CellCloudFileId };
            });
        }

        /// <summary>?projectId=, body {Id, Title}</summary>
        private object UpdateBaoYanDanInfo(ApiCall call)
        {
            var body = call.ReadBody();
            var title = TitleOf(body);
            return ChangeBaoYanDan(call, body, (data, nodes, node) =>
            {
                node.Title = title;
                return true;
            });
        }

        /// <summary>?projectId=, body {Id, CellFilePath} → {CellFileId}</summary>
        private object UpdateBaoYanDanCell(ApiCall call)
        {
            var body = call.ReadBody();
            return ChangeBaoYanDan(call, body, (data, nodes, node) =>
            {
                var old = node.CellCloudFileId;
                node.CellCloudFileId = FileFromUpload(data, (string)body["CellFilePath"] ?? "");
                if (old.HasValue)
                {
                    _store.DeleteFile(old.Value);
                }
                return new { CellFileId = node.CellCloudFileId.Value };
            });
        }

        private object DeleteBaoYanDan(ApiCall call)
        {
            return ChangeBaoYanDan(call, call.ReadBody(), (data, nodes, node) =>
            {
                foreach (var gone in WithDescendants(nodes, node))
                {
                    data.BaoYanDans.Remove(gone);
                    if (gone.CellCloudFileId.HasValue)
                    {
                        _store.DeleteFile(gone.CellCloudFileId.Value);
                    }
                }
                return true;
            });
        }

        /// <summary>?projectId=, body {Id}: swaps the node with the sibling before (up) or after it.</summary>
        private object MoveBaoYanDan(ApiCall call, bool up)
        {
            return ChangeBaoYanDan(call, call.ReadBody(), (data, nodes, node) =>
            {
                var siblings = Children(nodes, node.ParentId);
                var index = siblings.IndexOf(node) + (up ? -1 : 1);
                if (index >= 0 && index < siblings.Count)
                {
                    siblings.Remove(node);
                    siblings.Insert(index, node);
                    for (var i = 0; i < siblings.Count; i++)
                    {
                        siblings[i].SortNo = i + 1;
                    }
                }
                return true;
            });
        }

        private object RegradeBaoYanDan(ApiCall call, bool up)
        {
            return ChangeBaoYanDan(call, call.ReadBody(), (data, nodes, node) => Regrade(nodes, node, up));
        }

        private object ChangeBaoYanDan(ApiCall call, JObject body, Func<StoreData, List<BaoYanDanRecord>, BaoYanDanRecord, object> change)
        {
            var project = ProjectOf(call, call.QueryLong("projectId"));
            return _store.Write(data =>
            {
                var nodes = data.BaoYanDans.Where(n => n.ProjectId == project.Id).ToList();
                return change(data, nodes, Find(nodes, (long?)body["Id"], false));
            });
        }

        /// <summary>The node of the id; a null id is the root (allowed only as a parent).</summary>
        private static T Find<T>(List<T> nodes, long? id, bool asParent) where T : class, ITreeRecord
        {
            if (id == null && asParent)
            {
                return null;
            }
            var node = nodes.FirstOrDefault(n => n.Id == id);
            if (node == null)
            {
                throw new ApiError(404, "节点不存在：" + id);
            }
            return node;
        }

        private static List<T> Children<T>(List<T> nodes, long? parentId) where T : ITreeRecord
        {
            return nodes.Where(n => n.ParentId == parentId).OrderBy(n => n.SortNo).ThenBy(n => n.Id).ToList();
        }

        private static List<T> WithDescendants<T>(List<T> nodes, T node) where T : ITreeRecord
        {
            var result = new List<T> { node };
            for (var i = 0; i < result.Count; i++)
            {
                result.AddRange(nodes.Where(n => n.ParentId == result[i].Id));
            }
            return result;
        }

        private static object Regrade<T>(List<T> nodes, T node, bool up) where T : class, ITreeRecord
        {
            long? newParentId;
            if (up)
            {
                var parent = Find(nodes, node.ParentId ?? 0, false);
                newParentId = parent.ParentId;
            }
            else
            {
                var siblings = Children(nodes, node.ParentId);
                var index = siblings.IndexOf(node);
                if (index < 1)
                {
                    throw new ApiError(400, "前面没有同级节点");
                }
                newParentId = siblings[index - 1].Id;
            }
            var last = Children(nodes, newParentId).LastOrDefault();
            node.ParentId = newParentId;
            node.SortNo = last == null ? 1 : last.SortNo + 1;
            return true;
        }
    
        /// <summary>?fileId=&amp;projectId=: a cell file of a self-built template of that project.</summary>
        private long OtherProjectFile(ApiCall call)
        {
            var project = ProjectOf(call, call.QueryLong("projectId"));
            var fileId = call.QueryLong("fileId");
            var known = _store.Read(data => data.SelfMbNodes.Any(n => n.ProjectId == project.Id && n.CellFileId == fileId)
                || data.BaoYanDans.Any(n => n.ProjectId == project.Id && n.CellCloudFileId == fileId));
            if (!known)
            {
                throw new ApiError(404, "文件不存在：" + fileId);
            }
            return fileId;
        }

        /// <summary>
        /// ?projectId= (the target), body {FromProjectId, Nodes: [{Id, ParentNodeId, NodeType, Title, TableName, TableNumber,
        /// SortNo, CellFileId}]}, parents before children: each node of the other project is copied with its file; a
        /// ParentNodeId naming a copied node points at its copy, any other names a folder of the target (null: the top).
        /// → the number copied.
        /// </summary>
        private object CopySelfMbNodes(ApiCall call)
        {
            var body = call.ReadBody();
            var target = ProjectOf(call, call.QueryLong("projectId"));
            var from = ProjectOf(call, (long?)body["FromProjectId"] ?? 0);
            var nodes = ListOf<JObject>(body, "Nodes");
            return _store.Write(data =>
            {
                var copies = new Dictionary<long, long>();
                foreach (var node in nodes)
                {
                    var source = data.SelfMbNodes.FirstOrDefault(n => n.ProjectId == from.Id && n.Id == (long?)node["Id"]);
                    if (source == null)
                    {
                        throw new ApiError(404, "模板不存在：" + node["Id"]);
                    }
                    var parentId = (long?)node["ParentNodeId"];
                    long copiedParent;
                    if (parentId.HasValue && copies.TryGetValue(parentId.Value, out copiedParent))
                    {
                        parentId = copiedParent;
                    }
                    else
                    {
                        Find(data.SelfMbNodes.Where(n => n.ProjectId == target.Id).ToList(), parentId, true);
                    }
                    var copy = new SelfMbNodeRecord
                    {
                        Id = ++data.LastId, ProjectId = target.Id, ParentId = parentId, Title = source.Title, TableName = source.TableName,
                        TableNumber = source.TableNumber, NodeType = source.NodeType, SortNo = source.SortNo,
                        CellFileId = source.CellFileId.HasValue ? _store.CopyFile(source.CellFileId.Value) : (long?)null
                    };
                    data.SelfMbNodes.Add(copy);
                    copies[source.Id] = copy.Id;
                }
                return copies.Count;
            });
        }

        /// <summary>
        /// ?projectId= (the target), body {FromProjectId, Nodes: [{CellCloudFileId, Type, ParentId, SortNo, Title}]}: a new
        /// 报验单 under ParentId (a folder of the target) for each, with a copy of the other project's file. → the number copied.
        /// </summary>
        private object CopyBaoYanDans(ApiCall call)
        {
            var body = call.ReadBody();
            var target = ProjectOf(call, call.QueryLong("projectId"));
            var from = ProjectOf(call, (long?)body["FromProjectId"] ?? 0);
            var nodes = ListOf<JObject>(body, "Nodes");
            return _store.Write(data =>
            {
                foreach (var node in nodes)
                {
                    var fileId = (long?)node["CellCloudFileId"];
                    if (fileId.HasValue && !data.BaoYanDans.Any(n => n.ProjectId == from.Id && n.CellCloudFileId == fileId))
                    {
                        throw new ApiError(404, "文件不存在：" + fileId);
                    }
                    var parentId = (long?)node["ParentId"];
                    Find(data.BaoYanDans.Where(n => n.ProjectId == target.Id).ToList(), parentId, true);
                    data.BaoYanDans.Add(new BaoYanDanRecord
                    {
                        Id = ++data.LastId, ProjectId = target.Id, ParentId = parentId, Title = TitleOf(node),
                        Type = (int?)node["Type"] ?? 1, SortNo = (int?)node["SortNo"] ?? 0,
                        CellCloudFileId = fileId.HasValue ? _store.CopyFile(fileId.Value) : (long?)null
                    });
                }
                return nodes.Count;
            });
        }
    }
}
