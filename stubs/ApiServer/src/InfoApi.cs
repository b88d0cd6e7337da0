// Stand-in for the vendor's web service (not to be had here), written for this program.
// The unit project's tables: a new table is stored as a cell file and an InfoModel.
using System;
using System.Linq;

namespace ApiServer
{
    public partial class ClientApi
    {
        /// <summary>
        /// Body {UnitProjectId, MbNodeId, OfficialMb, Title, CellData (base64)}: the content becomes a new cell file,
        /// the table a new InfoModel of the unit project, numbered after that template's tables and given its
        /// XML template; the new InfoModel is returned.
        /// </summary>
        private object AddInfo(ApiCall call)
        {
            var body = call.ReadBody();
            var unitProjectId = UnitProjectOf(call, (long?)body["UnitProjectId"] ?? 0).Id;
            var title = (string)body["Title"];
            if (string.IsNullOrWhiteSpace(title))
            {
                throw new ApiError(400, "表格名称不能为空");
            }
            var cellData = (string)body["CellData"];
            if (string.IsNullOrEmpty(cellData))
            {
                throw new ApiError(400, "缺少参数 CellData");
            }
            byte[] content;
            try
            {
                content = Convert.FromBase64String(cellData);
            }
            catch (FormatException)
            {
                throw new ApiError(400, "CellData 不是 base64");
            }
            var mbNodeId = (long?)body["MbNodeId"] ?? 0;
            var officialMb = (bool?)body["OfficialMb"] ?? false;
            return _store.Write(data =>
            {
                var officialNode = data.MbNodes.FirstOrDefault(n => n.Id == mbNodeId);
                var known = officialMb ? officialNode != null : data.SelfMbNodes.Any(n => n.Id == mbNodeId);
                if (!known)
                {
                    throw new ApiError(404, "模板不存在：" + mbNodeId);
                }
                // Tables of one template are numbered in turn within the unit project.
                var lastSerialNumber = data.Infos
                    .Where(i => i.UnitProjectId == unitProjectId && i.MbNodeId == mbNodeId && i.OfficialMb == officialMb)
                    .Max(i => i.SerialNumber) ?? 0;
                var info = new InfoRecord
                {
                    Id = ++data.LastId,
                    UnitProjectId = unitProjectId,
                    Title = title,
                    OfficialMb = officialMb,
                    MbNodeId = mbNodeId,
                    TableCellFileId = ++data.LastId,
                    TablePackageId = (long?)body["TablePackageId"],
                    PartName = (string)body["PartName"],
                    SerialNumber = lastSerialNumber + 1,
                    XmlTemplateId = officialMb ? officialNode.XmlTemplateId : data.XmlTemplates.FirstOrDefault()?.Id
                };
                _store.WriteFile(info.TableCellFileId, content);
                data.Infos.Add(info);
                return info;
            });
        }
    }
}
