/*
 * Serves the link commands of the web service. The link dictionary is fetched on first use and
 * kept in this instance for its whole life, behind a lock so that concurrent first calls fetch it
 * once. Path strings are built from that kept list by walking parent ids up to the root. Link
 * values are read and saved for each call, and a save is refused under a read-only login.
 */
using System.Collections.Generic;
using SyroRex.Bus;
using SyroRex.Exceptions;
using NYAppCell.Models;
using GarroRa.Commands.Links;
using GarroRa.Utils;

namespace GarroRa.Handlers
{
    /// <summary>The web service's link dictionary, fetched once and kept for the session, and the unit project's link values.</summary>
    public class LinkApiHandlers :
        ICommandHandler<GetLinksCommand>,
        ICommandHandler<GetLinkPathStringCommand>,
        ICommandHandler<GetLinkValuesCommand>,
        ICommandHandler<SaveLinkValuesCommand>,
        ICommandHandler<GetProjectInformationTypeCommand>
    {
        private readonly string _apiUrl;
        private readonly string _tokenId;
        /// <summary>
        /// Guards the first fetch of _links, so two threads cannot both load it.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Null until the first GetLinks call. After that it is never refreshed.
        /// </summary>
        private List<LinkNodeModel> _links;

        public LinkApiHandlers(string siteUrl, string tokenId)
        {
            _apiUrl = siteUrl + "/clientApi/";
            _tokenId = tokenId;
        }

        private List<LinkNodeModel> GetLinks()
        {
            lock (_lock)
            {
                if (_links == null)
                {
                    // A null answer is kept as an empty list, so an empty dictionary is cached too
                    // and not fetched again.
                    _links = new ApiRequest(_tokenId).Get<List<LinkNodeModel>>(_apiUrl + ApiPaths.Link.GetLinks) ?? new List<LinkNodeModel>();
                }
                return _links;
            }
        }

        public void Handle(GetLinksCommand command)
        {
            // Callers get a copy of the list, so adding or removing items does not change the
            // cache. The nodes themselves are shared.
            command.ReturnLinks = new List<LinkNodeModel>(GetLinks());
        }

        public void Handle(GetLinkPathStringCommand command)
        {
            var links = GetLinks();
            var names = new List<string>();
            var link = links.Find(m => m.Id == command.LinkId);
            // A broken chain (a parent not in the list, or a loop) ends the path there.
            while (link != null && names.Count <= links.Count)
            {
                // Each parent is put in front. For a chain A → B → C and LinkId C, the names go in
                // as C, then B, then A, giving "A→B→C".
                names.Insert(0, link.Name);
                var parentId = link.ParentId;
                link = string.IsNullOrEmpty(parentId) ? null : links.Find(m => m.Id == parentId);
            }
            // An unknown LinkId gives null. An empty or null SplitChar falls back to "→".
            command.ReturnPathString = names.Count == 0 ? null : string.Join(string.IsNullOrEmpty(command.SplitChar) ? "→" : command.SplitChar, names);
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
