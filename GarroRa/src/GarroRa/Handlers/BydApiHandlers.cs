/*
 * Reads the official 报验单 list and saves a table's 报验单 cell data through the web service; the save
 * is refused under a read-only login. The default 报验单 is kept locally as a table id in a UTF-8
 * text file beside the settings file. Setting and getting the default both build the path through
 * DefaultBydPath, so they always address the same file. A set overwrites the whole file.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using SyroRex.Bus;
using SyroRex.Exceptions;
using GarroRa.Commands.AppSettings;
using GarroRa.Commands.BaoYans;
using GarroRa.Models;
using GarroRa.Utils;

namespace GarroRa.Handlers
{
    /// <summary>The official 报验单 list and a table's chosen 报验单 (web service); the default 报验单 (a local file beside the settings).</summary>
    public class BydApiHandlers :
        ICommandHandler<GetOfficialBaoYanDansCommand>,
        ICommandHandler<SetInfoBaoYanCellCommand>,
        ICommandHandler<SetDefaultBydCommand>,
        ICommandHandler<GetDefaultBydCommand>
    {
        private readonly string _apiUrl;
        private readonly string _tokenId;

        /// <summary>siteUrl comes without a trailing slash, as in ApiHandlers.</summary>
        public BydApiHandlers(string siteUrl, string tokenId)
        {
            _apiUrl = siteUrl + "/clientApi/";
            _tokenId = tokenId;
        }

        public void Handle(GetOfficialBaoYanDansCommand command)
        {
            command.ReturnTables = new ApiRequest(_tokenId).Get<List<GetOfficialBaoYanDansCommand.OfficialBaoYanDanModel>>(_apiUrl + ApiPaths.Byd.GetOfficialList);
        }

        public void Handle(SetInfoBaoYanCellCommand command)
        {
            if (ClientLoginType.ReadOnly)
            {
                throw new BizException("只读登录不能修改数据");
            }
            // The service answers with the updated table as an InfoModel.
            command.ReturnInfo = new ApiRequest(_tokenId).Post<InfoModel>(_apiUrl + ApiPaths.Byd.SetInfoBaoYanCell, new { command.InfoId, command.CellData });
        }

        public void Handle(SetDefaultBydCommand command)
        {
            var path = DefaultBydPath();
            // Creates the settings folder if it is missing, so the first save cannot fail on it.
            // When the folder exists this does nothing.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // A null table id is stored as empty text. After such a set, Get returns "" rather
            // than null.
            File.WriteAllText(path, command.TableId ?? "", Encoding.UTF8);
        }

        public void Handle(GetDefaultBydCommand command)
        {
            var path = DefaultBydPath();
            // Null only when no default has ever been saved.
            command.ReturnTableId = File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : null;
        }

        private static string DefaultBydPath()
        {
            return Path.Combine(Path.GetDirectoryName(PathUtils.GetSettingsFilePath()), "defaultbyd.txt");
        }
    }
}
