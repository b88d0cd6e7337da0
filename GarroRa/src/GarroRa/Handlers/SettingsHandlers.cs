/*
 * Reads and writes one UTF-8 JSON file at PathUtils.GetSettingsFilePath() through Newtonsoft.Json.
 */
using System.IO;
using System.Text;
using Newtonsoft.Json;
using SyroRex.Bus;
using GarroRa.Commands.AppSettings;
using GarroRa.Utils;

namespace GarroRa.Handlers
{
    /// <summary>The program's own settings, a JSON file under the data folder; without it, the defaults.</summary>
    public class SettingsHandlers :
        ICommandHandler<GetSettingsCommand>,
        ICommandHandler<SaveSettingsCommand>
    {
        public void Handle(GetSettingsCommand command)
        {
            var path = PathUtils.GetSettingsFilePath();
            // A missing file and a file holding JSON null both give a fresh Setting, so callers
            // never get null; malformed JSON throws from DeserializeObject.
            command.ReturnSetting = (File.Exists(path)
                ? JsonConvert.DeserializeObject<GetSettingsCommand.Setting>(File.ReadAllText(path, Encoding.UTF8))
                : null) ?? new GetSettingsCommand.Setting();
        }

        public void Handle(SaveSettingsCommand command)
        {
            var path = PathUtils.GetSettingsFilePath();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The whole command object is serialized, so the file holds its properties, which
            // GetSettingsCommand.Setting reads back by name; the folder is created first because a
            // first save may find none.
            File.WriteAllText(path, JsonConvert.SerializeObject(command, Formatting.Indented), Encoding.UTF8);
        }
    }
}
