// Stand-in for the vendor's web service (not to be had here), written for this program.
// The package pages under /pages/<token>/projects/<id>/:
//   tablePackage?id=        a package: its description, planned date and tables;
//   tablePackageEdit?id=    its tables, each with 移除; the program's joinNode(id, title, isSelf) adds one. Both post
//                           here, then tell the program (window.external.NotifyPackageIsEdit / RemoveTablePackageItem);
//   packageStore?source=    official: the store's packages, 复制 hands one to the program (window.external.CopyPackages(json));
//                           enterprise / project / copy: the packages of the enterprise's or the user's other projects,
//                           复制 posts here and copies it into the project, then tells the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace ApiServer
{
    public partial class Pages
    {
        private string PackagePage(ProjectRecord project, string page, ApiCall call)
        {
            var form = call.Request.HttpMethod == "POST" ? ReadForm(call) : new Dictionary<string, string>();
            if (page == "packageStore")
            {
                return PackageStorePage(project, call, form);
            }
            var id = call.QueryLong("id");
            var html = new StringBuilder();
            var script = "";
            if (page == "tablePackageEdit" && form.ContainsKey("action"))
            {
                script = ChangePackageItems(project, id, form);
            }
            _store.Read(data =>
            {
                var package = ClientApi.PackageOf(data, project.Id, id);
                html.Append("<h1>").Append(Encode(package.Name)).Append("</h1>");
                html.Append("<p>").Append(Encode(package.Descript)).Append("</p>");
                if (package.PlannedCompletionDate != null)
                {
                    html.Append("<p>计划完成：").Append(package.PlannedCompletionDate.Value.ToString("yyyy-MM-dd")).Append("</p>");
                }
                html.Append("<ul>");
                foreach (var item in package.Items)
                {
                    html.Append("<li>").Append(Encode(MbNodeTitle(data, item)));
                    if (page == "tablePackageEdit")
                    {
                        html.Append(" <form method=\"post\" style=\"display:inline\"><input type=\"hidden\" name=\"action\" value=\"remove\">")
                            .Append("<input type=\"hidden\" name=\"mbNodeId\" value=\"").Append(item.MbNodeId).Append("\">")
                            .Append("<input type=\"hidden\" name=\"isSelf\" value=\"").Append(!item.OfficialMb).Append("\">")
                            .Append("<input type=\"submit\" value=\"移除\"></form>");
                    }
                    html.Append("</li>");
                }
                return html.Append("</ul>");
            });
            if (page == "tablePackageEdit")
            {
                html.Append("<form id=\"joinForm\" method=\"post\"><input type=\"hidden\" name=\"action\" value=\"add\">")
                    .Append("<input type=\"hidden\" name=\"mbNodeId\"><input type=\"hidden\" name=\"isSelf\"></form>")
                    .Append("<script>function joinNode(id, title, isSelf) { var f = document.getElementById('joinForm');")
                    .Append(" f.mbNodeId.value = id; f.isSelf.value = isSelf; f.submit(); }").Append(script).Append("</script>");
            }
            return Document("工序", html.ToString());
        }

        /// <summary>Adds (action=add) or removes (action=remove) the table mbNodeId (isSelf: a self-built one); the script that tells the program.</summary>
        private string ChangePackageItems(ProjectRecord project, long id, Dictionary<string, string> form)
        {
            var mbNodeId = Server.ParseId(form.ContainsKey("mbNodeId") ? form["mbNodeId"] : null);
            var officialMb = !string.Equals(form.ContainsKey("isSelf") ? form["isSelf"] : null, "true", StringComparison.OrdinalIgnoreCase);
            return (string)_store.Write(data => ClientApi.ChangePackages(data, data.Projects.First(p => p.Id == project.Id), (d, p) =>
            {
                var package = ClientApi.PackageOf(d, p.Id, id);
                package.Items.RemoveAll(i => i.MbNodeId == mbNodeId && i.OfficialMb == officialMb);
                if (form["action"] == "add")
                {
                    if (officialMb ? !d.MbNodes.Any(n => n.Id == mbNodeId) : !d.SelfMbNodes.Any(n => n.Id == mbNodeId && n.ProjectId == p.Id))
                    {
                        throw new ApiError(404, "模板不存在：" + mbNodeId);
                    }
                    package.Items.Add(new TablePackageItemRecord { OfficialMb = officialMb, MbNodeId = mbNodeId });
                    return "try { window.external.NotifyPackageIsEdit(); } catch (e) { }";
                }
                return "try { window.external.RemoveTablePackageItem(" + mbNodeId + "); window.external.NotifyPackageIsEdit(); } catch (e) { }";
            }));
        }

        private static string MbNodeTitle(StoreData data, TablePackageItemRecord item)
        {
            return item.OfficialMb
                ? data.MbNodes.FirstOrDefault(n => n.Id == item.MbNodeId)?.Title ?? "（已删除的模板）"
                : data.SelfMbNodes.FirstOrDefault(n => n.Id == item.MbNodeId)?.Title ?? "（已删除的模板）";
        }

        /// <summary>The store's (official) or other projects' top-level packages, each with 复制.</summary>
        private string PackageStorePage(ProjectRecord project, ApiCall call, Dictionary<string, string> form)
        {
            var source = call.Query["source"] ?? "official";
            var projectIds = source == "official" ? new List<long> { 0 }
                : source == "enterprise" ? call.User.EnterpriseProjectIds
                : call.User.MyProjectIds.Concat(call.User.JoinedProjectIds).Where(id => id != project.Id).ToList();
            var html = new StringBuilder("<h1>获取工序</h1>");
            if (form.ContainsKey("packageId") && source != "official")
            {
                var packageId = Server.ParseId(form["packageId"]);
                _store.Write(data =>
                {
                    var package = data.TablePackages.FirstOrDefault(p => p.Id == packageId && p.ParentId == null && projectIds.Contains(p.ProjectId))
                        ?? throw new ApiError(404, "工序不存在：" + packageId);
                    return ClientApi.ChangePackages(data, data.Projects.First(p => p.Id == project.Id),
                        (d, p) => { ClientApi.CopyPackageTree(d, p.Id, ClientApi.PackageTreeJson(d, package), null); return true; });
                });
                html.Append("<p>已复制。</p><script>try { ")
                    .Append(source == "copy" ? "window.external.CopyPackage(true);" : "window.external.NotifyPackageIsEdit();")
                    .Append(" } catch (e) { }</script>");
            }
            var trees = new List<string>();
            html.Append("<ul>");
            _store.Read(data =>
            {
                foreach (var package in data.TablePackages.Where(p => p.ParentId == null && projectIds.Contains(p.ProjectId)).OrderBy(p => p.SortNo).ThenBy(p => p.Id))
                {
                    html.Append("<li>").Append(Encode(package.Name)).Append(" ");
                    if (source == "official")
                    {
                        html.Append("<button onclick=\"window.external.CopyPackages(JSON.stringify(packages[").Append(trees.Count).Append("]))\">复制</button>");
                        trees.Add(ClientApi.PackageTreeJson(data, package).ToString(Formatting.None));
                    }
                    else
                    {
                        html.Append("<form method=\"post\" style=\"display:inline\"><input type=\"hidden\" name=\"packageId\" value=\"")
                            .Append(package.Id).Append("\"><input type=\"submit\" value=\"复制\"></form>");
                    }
                    html.Append("</li>");
                }
                return html;
            });
            html.Append("</ul><script>var packages = [").Append(string.Join(",", trees).Replace("</", "<\\/")).Append("];</script>");
            return Document("获取工序", html.ToString());
        }

        /// <summary>The posted form's fields.</summary>
        private static Dictionary<string, string> ReadForm(ApiCall call)
        {
            string body;
            using (var reader = new StreamReader(call.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            var form = new Dictionary<string, string>();
            foreach (var pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')).Where(p => p.Length == 2))
            {
                form[WebUtility.UrlDecode(pair[0])] = WebUtility.UrlDecode(pair[1]);
            }
            return form;
        }
    }
}
