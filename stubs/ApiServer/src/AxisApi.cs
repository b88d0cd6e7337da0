// Stand-in for the vendor's web service (not to be had here), written for this program.
// The unit projects' axes (轴线): a name and its items.
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ApiServer
{
    public partial class ClientApi
    {
        private object GetAxes(ApiCall call)
        {
            var unitProjectId = UnitProjectOf(call, call.QueryLong("unitProjectId")).Id;
            return _store.Read(data => data.Axes.Where(a => a.UnitProjectId == unitProjectId).ToList());
        }

        /// <summary>Body {UnitProjectId, AxisName}: a new axis without items; a name is needed, once a unit project.</summary>
        private object AddAxis(ApiCall call)
        {
            var body = call.ReadBody();
            var unitProjectId = UnitProjectOf(call, (long?)body["UnitProjectId"] ?? 0).Id;
            var name = ((string)body["AxisName"] ?? "").Trim();
            if (name.Length == 0)
            {
                throw new ApiError(400, "轴线名称不能为空");
            }
            return _store.Write(data =>
            {
                if (data.Axes.Any(a => a.UnitProjectId == unitProjectId && a.AxisName == name))
                {
                    throw new ApiError(400, "轴线已存在：" + name);
                }
                var axis = new AxisRecord { AxisId = ++data.LastId, UnitProjectId = unitProjectId, AxisName = name };
                data.Axes.Add(axis);
                return new { axis.AxisId };
            });
        }

        private object DeleteAxis(ApiCall call)
        {
            var axis = AxisOf(call, call.ReadBody());
            return _store.Write(data =>
            {
                data.Axes.RemoveAll(a => a.AxisId == axis.AxisId);
                return new { };
            });
        }

        /// <summary>Body {AxisId, AxisItemNames}: the items replace the axis's.</summary>
        private object UpdateAxis(ApiCall call)
        {
            var body = call.ReadBody();
            var axis = AxisOf(call, body);
            var items = (body["AxisItemNames"] as JArray ?? new JArray()).Select(i => (string)i).ToList();
            return _store.Write(data =>
            {
                data.Axes.First(a => a.AxisId == axis.AxisId).AxisItems = items;
                return new { };
            });
        }

        private AxisRecord AxisOf(ApiCall call, JObject body)
        {
            var id = (long?)body["AxisId"] ?? 0;
            var axis = _store.Read(data => data.Axes.FirstOrDefault(a => a.AxisId == id));
            if (axis == null)
            {
                throw new ApiError(404, "轴线不存在：" + id);
            }
            UnitProjectOf(call, axis.UnitProjectId);
            return axis;
        }
    }
}
