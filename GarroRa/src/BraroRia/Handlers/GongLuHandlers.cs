/*
 * Handles three bus commands for the highway report sheet and its evaluation table.
 * BuildProjectValueCommand makes one value per point for each project from its design values and
 * deviation setting, random when the config asks, with a chosen share passing. Each value outside
 * the bounds is flagged OverProof. HandleBaoGaoDangCommand writes those values into each project's
 * area on the report sheet, drops earlier sub-page sheets, and lists whatever does not fit on new
 * sub-pages built from a template. HandlePingDingBiaoCommand fills the evaluation table's cell
 * variables, keyed by project number, and GetValueText and GetNumberText format every number with
 * the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AxCELL50LibU;
using BraroRia.Commands.GongLus;
using BraroRia.GongLus;
using BraroRia.Models;
using BraroRia.Utils;
using NortaNia;
using NortaNia.Models;
using SyroRex.Bus;

namespace BraroRia.Handlers
{
    /// <summary>
    /// The highway report sheet and evaluation table: measured values by the deviation setting, the
    /// sheet and its sub-pages, the evaluation table from a sheet's values.
    /// </summary>
    public class GongLuHandlers :
        ICommandHandler<BuildProjectValueCommand>,
        ICommandHandler<HandleBaoGaoDangCommand>,
        ICommandHandler<HandlePingDingBiaoCommand>
    {
        /// <summary>The label of the sub-page sheets, numbered from 1; a new build replaces them.</summary>
        public const string SubPageLabel = "附页";

        /// <summary>The sub-page template's cell variables: the table name and the value rows.</summary>
        private const string SubPageTableNameVar = "TableName";

        private const string SubPageValuesVar = "Values";

        /// <summary>
        /// One generator serves the whole handler's lifetime, so later builds continue its sequence
        /// instead of reseeding on each call.
        /// </summary>
        private readonly Random _random = new Random();

        #region values

        public void Handle(BuildProjectValueCommand command)
        {
            // Every project gets its own list built with the same config. A duplicate key among
            // ProjectInfos makes ToDictionary throw.
            command.ReturnProjectValues = command.ProjectInfos.ToDictionary(m => m.Key, m => BuildValues(command.Config, m.Value));
        }

        private List<BuildProjectValueCommand.ValueModel> BuildValues(BuildProjectValueCommand.ConfigModel config,
            BuildProjectValueCommand.ProjectInfoModel info)
        {
            // DesignValues must hold at least this many entries, because the loop below indexes it
            // from 0 to points - 1.
            var points = info.Point;
            var failIndexes = new HashSet<int>();

            if (config.FillRandom)
            {
                // A pass count whose share lies within the range, where one does; else the least above the start.
                var low = Math.Max(0, (int)Math.Ceiling(points * config.RandomPassPercentStart / 100 - 1e-9));
                var high = Math.Min(points, (int)Math.Floor(points * config.RandomPassPercentEnd / 100 + 1e-9));
                var passCount = Math.Min(points, low <= high ? _random.Next(low, high + 1) : low);

                // The set absorbs repeated draws, so the loop runs until points - passCount
                // distinct indexes are marked. When everything passes, the loop never runs, even
                // with 0 points.
                while (failIndexes.Count < points - passCount)
                {
                    failIndexes.Add(_random.Next(points));
                }
            }

            var values = new List<BuildProjectValueCommand.ValueModel>();

            for (var i = 0; i < points; i++)
            {
                var designValue = info.DesignValues[i];
                double lower, upper;
                // Bounds are worked out for every point, even when no value is filled, so
                // OverProof always compares against the same range.
                GetBounds(info.RandomSetting, designValue, out lower, out upper);

                // This stays null when FillRandom is off. The cell is then written blank, and the
                // lifted comparisons below give false, so OverProof is false.
                double? value = null;

                if (config.FillRandom)
                {
                    // A range narrower than 2 takes Less2RandomDecimalDigits instead. For example,
                    // bounds 9.5 to 10.5 have width 1 and use that count.
                    var digits = upper - lower < 2 ? config.Less2RandomDecimalDigits : config.RandomDecimalDigits;
                    value = RandomValue(lower, upper, digits, failIndexes.Contains(i));
                }

                // OverProof is judged from the produced value against the bounds, not from the
                // fail set. The 1e-9 tolerance lets a value rounded onto a bound count as within.
                values.Add(new BuildProjectValueCommand.ValueModel
                {
                    Value = value,
                    DesignValue = designValue,
                    OverProof = value < lower - 1e-9 || value > upper + 1e-9
                });
            }

            return values;
        }

        /// <summary>
        /// The bounds are the design value plus Min and plus Max. When IsPercenty is set, Min and
        /// Max are read as percents of the design value. For example, design 50 with percent Min
        /// -10 and Max 10 gives scale 0.5 and bounds 45 and 55. Without percent, design 100 with
        /// Min -5 and Max 5 gives 95 and 105. A null setting gives both bounds equal to the design
        /// value. Sorting after the addition keeps lower ≤ upper, even for negative design values.
        /// </summary>
        private static void GetBounds(RandomSetting setting, double designValue, out double lower, out double upper)
        {
            var scale = setting?.IsPercenty == true ? designValue / 100 : 1;
            var min = designValue + (setting?.Min ?? 0) * scale;
            var max = designValue + (setting?.Max ?? 0) * scale;

            lower = Math.Min(min, max);
            upper = Math.Max(min, max);
        }

        /// <summary>A value with the digits given, within the bounds or (fail) outside them by up to their width.</summary>
        private double RandomValue(double lower, double upper, int digits, bool fail)
        {
            // The work happens in whole steps of 10^-digits. With digits 1 and bounds 45 to 55,
            // the steps run from 450 to 550. The 1e-9 absorbs binary error such as 45 / 0.1
            // landing just below 450.
            var step = Math.Pow(10, -digits);
            var lowStep = (long)Math.Ceiling(lower / step - 1e-9);
            var highStep = (long)Math.Floor(upper / step + 1e-9);
            long valueStep;

            if (!fail)
            {
                // A passing value is uniform over lowStep..highStep inclusive. When no step fits
                // between the bounds, lowStep is taken instead; it lies above upper, so the value
                // ends up flagged OverProof.
                valueStep = lowStep <= highStep ? lowStep + (long)(_random.NextDouble() * (highStep - lowStep + 1)) : lowStep;
            }
            else
            {
                // The offset runs from 1 up to the range's width in steps, with a minimum of 1.
                // The value goes below on a coin flip, but only when the step stays at 0 or more;
                // otherwise it goes above. With steps 450 to 550, a failing value lands in
                // 350..449 or 551..650.
                var offset = 1 + (long)(_random.NextDouble() * Math.Max(1, highStep - lowStep));
                valueStep = _random.Next(2) == 0 && lowStep - offset >= 0 ? lowStep - offset : highStep + offset;
            }

            // Rounding again removes the multiply's binary error, so step 451 at 0.1 gives 45.1.
            return Math.Round(valueStep * step, digits);
        }

        /// <summary>
        /// A null value gives an empty cell. Otherwise the invariant text is returned, with ○ or △
        /// appended to an OverProof value depending on the icon type; any other icon type adds
        /// nothing.
        /// </summary>
        private static string GetValueText(double? value, bool overProof, FailNumberIconType iconType)
        {
            if (value == null)
            {
                return "";
            }

            var text = value.Value.ToString(CultureInfo.InvariantCulture);

            if (overProof && iconType == FailNumberIconType.Circle)
            {
                return text + "○";
            }

            return overProof && iconType == FailNumberIconType.Triangle ? text + "△" : text;
        }

        /// <summary>
        /// Used for design values and the pass percent. Null gives an empty string.
        /// </summary>
        private static string GetNumberText(double? value)
        {
            return value?.ToString(CultureInfo.InvariantCulture) ?? "";
        }

        #endregion

        #region report sheet

        public void Handle(HandleBaoGaoDangCommand command)
        {
            var cell = command.Cell;
            var setting = GongLuUtils.GetBaoGaoDang(cell, true);

            // Walking backwards means a deletion never shifts an index still to be visited, and
            // sheet 0 is never deleted. Dropping every old sub-page first lets the new ones be
            // numbered again from 1.
            for (var i = cell.GetTotalSheets() - 1; i > 0; i--)
            {
                if (cell.GetSheetLabel(i).StartsWith(SubPageLabel))
                {
                    cell.DeleteSheet(i, 1);
                }
            }

            // The values beyond each project's area, by project name.
            var overflows = new List<KeyValuePair<string, List<string>>>();

            foreach (var project in command.ProjectDatas)
            {
                // A project with no matching setting is skipped entirely. None of its values,
                // including any overflow, are written.
                var projectSetting = setting.Projects?.Find(m => m.Number == project.Number);

                if (projectSetting == null)
                {
                    continue;
                }

                // The user's suffix is found by the same number. A missing suffix concatenates as
                // nothing, leaving the setting's name.
                var name = projectSetting.Name + command.UserData?.ProjectDatas?.Find(m => m.Number == project.Number)?.NameSuffix;

                if (projectSetting.NameSuffixPosition != null)
                {
                    cell.SetCellString(projectSetting.NameSuffixPosition, name);
                }

                if (projectSetting.DesignValuePosition != null)
                {
                    cell.SetCellString(projectSetting.DesignValuePosition, GetNumberText(project.DesignValue));
                }

                // A null ValueCells list yields no texts, so the whole area is written blank.
                var texts = (project.ValueCells ?? new List<HandleBaoGaoDangCommand.ValueCellModel>())
                    .Select(m => GetValueText(m.Value, m.OverProof, command.FailNumberIconType)).ToList();
                var positions = cell.GetCellPositions(projectSetting.RandomArea);

                // For Column areas, values fill column by column, top to bottom. Otherwise the
                // order GetCellPositions returns is kept.
                if (projectSetting.ValueAreaType == ValueAreaType.Column)
                {
                    positions = positions.OrderBy(m => m.Col).ThenBy(m => m.Row).ToList();
                }

                // Every position is written, with blanks after the last value, so values left by
                // an earlier fill are cleared.
                for (var i = 0; i < positions.Count; i++)
                {
                    cell.SetCellString(positions[i], i < texts.Count ? texts[i] : "");
                }

                // Only the excess goes to sub-pages. With 25 values in a 20-cell area, values 21
                // to 25 are listed under the project's name.
                if (texts.Count > positions.Count)
                {
                    overflows.Add(new KeyValuePair<string, List<string>>(name, texts.Skip(positions.Count).ToList()));
                }
            }

            // With no overflow, no sub-page is made, and the old ones are already gone.
            if (overflows.Count > 0)
            {
                AddSubPages(command, overflows);
            }
        }

        /// <summary>
        /// Lists the values on sub-pages, a row of the template's value area each: the project's name
        /// (on its first row), then as many values as the row has columns left.
        /// </summary>
        private static void AddSubPages(HandleBaoGaoDangCommand command, List<KeyValuePair<string, List<string>>> overflows)
        {
            var tableName = command.GetTableNameFunc?.Invoke();
            // The template is opened here only to read the value area's bounds and is then
            // released. Each page opens its own copy.
            var template = CellUtils.GetCell(command.SubPageCellTemplate);
            var area = template.GetAreaVarArea(SubPageValuesVar);
            // The first column of the area holds the project name, so it is left out of the width.
            // StartCol 1 and EndCol 6 give 5 values per row, and the width is never below 1.
            var lineWidth = Math.Max(1, area.EndCol - area.StartCol);
            // Each project becomes ceil(count / width) rows, and only its first row carries the
            // name. For example, 12 values at width 5 give rows of 5, 5 and 2, named, blank and
            // blank.
            var lines = overflows.SelectMany(m => Enumerable.Range(0, (m.Value.Count + lineWidth - 1) / lineWidth).Select(i =>
                new KeyValuePair<string, List<string>>(i == 0 ? m.Key : "", m.Value.Skip(i * lineWidth).Take(lineWidth).ToList())));
            AxCell page = null;
            var row = 0;
            var pageNumber = 0;

            template.Release();

            foreach (var line in lines)
            {
                // A page holds rows StartRow to EndRow inclusive. The full page is appended before
                // the next is opened, so page numbers follow the order of the lines.
                if (page == null || row > area.EndRow)
                {
                    if (page != null)
                    {
                        AppendSubPage(command.Cell, page, ++pageNumber);
                    }

                    page = CellUtils.GetCell(command.SubPageCellTemplate);
                    row = area.StartRow;

                    var tableNamePosition = page.GetCellPositionByCellVar(SubPageTableNameVar);

                    if (tableNamePosition != null && tableName != null)
                    {
                        page.SetCellString(tableNamePosition, tableName);
                    }

                    // Lets the caller fill further cells on each new page after the table name is
                    // set.
                    command.SubPageFillInfoAction?.Invoke(page);
                }

                // Writing the name even when it is blank keeps the template's own text out of a
                // continuation row's first column.
                page.SetCellString(area.StartCol, row, area.Sheet, line.Key);

                for (var i = 0; i < line.Value.Count; i++)
                {
                    page.SetCellString(area.StartCol + 1 + i, row, area.Sheet, line.Value[i]);
                }

                row++;
            }

            // The last page is appended here, because inside the loop a page is appended only when
            // another line needs a new one.
            if (page != null)
            {
                AppendSubPage(command.Cell, page, ++pageNumber);
            }
        }

        /// <summary>Adds the page's first sheet after the cell's last, formats, sizes and content.</summary>
        private static void AppendSubPage(AxCell cell, AxCell page, int pageNumber)
        {
            // The new sheet goes after all the others, so its index is the old count. The current
            // sheet is restored at the end, so the visible sheet does not change.
            var index = cell.GetTotalSheets();
            var current = cell.GetCurSheet();

            cell.InsertSheet(index, 1);
            cell.SetSheetLabel(index, SubPageLabel + pageNumber);
            // The sheet is sized to the page's first sheet before the paste, so the copied range
            // fits.
            cell.SetCols(page.GetCols(0), index);
            cell.SetRows(page.GetRows(0), index);

            page.SetCurSheet(0);
            page.CopyRange(1, 1, page.GetCols(0) - 1, page.GetRows(0) - 1);

            cell.SetCurSheet(index);
            cell.Paste(1, 1, 3, 1, 0);
            cell.Paste(1, 1, 1, 0, 0);
            cell.MoveToCell(1, 1);
            cell.SetCurSheet(current);

            // The page is released after pasting and must not be used again. AddSubPages opens a
            // fresh one for the next page.
            page.Release();
        }

        #endregion

        #region evaluation table

        /// <summary>
        /// Fills the evaluation table's cell variables of each project: "{number}.名称后缀", "{number}.设计值",
        /// "{number}.规定值" (the allowed deviation), the area "{number}.实测值" (as many values as it
        /// holds) and "{number}.合格率" (the percent of values within the deviation).
        /// </summary>
        public void Handle(HandlePingDingBiaoCommand command)
        {
            var cell = command.Cell;

            foreach (var project in command.ProjectValues)
            {
                var prefix = project.Number + ".";
                // Only values that are set take part, both in the area and in the pass percent.
                var values = (project.ValueCells ?? new List<HandlePingDingBiaoCommand.ValueCellModel>()).FindAll(m => m.Value.HasValue);

                // SetVarText skips variables the table lacks, so a table may omit any of these.
                SetVarText(cell, prefix + "名称后缀", project.NameSuffix ?? "");
                SetVarText(cell, prefix + "设计值", GetNumberText(project.DesignValue));
                SetVarText(cell, prefix + "规定值", project.RandomText ?? "");

                var positions = cell.GetCellPositions(cell.GetAreaVarArea(prefix + "实测值"));

                for (var i = 0; i < positions.Count; i++)
                {
                    // Blanks after the last value clear the rest of the area. Values beyond the
                    // area's size are not shown, but they still count in the pass percent.
                    cell.SetCellString(positions[i],
                        i < values.Count ? GetValueText(values[i].Value, values[i].OverProof, command.FailNumberIconType) : "");
                }

                // This is the share of set values that are not OverProof, rounded to one decimal.
                // For example, 17 of 18 gives 94.4. No values gives null, which is written as
                // empty.
                var passPercent = values.Count == 0 ? (double?)null
                    : Math.Round(values.Count(m => !m.OverProof) * 100.0 / values.Count, 1);

                SetVarText(cell, prefix + "合格率", GetNumberText(passPercent));
            }
        }

        /// <summary>
        /// Writes only when the named cell variable exists in the cell; otherwise it does nothing.
        /// </summary>
        private static void SetVarText(AxCell cell, string name, string text)
        {
            var position = cell.GetCellPositionByCellVar(name);

            if (position != null)
            {
                cell.SetCellString(position, text);
            }
        }

        #endregion
    }
}
