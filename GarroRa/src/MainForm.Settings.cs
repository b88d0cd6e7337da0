/*
 * Adds the 设置, 工具 and 帮助 menu items and runs the dialogs behind them, each reading and writing
 * through the bus for the unit project in _settings. The two bulk tools, 调整报验日期 and 替换表格内容, take
 * every table file of the unit project along one read-edit-save path. ReadTable gets the decrypted
 * bytes from the local copy or the service. ChangeTable opens them as a cell and lets a callback
 * edit it; only when it reports a change is the content uploaded and cached encrypted.
 * ShowSubmitCommand opens the signed or unsigned submit form for the tables it names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AxCELL50LibU;
using GarroRa.Commands.Apis.Common;
using GarroRa.Commands.Apis.Info;
using GarroRa.Commands.Apis.Master;
using GarroRa.Commands.Axes;
using GarroRa.Commands.Apis.Signature;
using GarroRa.Commands.InfoCells;
using GarroRa.Commands.Links;
using GarroRa.Commands.Mains;
using GarroRa.Models;
using GarroRa.Utils;
using NortaNia;
using SyroRex.Securitys;
using GarroRa.Commands.UnitProjects;
using GarroRa.Forms.Common;
using SyroRex.Bus;
using SyroRex.Exceptions;
using SyroRex.Delegates;
using SyroRex.Extensions;

namespace GarroRa.Forms
{
    /// <summary>Submitting for archiving, the settings and the other dialogs the main window opens.</summary>
    public partial class MainForm :
        ICommandHandler<ShowSubmitCommand>
    {
        /// <summary>The main window's menus of this area: 设置 and 帮助, on the window's one menu strip.</summary>
        private void AddSettingsMenus()
        {
            // Each call finds or creates its top menu by text, so the four 设置 items share one
            // menu, and the order of these calls is the order shown.
            AddMenuItem("设置", "SoftwareSettingMenuItem", "软件设置", ShowSoftwareSetting);
            AddMenuItem("设置", "ProjectSettingMenuItem", "工程概况", ShowProjectSetting);
            AddMenuItem("设置", "UnitProjectLinksMenuItem", "工程信息", ShowUnitProjectLinks);
            AddMenuItem("设置", "AxesMenuItem", "轴线", ShowAxes);
            AddMenuItem("工具", "SetDateMenuItem", "调整报验日期", ShowSetDate);
            AddMenuItem("工具", "TextReplaceMenuItem", "替换表格内容", ShowTextReplace);
            AddMenuItem("帮助", "NewTeachingMenuItem", "新手教学", () =>
            {
                using (var dialog = new NewTeachingDialog())
                {
                    dialog.ShowDialog(this);
                }
            });
        }

        /// <summary>An item under the top menu of that title, the menu strip and the top menu made when missing.</summary>
        private ToolStripMenuItem AddMenuItem(string menuTitle, string name, string text, System.Action click)
        {
            // The strip is created on first use and added to Controls, so this works before any
            // strip exists.
            if (MainMenuStrip == null)
            {
                MainMenuStrip = new MenuStrip { Name = "MainMenuStrip" };
                Controls.Add(MainMenuStrip);
            }
            // Menus are matched by displayed text; a later call with the same title reuses the
            // menu instead of adding a second one.
            var menu = MainMenuStrip.Items.OfType<ToolStripMenuItem>().FirstOrDefault(m => m.Text == menuTitle);
            if (menu == null)
            {
                menu = new ToolStripMenuItem(menuTitle);
                MainMenuStrip.Items.Add(menu);
            }
            var item = new ToolStripMenuItem(text) { Name = name };
            // The click handler ignores sender and arguments and just runs the action.
            item.Click += (sender, e) => click();
            menu.DropDownItems.Add(item);
            return item;
        }

        /// <summary>
        /// 工程概况: the project's template (通用 or 石油化工) filled with the unit project's link values; OK
        /// saves the values and the template chosen.
        /// </summary>
        private void ShowProjectSetting()
        {
            // values maps a link note to its text for this unit project; type 1 selects the
            // SHI_YOU_HUA_GONG template and any other value the TONG_YONG one.
            var values = _bus.SendAndGetResult(new GetLinkValuesCommand { UnitProjectId = _settings.UnitProjectId }, m => m.ReturnValues);
            var type = _bus.SendAndGetResult(new GetProjectInformationTypeCommand { ProjectId = _settings.ProjectId }, m => m.ReturnType);
            // A note with no stored value gives null instead of throwing.
            XFunc<string, string> getValue = note =>
            {
                string value;
                return values.TryGetValue(note, out value) ? value : null;
            };
            // form.Tag carries the template chosen: SHI_YOU_HUA_GONG is saved as 1 and anything
            // else as 0. Setting DialogResult then closes the modal dialog.
            XAction<Form, Dictionary<string, string>> save = (form, tagValues) =>
            {
                _bus.Send(new SaveLinkValuesCommand { UnitProjectId = _settings.UnitProjectId, Values = tagValues });
                _bus.Send(new SaveProjectInformationTypeCommand { ProjectId = _settings.ProjectId, Type = (string)form.Tag == ShiYouHuaGong ? 1 : 0 });
                form.DialogResult = DialogResult.OK;
            };
            // The last argument is the template the dialog starts on, the string form of type.
            using (var dialog = new ProjectSettingDialog(_bus, _bus, _logFactory, "工程概况", getValue, save, type == 1 ? ShiYouHuaGong : "TONG_YONG"))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Compared with form.Tag and passed to the dialog; the other template's string, TONG_YONG,
        /// is written inline.
        /// </summary>
        private const string ShiYouHuaGong = "SHI_YOU_HUA_GONG";

        /// <summary>工程信息: the link dictionary's three groups; each edit is saved as the unit project's value.</summary>
        private void ShowUnitProjectLinks()
        {
            // Links and values are read once when the dialog opens.
            var links = _bus.SendAndGetResult(new GetLinksCommand(), m => m.ReturnLinks);
            var values = _bus.SendAndGetResult(new GetLinkValuesCommand { UnitProjectId = _settings.UnitProjectId }, m => m.ReturnValues);
            XFunc<string, string> getValue = id =>
            {
                string value;
                return values.TryGetValue(id, out value) ? value : null;
            };
            // Each edit is saved on its own and also written into values, so getValue returns the
            // new text if the dialog asks again.
            XAction<string, string> save = (id, text) =>
            {
                _bus.Send(new SaveLinkValuesCommand { UnitProjectId = _settings.UnitProjectId, Values = new Dictionary<string, string> { { id, text } } });
                values[id] = text;
            };
            using (var dialog = new UnitProjectLinksSettingDialog(links, getValue, save))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>轴线: the unit project's axes, kept by the web service.</summary>
        private void ShowAxes()
        {
            // The form gets four delegates, list, delete, add and update, each one bus command;
            // add stores the new axis id back on the model.
            using (var form = new AxesManageForm4CloudEdition(
                () => _bus.SendAndGetResult(new GetAxesCommand { UnitProjectId = _settings.UnitProjectId }, m => m.ReturnAxes),
                model => _bus.Send(new DeleteAxisCommand { AxisId = model.AxisId }),
                model => model.ReturnAxisId = _bus.SendAndGetResult(new AddAxisCommand { UnitProjectId = _settings.UnitProjectId, AxisName = model.AxisName }, m => m.ReturnAxisId),
                model => _bus.Send(new UpdateAxisCommand { AxisId = model.AxisId, AxisItemNames = model.AxisItemNames })))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>The cell variable of a table that holds its date (报验日期).</summary>
        public const string DateVarName = "日期";

        /// <summary>
        /// Month and day have no leading zeros; date text in any other form does not parse, and
        /// that table shows no date.
        /// </summary>
        private const string DateFormat = "yyyy年M月d日";

        /// <summary>
        /// 调整报验日期: the unit project's tables with the dates their main tables hold; the chosen
        /// dates go into the date cell of the kinds ticked (主表, 报验单, 原始记录) that have one.
        /// </summary>
        private void ShowSetDate()
        {
            // Read once and reused after the dialog to find each item's table.
            var infos = UnitProjectInfos();
            var items = infos.Select(info =>
            {
                DateTime date;
                // Only the main table is read for the date shown, though other kinds may be
                // written; each read opens a whole table file.
                var text = ReadTableVar(info.TableCellFileId, DateVarName);
                return new SetDateForm.ItemModel
                {
                    Id = info.Id.ToString(),
                    Name = info.Title,
                    Date = DateTime.TryParseExact(text, DateFormat, null, System.Globalization.DateTimeStyles.None, out date) ? date : (DateTime?)null
                };
            }).ToList();
            using (var form = new SetDateForm(items))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                // Counts files changed, not tables: a table with all three kinds ticked and a date
                // cell in each counts 3.
                var changed = 0;
                // Only rows with a date are applied; a row with no date leaves its cells as they
                // are.
                foreach (var item in form.Result.Dates.Where(m => m.Date.HasValue))
                {
                    // Ids travel through the form as strings, so the match compares Id.ToString().
                    var info = infos.First(m => m.Id.ToString() == item.Id);
                    foreach (var fileId in TableFiles(info, form.Result.Primary, form.Result.BaoYan, form.Result.YuanShi))
                    {
                        if (ChangeTable(fileId, cell =>
                        {
                            int col = 0, row = 0, sheet = 0;
                            // A file with no cell variable named 日期 is left unsaved and not
                            // counted.
                            if (!cell.GetCellVar(DateVarName, ref col, ref row, ref sheet))
                                return false;
                            cell.SetCellString(col, row, sheet, item.Date.Value.ToString(DateFormat));
                            return true;
                        }))
                            changed++;
                    }
                }
                _bus.Send(new ShowNotifyCommand("已调整" + changed + "份表格的日期"));
            }
        }

        /// <summary>
        /// Recent keywords and replacement texts, newest first; they last only as long as this
        /// window and go to the form as copies.
        /// </summary>
        private readonly List<string> _replaceKeywords = new List<string>();
        private readonly List<string> _replaceTexts = new List<string>();

        /// <summary>
        /// 替换表格内容: the keyword is replaced in every sheet of the unit project's tables (主表, 报验单,
        /// 原始记录): inside any text (fuzzy) or where a cell holds just the keyword (exact).
        /// </summary>
        private void ShowTextReplace()
        {
            using (var form = new TextReplaceForm(_replaceKeywords.ToList(), _replaceTexts.ToList()))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                var result = form.ReturnResult;
                // Remove then Insert(0) moves a reused entry to the front without a duplicate;
                // e.g. [b, a] with a chosen gives [a, b].
                _replaceKeywords.Remove(result.Keywords);
                _replaceKeywords.Insert(0, result.Keywords);
                _replaceTexts.Remove(result.ReplaceText);
                _replaceTexts.Insert(0, result.ReplaceText);
                var changed = 0;
                foreach (var info in UnitProjectInfos())
                {
                    foreach (var fileId in TableFiles(info, true, true, true))
                    {
                        // A null replacement counts as empty, so the keyword is deleted; every
                        // kind of file is searched, whatever the form chose.
                        if (ChangeTable(fileId, cell => ReplaceText(cell, result.Keywords, result.ReplaceText ?? "", result.IsExactMatch)))
                            changed++;
                    }
                }
                _bus.Send(new ShowNotifyCommand("已替换" + changed + "份表格的内容"));
            }
        }

        private static bool ReplaceText(AxCell cell, string keyword, string replaceText, bool isExactMatch)
        {
            var replaced = false;
            // Rows and columns start at 1 and stop before GetRows and GetCols; sheets start at 0
            // and cover every sheet.
            for (var sheet = 0; sheet < cell.GetTotalSheets(); sheet++)
            {
                for (var row = 1; row < cell.GetRows(sheet); row++)
                {
                    for (var col = 1; col < cell.GetCols(sheet); col++)
                    {
                        var text = cell.GetCellString(col, row, sheet);
                        // Exact mode needs the whole cell to equal the keyword; fuzzy mode needs
                        // the cell to contain it and skips null cells. E.g. keyword "C30" in "C30
                        // concrete" is replaced only in fuzzy mode.
                        if (isExactMatch ? text != keyword : text == null || !text.Contains(keyword))
                            continue;
                        // Fuzzy mode replaces every occurrence inside the text.
                        cell.SetCellString(col, row, sheet, isExactMatch ? replaceText : text.Replace(keyword, replaceText));
                        replaced = true;
                    }
                }
            }
            // True when any cell changed, which tells ChangeTable to save.
            return replaced;
        }

        private List<InfoModel> UnitProjectInfos()
        {
            return _bus.SendAndGetResult(new GetInfosCommand { UnitProjectId = _settings.UnitProjectId }, m => m.ReturnInfos) ?? new List<InfoModel>();
        }

        /// <summary>
        /// The main table is always yielded; 报验单 and 原始记录 only when ticked and present, so one
        /// table gives zero to three files.
        /// </summary>
        private static IEnumerable<long> TableFiles(InfoModel info, bool primary, bool baoYan, bool yuanShi)
        {
            if (primary)
                yield return info.TableCellFileId;
            if (baoYan && info.BaoYanCellFileId.HasValue)
                yield return info.BaoYanCellFileId.Value;
            if (yuanShi && info.YuanShiCellFileId.HasValue)
                yield return info.YuanShiCellFileId.Value;
        }

        /// <summary>The table file's content: the local copy, else the service's (kept locally).</summary>
        private byte[] ReadTable(long fileId)
        {
            // The local copy is tried first; only a miss goes to the service.
            var data = _bus.SendAndGetResult(new GetFileDataCommand { FileId = fileId }, m => m.ReturnFileData);
            if (data == null)
            {
                // A miss asks the service for the file's URL and downloads it with WebClient; a
                // failed download throws to the caller.
                var url = _bus.SendAndGetResult(new GetFileUrlCommand { FileId = fileId }, m => m.ReturnFileUrl);
                using (var client = new System.Net.WebClient())
                {
                    data = client.DownloadData(url);
                }
                // A read-only login reads but never fills the local copy, so it downloads again
                // next time.
                if (!ClientLoginType.ReadOnly)
                    _bus.Send(new SaveFileDataCommand { FileId = fileId, FileData = SecurityHelper.EncryptCell(data, SecurityHelper.EncryptCellVersion.OfficialVersion2) });
            }
            return SecurityHelper.DecryptCell(data);
        }

        private string ReadTableVar(long fileId, string name)
        {
            var cell = CellUtils.GetCell(ReadTable(fileId));
            try
            {
                int col = 0, row = 0, sheet = 0;
                // A missing variable gives null rather than an error.
                return cell.GetCellVar(name, ref col, ref row, ref sheet) ? cell.GetCellString(col, row, sheet) : null;
            }
            finally
            {
                // The cell is released even when reading it throws.
                CellUtils.Release(cell);
            }
        }

        /// <summary>Opens the table file, lets change edit it and, when it did, saves it locally and to the service.</summary>
        private bool ChangeTable(long fileId, Func<AxCell, bool> change)
        {
            var cell = CellUtils.GetCell(ReadTable(fileId));
            try
            {
                // Nothing is saved unless change reports an edit; the callers count the true
                // results.
                if (!change(cell))
                    return false;
                var content = CellUtils.GetContent(cell);
                // The service gets the content as CellUtils returns it, and the local copy gets it
                // encrypted with OfficialVersion2.
                _bus.Send(new UploadFileDataCommand { FileId = fileId, FileData = content });
                _bus.Send(new SaveFileDataCommand { FileId = fileId, FileData = SecurityHelper.EncryptCell(content, SecurityHelper.EncryptCellVersion.OfficialVersion2) });
                return true;
            }
            finally
            {
                // The cell is released whether change returned, failed or threw.
                CellUtils.Release(cell);
            }
        }

        private void ShowSoftwareSetting()
        {
            // The bus is passed twice, once for each of the dialog's first two parameters.
            using (var dialog = new SoftwareSettingDialog(_bus, _bus, _logFactory))
            {
                dialog.ShowDialog(this);
            }
        }

        void ICommandHandler<ShowSubmitCommand>.Handle(ShowSubmitCommand command)
        {
            // With Infos given they are used as they are; otherwise the tables whose main file is
            // TableCellFileId are looked up, e.g. one file shared by two tables gives both.
            var infos = command.Infos ?? UnitProjectInfos().FindAll(m => m.TableCellFileId == command.TableCellFileId);
            if (infos.Count == 0)
            {
                // An empty list stops here with a message for the user, before any form opens.
                throw new BizException("表格不存在或已被删除！");
            }
            // Without given Infos the first match's id is used; with them, the command's InfoId.
            var infoId = command.Infos == null ? infos[0].Id : command.InfoId;
            this.Invoke(() =>
            {
                XFunc<string, long> getXmlTemplate = id => _bus.SendAndGetResult(new GetXmlTemplateCommand { Id = id }, m => m.ReturnContent);
                // IsSigned picks the form; only the unsigned one takes infoId, and both get the
                // same XML template getter and the command's cell content function.
                using (var form = command.IsSigned
                    ? (Form)new SubmitSignatureForm(_bus, _logFactory, _settings.ProjectId, _settings.UnitProjectId, infos, command.IsMbViewMode, command.GetCellContentFunc, getXmlTemplate)
                    : new SubmitNotSignatureForm(_bus, _logFactory, _settings.ProjectId, _settings.UnitProjectId, infos, command.IsMbViewMode, infoId, command.GetCellContentFunc, getXmlTemplate))
                {
                    form.ShowDialog(this);
                }
            });
        }
    }
}
