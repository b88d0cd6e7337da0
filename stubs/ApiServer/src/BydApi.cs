// Stand-in for the vendor's web service (not to be had here), written for this program.
// The official 报验单 list, and a table's chosen 报验单 stored as its 报验单 file.
using System;
using System.Linq;

namespace ApiServer
{
    public partial class ClientApi
    {
        /// <summary>The official 报验单 list: [{Id, ParentId, Title, IsFolder, CellFileId}].</summary>
        private object GetOfficialBaoYanDans(ApiCall call)
        {
            return _store.Read(data => data.OfficialBaoYanDans
                .Select(t => new { t.Id, t.ParentId, t.Title, IsFolder = !t.CellFileId.HasValue, t.CellFileId }).ToList());
        }

        /// <summary>
        /// Body {InfoId, CellData (base64)}: the content becomes the table's 报验单 file, a new one
        /// when the table has none; the table's InfoModel is returned.
        /// </summary>
        private object SetInfoBaoYanCell(ApiCall call)
        {
            var body = call.ReadBody();
            var infoId = (long?)body["InfoId"] ?? 0;
            byte[] content;
            try
            {
                content = Convert.FromBase64String((string)body["CellData"] ?? "");
            }
            catch (FormatException)
            {
                throw new ApiError(400, "CellData 不是 base64");
            }
            if (content.Length == 0)
            {
                throw new ApiError(400, "缺少参数 CellData");
            }
            var unitProjectId = _store.Read(data => data.Infos.FirstOrDefault(i => i.Id == infoId))?.UnitProjectId
                ?? throw new ApiError(404, "表格不存在：" + infoId);
            UnitProjectOf(call, unitProjectId);
            return _store.Write(data =>
            {
                var info = data.Infos.First(i => i.Id == infoId);
                info.BaoYanCellFileId = info.BaoYanCellFileId ?? ++data.LastId;
                _store.WriteFile(info.BaoYanCellFileId.Value, content);
                return info;
            });
        }
    }
}
