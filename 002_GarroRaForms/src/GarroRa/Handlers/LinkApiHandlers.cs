using System.Collections.Generic;
using SyroRex.Bus;
using SyroRex.Exceptions;
using GarroRa.Commands.Links;
using GarroRa.Utils;
using NYAppCell.Models;

namespace GarroRa.Handlers
{
    /// <summary>The web service's link dictionary and the unit project's link values.</summary>
    public class LinkApiHandlers :
        ICommandHandler<GetLinksCommand>,
        ICommandHandler<GetLinkValuesCommand>,
        ICommandHandler<SaveLinkValuesCommand>,
        ICommandHandler<GetProjectInformationTypeCommand>
    {
        private readonly string _apiUrl;
        private readonly string _tokenId;

        /// <summary>siteUrl comes without a trailing slash, as in ApiHandlers.</summary>
        public LinkApiHandlers(string siteUrl, string tokenId)
        {
            _apiUrl = siteUrl + "/clientApi/";
            _tokenId = tokenId;
        }

        public void Handle(GetLinksCommand command)
        {
            command.ReturnLinks = new ApiRequest(_tokenId).Get<List<LinkNodeModel>>(_apiUrl + ApiPaths.Link.GetLinks);
        }

        public void Handle(GetLinkValuesCommand command)
        {
            command.ReturnValues = new ApiRequest(_tokenId).Get<Dictionary<string, string>>(_apiUrl + ApiPaths.Link.GetLinkValues + "?unitProjectId=" + command.UnitProjectId);
        }

        /// <summary>A read-only login changes nothing.</summary>
        public void Handle(SaveLinkValuesCommand command)
        {
            if (ClientLoginType.ReadOnly)
            {
                throw new BizException("只读登录不能修改数据");
            }
            new ApiRequest(_tokenId).Post(_apiUrl + ApiPaths.Link.SaveLinkValues, new { command.UnitProjectId, command.Values });
        }

        public void Handle(GetProjectInformationTypeCommand command)
        {
            command.ReturnType = new ApiRequest(_tokenId).Get<int>(_apiUrl + ApiPaths.Link.GetProjectInformationType + "?projectId=" + command.ProjectId);
        }
    }
}
