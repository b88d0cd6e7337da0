/*
 * Bus handlers that write text into the linked cells of a 报验单 table. Each one walks the cell's
 * link models and writes into every cell whose link note matches a code. The text comes from
 * today's date, from the settings models passed in the command, or from the baoyan setting stored
 * in the cell. The last handler builds default table-name and work-name settings, and settings
 * already stored in the cell take precedence.
 */
using System;
using NYAppCell.BaoYan.Models;
using NYAppCell.Links;
using NYAppCommon.Commands.Cells;
using NYAppCommon.Common;
using SyroRex.Bus;

namespace NYAppCell.BaoYan
{
    /// <summary>The 报验单 fills: table name (e901), work name (e902), part (e903) and date cells.</summary>
    public class BydCellHandlers :
        ICommandHandler<FillDateTimeCommand>,
        ICommandHandler<FillPartNameCommand>,
        ICommandHandler<FillBydInfoCommand>,
        ICommandHandler<FillBaoYanInfoCommand>,
        ICommandHandler<CreateBydDefaultDataSettingsViaDataCommand>
    {
        public void Handle(FillDateTimeCommand command)
        {
            // Every matching cell gets the same date string, and any existing content in it is
            // overwritten.
            var today = DateTime.Today.ToString(CommonUtils.DateFormat);
            foreach (var link in command.Cell.GetCellLinkModels())
            {
                if (link.Note == "e1" || link.Note == "e13" || LinkCodes.SpecialSNotes.IsStructuredDate(link.Note))
                {
                    command.Cell.SetCellString(link.Col, link.Row, link.Sheet, today);
                }
            }
        }

        public void Handle(FillPartNameCommand command)
        {
            // A null or empty part name leaves every cell unchanged.
            if (!string.IsNullOrEmpty(command.PartName))
            {
                Fill(command.Cell, LinkCodes.PartName, command.PartName);
            }
        }

        public void Handle(FillBydInfoCommand command)
        {
            // The table-name setting wins. When it is absent or its text is null, the table title
            // is used, but only if FillTableTitle is set. Otherwise no table-name cell is touched.
            var tableName = command.BydTableNameDataSettingsModel?.GetText()
                ?? (command.FillTableTitle ? command.TableTitle : null);
            if (tableName != null)
            {
                Fill(command.Cell, LinkCodes.TableName, tableName);
            }
            if (command.BydWorkNameDataSettingsModel != null)
            {
                Fill(command.Cell, LinkCodes.WorkName, command.BydWorkNameDataSettingsModel.GetText());
            }
        }

        public void Handle(FillBaoYanInfoCommand command)
        {
            // When the cell holds no setting, nothing is filled. GetTableNameFunc and GetPartFunc
            // are called only when their auto-fill flag is true.
            var setting = BaoYanModel.GetBaoYanSetting(command.Cell);
            if (setting?.TableNameAutoFill == true)
            {
                Fill(command.Cell, LinkCodes.TableName, command.GetTableNameFunc() + setting.TableNameAutoFillSubffix);
            }
            if (setting?.WorkNameAutoFill == true)
            {
                Fill(command.Cell, LinkCodes.WorkName, command.GetPartFunc() + setting.WorkNameAutoFillSubffix);
            }
        }

        /// <summary>The work name of a new setting is what the template's work-name cell holds.</summary>
        public void Handle(CreateBydDefaultDataSettingsViaDataCommand command)
        {
            var p = command.ParamModel;
            // A default setting is built only when the cell holds no setting of that kind. The
            // default's form type includes the part name only when PartNameFromInfo is non-empty.
            command.ReturnResult = new CreateBydDefaultDataSettingsViaDataCommand.ResultModel
            {
                BydTableNameDataSettings = BydTableNameDataSettings.GetBaoYanSettingFromCell(p.Cell)
                    ?? new BydTableNameDataSettings { TableName = p.FbfxNameFromInfo },
                BydWorkNameDataSettings = BydWorkNameDataSettings.GetBaoYanSettingFromCell(p.Cell) ?? new BydWorkNameDataSettings
                {
                    formType = string.IsNullOrEmpty(p.PartNameFromInfo) ? WorkNameSettingFormType.WorkName : WorkNameSettingFormType.WorkNameWithPartName,
                    WorkName = p.Cell.GetFirstContentByLinkCode(LinkCodes.WorkName),
                    PartName = p.PartNameFromInfo,
                    TableName = p.FbfxNameFromInfo
                }
            };
        }

        private static void Fill(AxCELL50LibU.AxCell cell, string code, string text)
        {
            // Writes into every cell whose note equals the code. When no link matches, the table
            // is left unchanged.
            foreach (var link in cell.GetCellLinkModels())
            {
                if (link.Note == code)
                {
                    cell.SetCellString(link.Col, link.Row, link.Sheet, text);
                }
            }
        }
    }
}
