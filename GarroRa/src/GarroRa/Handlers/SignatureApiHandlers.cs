/*
 * Sends signing and archiving commands to the web service under the clientApi root with the login
 * token. The project, table or unit project id comes from each command rather than from the
 * handler. Reads fill the command's return property. The two writes go through one helper that
 * turns a read-only login or a BizException into a failed status with a message, so callers check
 * Code and Message instead of catching.
 */
using System.Collections.Generic;
using SyroRex.Bus;
using SyroRex.Exceptions;
using GarroRa.Commands.Apis.Signature;
using GarroRa.Models;
using GarroRa.Utils;

namespace GarroRa.Handlers
{
    /// <summary>The web service's signing and archiving of the unit project's tables.</summary>
    public class SignatureApiHandlers :
        ICommandHandler<GetCompanysCommand>,
        ICommandHandler<GetSignSettingCommand>,
        ICommandHandler<SetSignSettingCommand>,
        ICommandHandler<GetArchiveCategoriesCommand>,
        ICommandHandler<GetSubmittableStatusCommand>,
        ICommandHandler<SubmitSignCommand>
    {
        private readonly string _apiUrl;
        private readonly string _tokenId;

        /// <summary>siteUrl comes without a trailing slash, as in ApiHandlers.</summary>
        public SignatureApiHandlers(string siteUrl, string tokenId)
        {
            _apiUrl = siteUrl + "/clientApi/";
            _tokenId = tokenId;
        }

        public void Handle(GetCompanysCommand command)
        {
            command.ReturnCompanys = new ApiRequest(_tokenId).Get<List<CompanyModel>>(_apiUrl + ApiPaths.Signature.GetCompanys + "?projectId=" + command.ProjectId);
        }

        /// <summary>A table never set gets an empty setting with an empty category.</summary>
        public void Handle(GetSignSettingCommand command)
        {
            // A null answer becomes an empty model, and both properties are filled in after it
            // too, so callers can use SignList and ArchiveCategory without null checks.
            var setting = new ApiRequest(_tokenId).Get<SignSettingModel>(_apiUrl + ApiPaths.Signature.GetSignSetting + "?infoId=" + command.InfoId) ?? new SignSettingModel();
            setting.SignList = setting.SignList ?? new List<SignSettingModel.SignFlowItemModel>();
            setting.ArchiveCategory = setting.ArchiveCategory ?? new SignSettingModel.ArchiveCategoryModel();
            command.ReturnSignSetting = setting;
        }

        /// <summary>The service's refusal comes back as the status's message.</summary>
        public void Handle(SetSignSettingCommand command)
        {
            command.ReturnStatus = Post(ApiPaths.Signature.SetSignSetting, new { command.InfoId, command.SignSetting });
        }

        public void Handle(GetArchiveCategoriesCommand command)
        {
            // No id is sent: the categories are the same for every table.
            command.ReturnArchiveCategories = new ApiRequest(_tokenId).Get<List<ArchiveCategoryModel>>(_apiUrl + ApiPaths.Signature.GetArchiveCategories);
        }

        public void Handle(GetSubmittableStatusCommand command)
        {
            // Both ids go in the query, and the answer is read as a bare boolean.
            command.ReturnSubmittable = new ApiRequest(_tokenId).Get<bool>(_apiUrl + ApiPaths.Signature.GetSubmittableStatus
                + "?unitProjectId=" + command.UnitProjectId + "&mbNodeId=" + command.MbNodeId);
        }

        public void Handle(SubmitSignCommand command)
        {
            // IsSubmitFlow and TbXml go with the table id in one body.
            command.ReturnStatus = Post(ApiPaths.Signature.SubmitSign, new { command.InfoId, command.IsSubmitFlow, command.TbXml });
        }

        /// <summary>
        /// Shared by both writes; it reuses SetSignSettingCommand.StatusModel, so
        /// SubmitSignCommand's ReturnStatus holds that same type.
        /// </summary>
        private SetSignSettingCommand.StatusModel Post(string path, object body)
        {
            if (ClientLoginType.ReadOnly)
            {
                // A read-only login never reaches the service; it gets Code 0 with a fixed
                // message.
                return new SetSignSettingCommand.StatusModel { Code = 0, Message = "只读登录不能修改数据" };
            }
            try
            {
                return new ApiRequest(_tokenId).Post<SetSignSettingCommand.StatusModel>(_apiUrl + path, body);
            }
            catch (BizException ex)
            {
                return new SetSignSettingCommand.StatusModel { Code = 0, Message = ex.Message };
            }
        }
    }
}
