// Stand-in for the vendor's web service (not to be had here), written for this program.
// The pages the program shows in its browser, plain and small, under /pages/<token>/projects/<id>/:
//   center[?mode=enterprise|personal]   the project's home page: its unit projects and how many tables each has;
//   mbSelect                            choose the project's official template libraries (a form posted back here),
//                                       after which the page asks the program to reload them (window.external.ReloadMbs());
//   projects4Enterprise                 the user's enterprise projects, one chosen through window.external.SelectProject(json).
//   tablePackage?id=, tablePackageEdit?id=, packageStore?source=   the package pages (PackagePages.cs).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace ApiServer
{
    public partial class Pages
    {
        private readonly Store _store;

        public Pages(Store store)
        {
            _store = store;
        }

        /// <summary>The page's HTML; path is what follows the token, e.g. "projects/1/center".</summary>
        public string Handle(string path, ApiCall call)
        {
            var parts = path.Split('/');
            if (parts.Length != 3 || parts[0] != "projects")
            {
                throw new ApiError(404, "没有这个页面：" + path);
            }
            var projectId = Server.ParseId(parts[1]);
            var project = _store.Read(data => data.Projects.FirstOrDefault(p => p.Id == projectId));
            if (project == null)
            {
                throw new ApiError(404, "项目不存在：" + projectId);
            }
            switch (parts[2])
            {
                case "center":
                    return CenterPage(project, call.Query["mode"]);
                case "mbSelect":
                    if (call.Request.HttpMethod == "POST")
                    {
                        SaveMbSelection(project, call);
                        return MbSelectPage(project, true);
                    }
                    return MbSelectPage(project, false);
                case "projects4Enterprise":
                    return EnterpriseProjectsPage(call.User);
                case "tablePackage":
                case "tablePackageEdit":
                case "packageStore":
                    return PackagePage(project, parts[2], call);
                default:
                    throw new ApiError(404, "没有这个页面：" + path);
            }
        }

        private string CenterPage(ProjectRecord project, string mode)
        {
            var html = new StringBuilder();
            html.Append("<h1>").Append(Encode(project.Name)).Append("</h1>");
            html.Append("<p>").Append(mode == "enterprise" ? "企业版" : "个人版").Append("</p><ul>");
            _store.Read(data =>
            {
                foreach (var unitProject in data.UnitProjects.Where(u => u.ProjectId == project.Id))
                {
                    var count = data.Infos.Count(i => i.UnitProjectId == unitProject.Id);
                    html.Append("<li>").Append(Encode(unitProject.Name)).Append("：").Append(count).Append(" 张表格</li>");
                }
                return html;
            });
            html.Append("</ul>");
            return Document("项目首页", html.ToString());
        }

        /// <summary>The enterprise's projects; choosing one hands it to the program (window.external.SelectProject(json)).</summary>
        private string EnterpriseProjectsPage(UserRecord user)
        {
            var html = new StringBuilder("<h1>选择项目</h1><ul>");
            _store.Read(data =>
            {
                foreach (var project in data.Projects.Where(p => user.EnterpriseProjectIds.Contains(p.Id)))
                {
                    var json = Newtonsoft.Json.JsonConvert.SerializeObject(new { project.Id, project.Name });
                    html.Append("<li><a href=\"#\" onclick=\"window.external.SelectProject(").Append(Encode(Newtonsoft.Json.JsonConvert.SerializeObject(json)))
                        .Append(");return false;\">").Append(Encode(project.Name)).Append("</a></li>");
                }
                return html;
            });
            return Document("选择项目", html.Append("</ul>").ToString());
        }

        private string MbSelectPage(ProjectRecord project, bool saved)
        {
            var html = new StringBuilder();
            html.Append("<h1>选择模板</h1><form method=\"post\">");
            _store.Read(data =>
            {
                foreach (var mb in data.Mbs.OrderBy(m => m.SortNo))
                {
                    html.Append("<p><label><input type=\"checkbox\" name=\"mbId\" value=\"").Append(mb.Id).Append("\"")
                        .Append(project.MbIds.Contains(mb.Id) ? " checked" : "").Append("> ")
                        .Append(Encode(mb.Name)).Append("</label></p>");
                }
                return html;
            });
            html.Append("<p><input type=\"submit\" value=\"保存\"></p></form>");
            if (saved)
            {
                html.Append("<p>已保存。</p><script>try { window.external.ReloadMbs(); } catch (e) { }</script>");
            }
            return Document("选择模板", html.ToString());
        }

        /// <summary>The form's checked "mbId" values become the project's libraries.</summary>
        private void SaveMbSelection(ProjectRecord project, ApiCall call)
        {
            string body;
            using (var reader = new StreamReader(call.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            var ids = body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split('='))
                .Where(pair => pair.Length == 2 && WebUtility.UrlDecode(pair[0]) == "mbId")
                .Select(pair => Server.ParseId(WebUtility.UrlDecode(pair[1])))
                .ToList();
            _store.Write(data =>
            {
                project.MbIds = data.Mbs.Where(m => ids.Contains(m.Id)).Select(m => m.Id).ToList();
                return project;
            });
        }

        private static string Document(string title, string body)
        {
            return "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + Encode(title) + "</title></head><body>"
                + body + "</body></html>";
        }

        private static string Encode(string text)
        {
            return (text ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }
    }
}
