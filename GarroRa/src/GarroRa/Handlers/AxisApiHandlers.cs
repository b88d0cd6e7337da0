/*
 * Serves the axis commands of a unit project through the web service's client API, using the login
 * token given at construction. Reading the axes is a plain GET with the unit project id in the
 * query. Adding, deleting and updating all go through the shared Post helper. Post refuses any
 * change under a read-only login before a request is built, and returns the service's answer as a
 * JSON object.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using SyroRex.Bus;
using SyroRex.Exceptions;
using GarroRa.Commands.Axes;
using GarroRa.Forms.Common;
using GarroRa.Utils;

namespace GarroRa.Handlers
{
    /// <summary>The web service's axes of the unit project.</summary>
    public class AxisApiHandlers :
        ICommandHandler<GetAxesCommand>,
        ICommandHandler<AddAxisCommand>,
        ICommandHandler<DeleteAxisCommand>,
        ICommandHandler<UpdateAxisCommand>
    {
        private readonly string _apiUrl;
        private readonly string _tokenId;

        /// <summary>siteUrl comes without a trailing slash, as in ApiHandlers.</summary>
        public AxisApiHandlers(string siteUrl, string tokenId)
        {
            // Every request URL is this base plus an ApiPaths entry.
            _apiUrl = siteUrl + "/clientApi/";
            _tokenId = tokenId;
        }

        public void Handle(GetAxesCommand command)
        {
            command.ReturnAxes = new ApiRequest(_tokenId).Get<List<AxesManageForm4CloudEdition.AxisModel4CloudEdition>>(_apiUrl + ApiPaths.Axis.GetAxes + "?unitProjectId=" + command.UnitProjectId);
        }

        public void Handle(AddAxisCommand command)
        {
            // The new id is read from the AxisId property of the service's JSON answer and cast to
            // long.
            command.ReturnAxisId = (long)Post(ApiPaths.Axis.AddAxis, new { command.UnitProjectId, command.AxisName })["AxisId"];
        }

        public void Handle(DeleteAxisCommand command)
        {
            Post(ApiPaths.Axis.DeleteAxis, new { command.AxisId });
        }

        public void Handle(UpdateAxisCommand command)
        {
            Post(ApiPaths.Axis.UpdateAxis, new { command.AxisId, command.AxisItemNames });
        }

        /// <summary>A read-only login changes nothing.</summary>
        private JObject Post(string path, object body)
        {
            // The check comes before the request, so a read-only session never reaches the service
            // with a change.
            if (ClientLoginType.ReadOnly)
            {
                throw new BizException("只读登录不能修改数据");
            }
            return new ApiRequest(_tokenId).Post<JObject>(_apiUrl + path, body);
        }
    }
}
