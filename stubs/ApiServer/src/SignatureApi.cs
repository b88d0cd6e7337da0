// Stand-in for the vendor's web service (not to be had here), written for this program.
// Signing and archiving: the project's companies, the archive catalogue, each table's sign setting and
// what was submitted.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ApiServer
{
    public partial class ClientApi
    {
        private object GetCompanys(ApiCall call)
        {
            var projectId = ProjectOf(call, call.QueryLong("projectId")).Id;
            return _store.Read(data => data.Companys.Where(c => c.ProjectId == projectId).ToList());
        }

        private object GetArchiveCategories(ApiCall call)
        {
            return _store.Read(data => data.ArchiveCategories.ToList());
        }

        /// <summary>A table never set answers an empty setting.</summary>
        private object GetSignSetting(ApiCall call)
        {
            var info = InfoOf(call, call.QueryLong("infoId"));
            return _store.Read(data => data.SignSettings.FirstOrDefault(s => s.InfoId == info.Id)) ?? new SignSettingRecord { InfoId = info.Id };
        }

        /// <summary>Body {InfoId, SignSetting}: the companies must be the project's, the category one of the catalogue.</summary>
        private object SetSignSetting(ApiCall call)
        {
            var body = call.ReadBody();
            var info = InfoOf(call, (long?)body["InfoId"] ?? 0);
            var setting = (body["SignSetting"] as JObject ?? new JObject()).ToObject<SignSettingRecord>();
            setting.InfoId = info.Id;
            var projectId = _store.Read(data => data.UnitProjects.First(u => u.Id == info.UnitProjectId).ProjectId);
            return _store.Write<object>(data =>
            {
                var unknown = setting.SignList.FirstOrDefault(s => !data.Companys.Any(c => c.Id == s.CompanyId && c.ProjectId == projectId));
                if (unknown != null)
                {
                    return Status(0, "签章主体不存在：" + unknown.CompanyId);
                }
                var code = setting.ArchiveCategory.Code;
                if (!string.IsNullOrEmpty(code) && !data.ArchiveCategories.Any(c => c.Code == code))
                {
                    return Status(0, "档案分类不存在：" + code);
                }
                data.SignSettings.RemoveAll(s => s.InfoId == info.Id);
                data.SignSettings.Add(setting);
                return Status(1, "保存成功");
            });
        }

        /// <summary>True when a table of the node in the unit project has its signers and archive category.</summary>
        private object GetSubmittableStatus(ApiCall call)
        {
            var unitProjectId = UnitProjectOf(call, call.QueryLong("unitProjectId")).Id;
            var mbNodeId = call.QueryLong("mbNodeId");
            return _store.Read(data => data.Infos
                .Where(i => i.UnitProjectId == unitProjectId && i.MbNodeId == mbNodeId)
                .Any(i => IsComplete(data.SignSettings.FirstOrDefault(s => s.InfoId == i.Id))));
        }

        /// <summary>
        /// Body {InfoId, IsSubmitFlow, TbXml}: the submission is kept and the table's state follows it (signing
        /// through the flow, archived without). The flow needs the signers; both need the archive category.
        /// </summary>
        private object SubmitSign(ApiCall call)
        {
            var body = call.ReadBody();
            var info = InfoOf(call, (long?)body["InfoId"] ?? 0);
            var isSubmitFlow = (bool?)body["IsSubmitFlow"] ?? false;
            var tbXml = (string)body["TbXml"] ?? "";
            try
            {
                Convert.FromBase64String(tbXml);
            }
            catch (FormatException)
            {
                throw new ApiError(400, "TbXml 不是 base64");
            }
            return _store.Write<object>(data =>
            {
                var setting = data.SignSettings.FirstOrDefault(s => s.InfoId == info.Id);
                if (string.IsNullOrEmpty(setting?.ArchiveCategory.Code))
                {
                    return Status(0, info.Title + "：未设置档案分类");
                }
                if (isSubmitFlow && !IsComplete(setting))
                {
                    return Status(0, info.Title + "：未设置签章主体");
                }
                data.Submissions.Add(new SubmissionRecord
                {
                    Id = ++data.LastId,
                    InfoId = info.Id,
                    IsSubmitFlow = isSubmitFlow,
                    ArchiveCode = setting.ArchiveCategory.Code,
                    SignList = setting.SignList,
                    TbXml = tbXml,
                    Time = DateTime.Now
                });
                data.Infos.First(i => i.Id == info.Id).State = isSubmitFlow ? 1 : 2;
                return Status(1, "提交成功");
            });
        }

        private static bool IsComplete(SignSettingRecord setting)
        {
            return setting != null && setting.SignList.Count > 0 && !string.IsNullOrEmpty(setting.ArchiveCategory.Code);
        }

        private static object Status(int code, string message)
        {
            return new { Code = code, Message = message };
        }
    }
}
