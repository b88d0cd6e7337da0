/*
 * Serves the project's self-built 报验单 template commands through the web service, with a new
 * token-carrying request for each call. Reads go straight to Get. Every change goes through
 * Post<T>, which refuses a read-only login and then posts to a URL scoped to this handler's
 * project id. Two reads, the other project's list and the file URL, take their project id from the
 * command instead. That lets an import read another project's templates before
 * CopySeletedBanYanDansCommand copies them in.
 */
using System;
using System.Collections.Generic;
using SyroRex.Bus;
using SyroRex.Exceptions;
using GarroRa.Commands.Apis.BaoYanDanMbs;
using GarroRa.Commands.Apis.Common;
using GarroRa.Commands.PageUrls;
using GarroRa.Models;
using GarroRa.Utils;

namespace GarroRa.Handlers
{
    /// <summary>
    /// The project's self-built 报验单 templates on the web service, the one-off upload targets
    /// that new template content goes through, and what importing from another project reads.
    /// A read-only login changes nothing.
    /// </summary>
    public class BaoYanDanApiHandlers :
        ICommandHandler<GetBaoYanDanListCommand>,
        ICommandHandler<AddBaoYanDanCommand>,
        ICommandHandler<UpdateBaoYanDanCellCommand>,
        ICommandHandler<UpdateBaoYanDanInfoCommand>,
        ICommandHandler<DeleteBaoYanDanCommand>,
        ICommandHandler<UpBaoYanDanCommand>,
        ICommandHandler<DownBaoYanDanCommand>,
        ICommandHandler<UpGradeBaoYanDanCommand>,
        ICommandHandler<DownGradeBaoYanDanCommand>,
        ICommandHandler<GetTempFileUploadInfoCommand>,
        ICommandHandler<GetOtherProjectBaoYanDanNodesCommand>,
        ICommandHandler<CopySeletedBanYanDansCommand>,
        ICommandHandler<GetFileUrl2Command>,
        ICommandHandler<GetProjects4EnterprisePageCommand>
    {
        private readonly string _apiUrl;
        private readonly string _tokenId;
        private readonly long _projectId;

        public BaoYanDanApiHandlers(string siteUrl, string tokenId, long projectId)
        {
            _apiUrl = siteUrl + "/clientApi/";
            _tokenId = tokenId;
            _projectId = projectId;
        }

        private ApiRequest CreateApiRequestWithToken()
        {
            return new ApiRequest(_tokenId);
        }

        /// <summary>
        /// Adds this handler's project id to every scoped call. For example, a project id of 42
        /// gives _apiUrl + path + "?projectId=42".
        /// </summary>
        private string Url(string path)
        {
            return $"{_apiUrl}{path}?projectId={_projectId}";
        }

        /// <summary>Posts a change of the project's 报验单 templates; refused for a read-only login.</summary>
        private T Post<T>(string path, object body)
        {
            if (ClientLoginType.ReadOnly)
            {
                throw new BizException("只读登录不能修改数据");
            }
            return CreateApiRequestWithToken().Post<T>(Url(path), body);
        }

        public void Handle(GetBaoYanDanListCommand command)
        {
            command.ReturnBaoYanDanList = CreateApiRequestWithToken().Get<List<BaoYanDanModel>>(Url(ApiPaths.BaoYanDan.GetList));
        }

        public void Handle(AddBaoYanDanCommand command)
        {
            // The Type enum goes to the service as its int value.
            command.ReturnResult = Post<AddBaoYanDanCommand.ResultModel>(ApiPaths.BaoYanDan.Add,
                new { Type = (int)command.Type, command.Title, command.ParentId, command.SortNo, command.CellFilePath });
        }

        public void Handle(UpdateBaoYanDanCellCommand command)
        {
            // The UpdateCell answer is read with the Add result model. Its CellFileId must be
            // present, since .Value on a null id throws instead of giving a default.
            command.ReturnCellCloudFileId = Post<AddBaoYanDanCommand.ResultModel>(ApiPaths.BaoYanDan.UpdateCell,
                new { Id = command.BaoYanDanId, CellFilePath = command.CellCloudFilePath }).CellFileId.Value;
        }

        public void Handle(UpdateBaoYanDanInfoCommand command)
        {
            Post<bool>(ApiPaths.BaoYanDan.UpdateInfo, new { Id = command.BaoYanDanId, command.Title });
        }

        public void Handle(DeleteBaoYanDanCommand command)
        {
            Post<bool>(ApiPaths.BaoYanDan.Delete, new { Id = command.BaoYanDanId });
        }

        public void Handle(UpBaoYanDanCommand command)
        {
            Post<bool>(ApiPaths.BaoYanDan.Up, new { Id = command.BaoYanDanId });
        }

        public void Handle(DownBaoYanDanCommand command)
        {
            Post<bool>(ApiPaths.BaoYanDan.Down, new { Id = command.BaoYanDanId });
        }

        public void Handle(UpGradeBaoYanDanCommand command)
        {
            Post<bool>(ApiPaths.BaoYanDan.UpGrade, new { Id = command.BaoYanDanId });
        }

        public void Handle(DownGradeBaoYanDanCommand command)
        {
            Post<bool>(ApiPaths.BaoYanDan.DownGrade, new { Id = command.BaoYanDanId });
        }

        public void Handle(GetTempFileUploadInfoCommand command)
        {
            // The file name is escaped so that spaces or '&' in it cannot break the query. A null
            // name is sent as empty. This call carries no project id.
            command.ReturnResult = CreateApiRequestWithToken().Get<GetTempFileUploadInfoCommand.ResultModel>(
                $"{_apiUrl}{ApiPaths.Upload.GetTempFileUploadInfo}?fileName={Uri.EscapeDataString(command.FileName ?? "")}&fileLength={command.FileLength}");
        }
    
        public void Handle(GetOtherProjectBaoYanDanNodesCommand command)
        {
            // The project id comes from the command, not from this handler, so this reads another
            // project's list. Being a GET, it is allowed under a read-only login.
            command.ReturnNodes = CreateApiRequestWithToken().Get<List<BaoYanDanModel>>($"{_apiUrl}{ApiPaths.BaoYanDan.GetList}?projectId={command.ProjectId}");
        }

        public void Handle(CopySeletedBanYanDansCommand command)
        {
            // FromProjectId in the body names the project copied from, while Url adds this
            // handler's project id to the query. The service answers with an int status.
            command.ReturnStatus = Post<int>(ApiPaths.BaoYanDan.Copy, new { FromProjectId = command.ProjectId, Nodes = command.NodeModelList });
        }

        public void Handle(GetFileUrl2Command command)
        {
            // Both the file id and the project id come from the command. When the service answers
            // nothing, the returned URL is null.
            command.ReturnFileUrl = CreateApiRequestWithToken().Get<UrlModel>($"{_apiUrl}{ApiPaths.Upload.GetFileUrl2}?fileId={command.FileId}&projectId={command.ProjectId}")?.Url;
        }

        public void Handle(GetProjects4EnterprisePageCommand command)
        {
            // The page URL is asked for the current project. It is null when the service gives no
            // answer.
            command.ReturnUrl = CreateApiRequestWithToken().Get<UrlModel>(Url(ApiPaths.Upload.GetProjects4EnterprisePageUrl))?.Url;
        }

        /// <summary>
        /// The shape of answers that carry only a Url property.
        /// </summary>
        private class UrlModel
        {
            public string Url { get; set; }
        }
    }
}
