/*
 * Uploads a changed table's bytes. After refusing a read-only login, it asks the bus for the
 * file's address through GetFileUrlCommand and then sends the bytes there with an HTTP PUT.
 * Network failures surface as a BizException carrying the message.
 */
using System.Net;
using SyroRex.Bus;
using SyroRex.Exceptions;
using GarroRa.Commands.Apis.Common;
using GarroRa.Commands.InfoCells;
using GarroRa.Utils;

namespace GarroRa.Handlers
{
    /// <summary>Uploads a changed table file: a PUT to the file's address the web service gives.</summary>
    public class FileUploadHandlers :
        ICommandHandler<UploadFileDataCommand>
    {
        private readonly ICommandSender _commandSender;

        public FileUploadHandlers(ICommandSender commandSender)
        {
            _commandSender = commandSender;
        }

        public void Handle(UploadFileDataCommand command)
        {
            if (ClientLoginType.ReadOnly)
            {
                throw new BizException("只读登录不能修改数据");
            }
            // The address is fetched for each upload, from the same bus that dispatches this
            // command.
            var url = _commandSender.SendAndGetResult(new GetFileUrlCommand { FileId = command.FileId }, m => m.ReturnFileUrl);
            using (var client = new WebClient())
            {
                try
                {
                    // Only a WebException is turned into a BizException; any other exception
                    // passes through unchanged.
                    client.UploadData(url, "PUT", command.FileData);
                }
                catch (WebException ex)
                {
                    throw new BizException("上传表格失败：" + ex.Message);
                }
            }
        }
    }
}
