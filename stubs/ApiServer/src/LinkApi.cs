// Stand-in for the vendor's web service (not to be had here), written for this program.
// The link dictionary (工程概况, 验收结论, 分部信息) and each unit project's values for it.
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ApiServer
{
    public partial class ClientApi
    {
        private object GetLinks(ApiCall call)
        {
            return _store.Read(data => data.Links.ToList());
        }

        private object GetLinkValues(ApiCall call)
        {
            var unitProjectId = UnitProjectOf(call, call.QueryLong("unitProjectId")).Id;
            return _store.Read(data => data.LinkValues.Where(v => v.UnitProjectId == unitProjectId).ToDictionary(v => v.LinkId, v => v.Content));
        }

        /// <summary>Body {UnitProjectId, Values: {linkId: value}}: each value of a known link replaces the one kept.</summary>
        private object SaveLinkValues(ApiCall call)
        {
            var body = call.ReadBody();
            var unitProjectId = UnitProjectOf(call, (long?)body["UnitProjectId"] ?? 0).Id;
            var values = body["Values"] as JObject ?? new JObject();
            return _store.Write(data =>
            {
                foreach (var value in values.Properties())
                {
                    if (!data.Links.Any(l => l.Id == value.Name))
                    {
                        throw new ApiError(400, "链接不存在：" + value.Name);
                    }
                    data.LinkValues.RemoveAll(v => v.UnitProjectId == unitProjectId && v.LinkId == value.Name);
                    data.LinkValues.Add(new LinkValueRecord { UnitProjectId = unitProjectId, LinkId = value.Name, Content = (string)value.Value });
                }
                return true;
            });
        }

        private object GetProjectInformationType(ApiCall call)
        {
            return ProjectOf(call, call.QueryLong("projectId")).InformationType;
        }
    }
}
