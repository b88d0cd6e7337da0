// Stand-in for the vendor's web service (not to be had here), written for this program.
// Printing: one table by its id, the text of the QR code a printed table carries, and the printed mark.
using System.Linq;

namespace ApiServer
{
    public partial class ClientApi
    {
        /// <summary>?infoId= → the table (InfoRecord), when the caller is a member of its project.</summary>
        private object GetInfo(ApiCall call)
        {
            return InfoOf(call, call.QueryLong("infoId"));
        }

        /// <summary>
        /// ?infoId=&amp;cellFileType= → {Content}: the address of the table's page, for its QR code; no
        /// content for an id that is no table (a folder of the tree).
        /// </summary>
        private object GetQrCodeContent(ApiCall call)
        {
            var info = _store.Read(data => data.Infos.FirstOrDefault(i => i.Id == call.QueryLong("infoId")));
            if (info == null)
            {
                return new { Content = (string)null };
            }
            var unitProject = UnitProjectOf(call, info.UnitProjectId);
            return new { Content = call.PageUrl(unitProject.ProjectId, "infos/" + info.Id + "/" + call.QueryLong("cellFileType")) };
        }

        /// <summary>Body {Id, Printed}: marks the table printed or not → true; false for an id that is no table.</summary>
        private object UpdatePrintState(ApiCall call)
        {
            var body = call.ReadBody();
            var id = (long?)body["Id"] ?? 0;
            var printed = (bool?)body["Printed"] ?? false;
            var info = _store.Read(data => data.Infos.FirstOrDefault(i => i.Id == id));
            if (info != null)
            {
                UnitProjectOf(call, info.UnitProjectId);
            }
            return _store.Write(data =>
            {
                var stored = data.Infos.FirstOrDefault(i => i.Id == id);
                if (stored != null)
                {
                    stored.Printed = printed;
                }
                return stored != null;
            });
        }

        /// <summary>?id= → {Content}</summary>
        private object GetXmlTemplate(ApiCall call)
        {
            var id = call.QueryLong("id");
            var template = _store.Read(data => data.XmlTemplates.FirstOrDefault(t => t.Id == id));
            if (template == null)
            {
                throw new ApiError(404, "XML模板不存在：" + id);
            }
            return new { template.Content };
        }

        private InfoRecord InfoOf(ApiCall call, long infoId)
        {
            var info = _store.Read(data => data.Infos.FirstOrDefault(i => i.Id == infoId));
            if (info == null)
            {
                throw new ApiError(404, "表格不存在：" + infoId);
            }
            UnitProjectOf(call, info.UnitProjectId);
            return info;
        }
    }
}
