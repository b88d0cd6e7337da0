// SeedGen: writes the demo data's cell files that carry links or an original record into stubs/ApiServer/seed.json
// (Files, base64), through the Cell stand-in: the project-name and part cells ((2,2), (2,3)) of one official template
// of each library linked as NYAppCell.Links.LinkUtils keeps links (1001: a01, d01; 1006: a01, d1), and 4006, the
// 原始记录 of table 1 (4001's sheet retitled, its records in column 3). Running it again gives the same content.
// From the repository root, after a build:
//   mcs -out:/tmp/SeedGen.exe -r:System.Windows.Forms.dll -r:stubs/AxCELL50LibU/bin/Debug/net48/AxCELL50LibU.dll tools/SeedGen/SeedGen.cs
//   MONO_PATH=stubs/AxCELL50LibU/bin/Debug/net48 xvfb-run -a mono /tmp/SeedGen.exe stubs/ApiServer/seed.json
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using AxCELL50LibU;

static class SeedGen
{
    static string _seed;

    static void Main(string[] args)
    {
        _seed = File.ReadAllText(args[0], Encoding.UTF8);
        Link("1001", "0,2,2=a01\n0,2,3=d01");
        Link("1006", "0,2,2=a01\n0,2,3=d1");
        var record = Load("4001");
        record.SetCellString(1, 1, 0, "钢筋原材料检验批原始记录");
        string[] records = { "检查记录", "HRB400，证明齐全", "屈服445MPa", "无裂纹、油污" };
        for (int i = 0; i < records.Length; i++)
        {
            record.SetCellString(3, 4 + i, 0, records[i]);
        }
        Save("4006", record);
        File.WriteAllText(args[0], _seed, new UTF8Encoding(false));
    }

    static void Link(string id, string links)
    {
        var cell = Load(id);
        cell.DefineStringVar("LinkNotes", links);
        Save(id, cell);
    }

    static AxCell Load(string id)
    {
        var cell = new AxCell();
        cell.CreateControl();
        cell.ReadFromBuffer(Convert.FromBase64String(Regex.Match(_seed, "\"" + id + "\": \"([^\"]*)\"").Groups[1].Value));
        return cell;
    }

    /// <summary>The file's line of Files in place of its own, or first in Files.</summary>
    static void Save(string id, AxCell cell)
    {
        object content = null;
        cell.SaveToBuffer(ref content);
        var line = "\"" + id + "\": \"" + Convert.ToBase64String((byte[])content) + "\"";
        var old = new Regex("\"" + id + "\": \"[^\"]*\"");
        _seed = old.IsMatch(_seed) ? old.Replace(_seed, line) : _seed.Replace("\"Files\": {\n", "\"Files\": {\n    " + line + ",\n");
    }
}
