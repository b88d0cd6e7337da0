using GarroRa.Commands.Apis.Info;
using GarroRa.Commands.UnitProjects;
using GarroRa.Models;
using NYAppCell.Commands.Yuans;
using NYAppCell.Links;
using SyroRex.Bus;

namespace GarroRa.Handlers
{
    /// <summary>What printing asks: a table, its QR code text and its printed mark from the web service; the original record's acceptance cells.</summary>
    public class PrintHandlers :
        ICommandHandler<GetInfoModelCommand>,
        ICommandHandler<GetQrCodeContentCommand>,
        ICommandHandler<UpdatePrintStateCommand>,
        ICommandHandler<GetXmlTemplateCommand>,
        ICommandHandler<ClearYuanCheckSituationCommand>
    {
        /// <summary>The link code of an original record's acceptance situation (验收情况) cells.</summary>
        public const string YuanCheckSituationLinkCode = "ysqk";

        private readonly string _apiUrl;
        private readonly string _tokenId;

        /// <summary>siteUrl comes without a trailing slash, as in ApiHandlers.</summary>
        public PrintHandlers(string siteUrl, string tokenId)
        {
            _apiUrl = siteUrl + "/clientApi/";
            _tokenId = tokenId;
        }

        public void Handle(GetInfoModelCommand command)
        {
            command.ReturnInfo = new ApiRequest(_tokenId).Get<InfoModel>($"{_apiUrl}{ApiPaths.Print.GetInfo}?infoId={command.InfoId}");
        }

        public void Handle(GetQrCodeContentCommand command)
        {
            command.ReturnContent = new ApiRequest(_tokenId).Get<ContentResult>(
                $"{_apiUrl}{ApiPaths.Print.GetQrCodeContent}?infoId={command.InfoId}&cellFileType={(int)command.CellFileType}")?.Content;
        }

        public void Handle(UpdatePrintStateCommand command)
        {
            new ApiRequest(_tokenId).Post(_apiUrl + ApiPaths.Print.UpdatePrintState, new { command.Id, command.Printed });
        }

        public void Handle(GetXmlTemplateCommand command)
        {
            command.ReturnContent = new ApiRequest(_tokenId).Get<ContentResult>($"{_apiUrl}{ApiPaths.Print.GetXmlTemplate}?id={command.Id}")?.Content;
        }

        /// <summary>Empties the text of every cell linked with the acceptance situation code.</summary>
        public void Handle(ClearYuanCheckSituationCommand command)
        {
            foreach (var link in command.Cell.GetCellLinkModels())
            {
                if (link.Note == YuanCheckSituationLinkCode)
                {
                    command.Cell.SetCellString(link.Col, link.Row, link.Sheet, string.Empty);
                }
            }
        }

        private class ContentResult
        {
            public string Content { get; set; }
        }
    }
}
