using SyroRex.Bus;
using SyroRex.Exceptions;
using GarroRa.Commands.Apis.Info;
using GarroRa.Models;
using GarroRa.Utils;

namespace GarroRa.Handlers
{
    /// <summary>The web service's writes of the unit project's tables.</summary>
    public class InfoApiHandlers :
        ICommandHandler<AddInfoCommand>
    {
        private readonly string _apiUrl;
        private readonly string _tokenId;

        /// <summary>siteUrl comes without a trailing slash, as in ApiHandlers.</summary>
        public InfoApiHandlers(string siteUrl, string tokenId)
        {
            _apiUrl = siteUrl + "/clientApi/";
            _tokenId = tokenId;
        }

        /// <summary>The content goes as base64 in the JSON body; a read-only login adds nothing.</summary>
        public void Handle(AddInfoCommand command)
        {
            if (ClientLoginType.ReadOnly)
            {
                throw new BizException("只读登录不能修改数据");
            }
            command.ReturnInfo = new ApiRequest(_tokenId).Post<InfoModel>(_apiUrl + ApiPaths.Info.AddInfo, new
            {
                command.UnitProjectId,
                command.MbNodeId,
                command.OfficialMb,
                command.Title,
                command.CellData,
                command.TablePackageId,
                command.PartName
            });
        }
    }
}
