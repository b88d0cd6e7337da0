/*
 * Adds a 选择报验单 item to the WBS context menu for table nodes. The picker dialog receives the
 * official templates, the 报验单 list, the default template id, and read and write callbacks over the
 * unit project's link values. Each template's cell file is downloaded and decrypted only when the
 * dialog calls its GetCellFunc. On OK the chosen content is recorded on the table info, uploaded
 * encrypted under the returned file id, and the node reopened; cancelling changes nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using GarroRa.Commands.Apis.BaoYanDanMbs;
using GarroRa.Commands.Apis.Common;
using GarroRa.Commands.AppSettings;
using GarroRa.Commands.BaoYans;
using GarroRa.Commands.InfoCells;
using GarroRa.Commands.Links;
using GarroRa.Forms.Common;
using GarroRa.Utils;
using NYAppCell.Forms.Common.SelectTables;
using SyroRex.Exceptions;
using SyroRex.Securitys;

namespace GarroRa.Forms
{
    /// <summary>
    /// 选择报验单 on a table node of the WBS tree: an official or self-built 报验单, auto-filled for
    /// the table, becomes the table's 报验单 (its 报验单 tab).
    /// </summary>
    public partial class WbsForm
    {
        private void AddBydMenuItems()
        {
            var item = new ToolStripMenuItem { Name = "SelectBydMenuItem", Text = "选择报验单", Visible = false };
            item.Click += (sender, e) => ShowSelectByd(WbsTreeView.CurrentNode);
            WbsMenu.Items.Add(item);
            // Visibility is decided each time the menu opens: the item is hidden for read-only
            // logins and for nodes without table info. A missing current node is swapped for a
            // blank one, so InfoOf is always given a node.
            WbsMenu.Opening += (sender, e) => item.Visible = !ClientLoginType.ReadOnly && InfoOf(WbsTreeView.CurrentNode ?? new TreeNode()) != null;
        }

        private void ShowSelectByd(TreeNode node)
        {
            var info = InfoOf(node);
            if (info == null)
            {
                throw new BizException("表格不存在或已被删除！");
            }
            var officials = _commandSender.SendAndGetResult(new GetOfficialBaoYanDansCommand(), m => m.ReturnTables)
                .Select(t => new SelectTableModel
                {
                    Id = t.Id,
                    ParentId = t.ParentId,
                    Title = t.Title,
                    IsFolder = t.IsFolder,
                    GetCellFunc = () => DownloadCell(t.CellFileId.Value)
                }).ToList();
            // The link values are fetched once per dialog, and a null answer becomes an empty map.
            // The save callback sends one code at a time and updates the local map, so later
            // lookups in the same dialog see the new text.
            var values = _commandSender.SendAndGetResult(new GetLinkValuesCommand { UnitProjectId = _unitProjectId }, m => m.ReturnValues)
                ?? new Dictionary<string, string>();
            using (var dialog = new SelectTableForBYDDialog(_commandSender, _logFactory, node.Text, info.PartName, info.Title, officials,
                _commandSender.SendAndGetResult(new GetBaoYanDanListCommand(), m => m.ReturnBaoYanDanList),
                code => values.TryGetValue(code, out var text) ? text : null,
                (code, text) =>
                {
                    _commandSender.Send(new SaveLinkValuesCommand { UnitProjectId = _unitProjectId, Values = new Dictionary<string, string> { { code, text } } });
                    values[code] = text;
                },
                _commandSender.SendAndGetResult(new GetDefaultBydCommand(), m => m.ReturnTableId)))
            {
                dialog.Text = "选择报验单：" + node.Text;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // The server call returns the info with the file id to write to. The local info
                // copies that id, so OpenNodeContent shows the new sheet.
                var stored = _commandSender.SendAndGetResult(new SetInfoBaoYanCellCommand { InfoId = info.Id, CellData = dialog.ReturnResult.CellContent }, m => m.ReturnInfo);
                _commandSender.Send(new SaveFileDataCommand { FileId = stored.BaoYanCellFileId.Value, FileData = SecurityHelper.EncryptCell(dialog.ReturnResult.CellContent, SecurityHelper.EncryptCellVersion.OfficialVersion2) });
                info.BaoYanCellFileId = stored.BaoYanCellFileId;
                OpenNodeContent(node);
            }
        }

        private byte[] DownloadCell(long fileId)
        {
            using (var client = new WebClient())
            {
                return SecurityHelper.DecryptCell(client.DownloadData(_commandSender.SendAndGetResult(new GetFileUrlCommand { FileId = fileId }, m => m.ReturnFileUrl)));
            }
        }
    }
}
