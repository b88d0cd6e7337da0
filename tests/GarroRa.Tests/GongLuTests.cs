/*
 * Tests the highway report sheet and evaluation table by sending commands through an in-process
 * bus that the constructor wires to every registered handler, so each test runs the real handlers
 * and not direct calls. Each test instance owns a fresh temporary data folder that holds its log
 * file, and Dispose deletes it. Cell-based tests run their bodies through Ui.Run and build sheets
 * with CellUtils.GetCell. ReportSheet stores a serialized setting in a named cell variable, which
 * the handlers and GongLuUtils later find and read back. Every cell made in a test is released
 * before the test ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using AxCELL50LibU;
using BraroRia.Commands.GongLus;
using BraroRia.GongLus;
using BraroRia.GongLus.UserDatas;
using BraroRia.Models;
using BraroRia.Utils;
using GarroRa.Forms;
using GarroRa.Handlers;
using GarroRa.Utils;
using Newtonsoft.Json;
using NortaNia;
using NortaNia.Models;
using SyroRex.Bus;
using SyroRex.Logging;
using Xunit;

namespace GarroRa.Tests
{
    /// <summary>The highway report sheet and evaluation table: their rules and handlers, on the program's bus.</summary>
    public class GongLuTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix gives each test instance its own folder, so runs never share logs or
        /// data, and the recursive delete in Dispose can remove it whole.
        /// </summary>
        private readonly string _dataFolder = Path.Combine(Path.GetTempPath(), "garrora-" + Guid.NewGuid());
        private readonly InProcessBus _bus;

        public GongLuTests()
        {
            var logFactory = new FileLogFactory(Path.Combine(_dataFolder, "logs", "GarroRa.log"));
            _bus = new InProcessBus(logFactory);
            // Registers every handler on this bus, with settings whose DataFolder is the per-test
            // folder. Each command sent below is handled by these registrations.
            HandlerRegistry.RegisterAll(_bus, logFactory, new AppSettings { SiteUrl = "http://127.0.0.1:1", DataFolder = _dataFolder });
        }

        public void Dispose()
        {
            // The existence check keeps Dispose from throwing when nothing was ever written. The
            // recursive flag also removes the logs subfolder.
            if (Directory.Exists(_dataFolder)) Directory.Delete(_dataFolder, true);
        }

        /// <summary>A report sheet as its template makes it: the setting in its cell, project "1" valued in A5:C5.</summary>
        private static AxCell ReportSheet()
        {
            var cell = CellUtils.GetCell();
            // One capacity and one project numbered "1". Its name suffix goes to column 1 of row
            // 4. Its random area spans columns 1 to 3 of row 5, so the sheet itself holds exactly
            // three values.
            var setting = new BaoGaoDangModel
            {
                Capacities = new List<BaoGaoDangModel.CapacityModel> { new BaoGaoDangModel.CapacityModel { Name = "长度" } },
                Projects = new List<BaoGaoDangModel.ProjectModel>
                {
                    new BaoGaoDangModel.ProjectModel
                    {
                        Number = "1", Name = "压实度", NameSuffixPosition = new CellPosition { Col = 1, Row = 4 },
                        RandomArea = new RandomArea { StartCol = 1, StartRow = 5, EndCol = 3, EndRow = 5 }
                    }
                }
            };
            // Arguments run column, row, sheet. The variable marks column 10, row 20 of sheet 0,
            // and the JSON stored there is what CheckIsBaoGaoDang and GetBaoGaoDang look for; a
            // blank cell without it is rejected in the later test.
            cell.DefineCellVar(GongLuUtils.BaoGaoDangVarName, 10, 20, 0);
            cell.SetCellString(10, 20, 0, JsonConvert.SerializeObject(setting));
            return cell;
        }

        [Fact]
        public void ProjectValuesKeepThePassPercentAndDigits()
        {
            // A pass percent of 70 to 80 over 10 points means 7 or 8 values within tolerance. The
            // two digit settings are chosen by the width of each project's range.
            var command = new BuildProjectValueCommand
            {
                Config = new BuildProjectValueCommand.ConfigModel
                {
                    Less2RandomDecimalDigits = 2, RandomDecimalDigits = 1, RandomPassPercentStart = 70, RandomPassPercentEnd = 80, FillRandom = true
                },
                ProjectInfos = new Dictionary<string, BuildProjectValueCommand.ProjectInfoModel>
                {
                    // ±2: a range of 4, one digit; ±0.5% of 100: a range of 1, two digits.
                    ["1"] = new BuildProjectValueCommand.ProjectInfoModel { Point = 10, RandomSetting = new RandomSetting { Min = -2, Max = 2 }, DesignValues = Enumerable.Repeat(20.0, 10).ToList() },
                    ["2"] = new BuildProjectValueCommand.ProjectInfoModel { Point = 10, RandomSetting = new RandomSetting { Min = -0.5, Max = 0.5, IsPercenty = true }, DesignValues = Enumerable.Repeat(100.0, 10).ToList() }
                }
            };
            // The result is a dictionary keyed by project number, with one list of values per
            // project.
            var values = _bus.SendAndGetResult(command, m => m.ReturnProjectValues);

            // Each tuple holds the project number, the lower and upper tolerance bounds and a
            // scale. Project 1 has a design value of 20 ±2, giving 18 to 22, and ×10 must be whole
            // for one digit. Project 2 has 100 ±0.5%, giving 99.5 to 100.5, and ×100 must be whole
            // for two digits.
            foreach (var pair in new[] { Tuple.Create("1", 18.0, 22.0, 10), Tuple.Create("2", 99.5, 100.5, 100) })
            {
                var list = values[pair.Item1];
                Assert.Equal(10, list.Count);
                // 70% of 10 is 7 and 80% is 8, so only 7 or 8 values may be within tolerance.
                Assert.InRange(list.Count(m => !m.OverProof), 7, 8);
                // OverProof must match the bounds exactly, so the generator also produces values
                // outside the tolerance and flags them.
                Assert.All(list, m => Assert.Equal(m.OverProof, m.Value < pair.Item2 || m.Value > pair.Item3));
                // The precision of 6 absorbs the floating-point error of scaling. For example,
                // 19.7 × 10 must equal 197 to six places.
                Assert.All(list, m => Assert.Equal(Math.Round(m.Value.Value * pair.Item4), m.Value.Value * pair.Item4, 6));
            }

            // The same command is resent with its config changed in place. Without FillRandom,
            // every value of project 1 comes back null.
            command.Config.FillRandom = false;
            Assert.All(_bus.SendAndGetResult(command, m => m.ReturnProjectValues)["1"], m => Assert.Null(m.Value));
        }

        [Fact]
        public void ReportSheetTakesTheValuesAndListsTheRestOnASubPage()
        {
            Ui.Run(() =>
            {
                var cell = ReportSheet();
                // The sub-page template is a byte array read from the main program's resources,
                // under the same name the program uses.
                var subPage = (byte[])new ResourceManager("GarroRa.Properties.Resources", typeof(MainForm).Assembly).GetObject("gonglu_baogaodang_sub_page");
                var command = new HandleBaoGaoDangCommand
                {
                    Cell = cell,
                    UserData = new BaoGaoDangDataModel { ProjectDatas = new List<BaoGaoDangDataModel.ProjectDataModel> { new BaoGaoDangDataModel.ProjectDataModel { Number = "1", NameSuffix = "(K1)" } } },
                    GetTableNameFunc = () => "路基压实度检测报告单",
                    SubPageCellTemplate = subPage,
                    FailNumberIconType = FailNumberIconType.Circle,
                    ProjectDatas = new List<HandleBaoGaoDangCommand.ProjectDataModel>
                    {
                        new HandleBaoGaoDangCommand.ProjectDataModel
                        {
                            // Five values, but the area holds only three. 93.0 is the only value
                            // below 94, so it is the only over-proof one.
                            Number = "1",
                            ValueCells = new[] { 95.1, 96.2, 93.0, 97.4, 98.5 }.Select(v => new HandleBaoGaoDangCommand.ValueCellModel { Value = v, OverProof = v < 94 }).ToList()
                        }
                    }
                };

                // A second build replaces the sub-pages of the first.
                _bus.Send(command);
                _bus.Send(command);

                // The project's name and the user's suffix are joined in the name suffix cell,
                // column 1 of row 4.
                Assert.Equal("压实度(K1)", cell.GetCellString(1, 4, 0));
                // The first three values fill the area. 93.0 is over-proof, so it is written
                // without its trailing zero and followed by the circle mark chosen by
                // FailNumberIconType.Circle.
                Assert.Equal(new[] { "95.1", "96.2", "93○" }, new[] { 1, 2, 3 }.Select(c => cell.GetCellString(c, 5, 0)));
                // After two sends there are still only two sheets, so the second build replaced
                // the first build's sub-page and did not add another.
                Assert.Equal(2, cell.GetTotalSheets());
                Assert.Equal("附页1", cell.GetSheetLabel(1));
                // The title of sheet 1 comes from GetTableNameFunc.
                Assert.Equal("路基压实度检测报告单", cell.GetCellString(1, 1, 1));
                // Row 3 of the sub-page carries the project label, then the two values that did
                // not fit: 97.4 and 98.5.
                Assert.Equal(new[] { "压实度(K1)", "97.4", "98.5" }, new[] { 1, 2, 3 }.Select(c => cell.GetCellString(c, 3, 1)));
                cell.Release();
            });
        }

        [Fact]
        public void UserDataComesBackFromTheSavedCellUnseen()
        {
            Ui.Run(() =>
            {
                var cell = ReportSheet();
                // The column count is taken before saving. The assertion after the saves checks
                // the width of the column at that index.
                var cols = cell.GetCols(0);
                GongLuUtils.SaveBaoGaoDangUserData(cell, new BaoGaoDangDataModel
                {
                    Capacities = new List<BaoGaoDangDataModel.CapacityDataModel> { new BaoGaoDangDataModel.CapacityDataModel { Name = "长度", Value = 450 } },
                    ProjectDatas = new List<BaoGaoDangDataModel.ProjectDataModel> { new BaoGaoDangDataModel.ProjectDataModel { Number = "1", Amount = 3, DesignValue = 96 } }
                });
                GongLuUtils.SaveBaoGaoDangUserValueData(cell, new BaoGaoDangValueDataModel
                {
                    Projects = new List<BaoGaoDangValueDataModel.ProjectDataModel> { new BaoGaoDangValueDataModel.ProjectDataModel { Number = "1", Values = new List<BaoGaoDangValueDataModel.ValueModel> { new BaoGaoDangValueDataModel.ValueModel { Value = 95.5, DesignValue = 96 } } } }
                });
                // The column at the old count has zero width, so the saved user data sits in a
                // hidden column past the sheet's visible columns.
                Assert.Equal(0, cell.GetColWidth(0, cols, 0));

                // Reloading from GetContent into a new cell acts like saving and reopening. The
                // setting, user data and value data must all survive that trip.
                var saved = CellUtils.GetCell(cell.GetContent());
                Assert.True(GongLuUtils.CheckIsBaoGaoDang(saved));
                // The setting's project name comes back from the reopened cell.
                Assert.Equal("压实度", GongLuUtils.GetBaoGaoDang(saved, true).Projects[0].Name);
                Assert.Equal(450, GongLuUtils.GetBaoGaoDangUserData(saved).Capacities[0].Value);
                Assert.Equal(96, GongLuUtils.GetBaoGaoDangUserData(saved).ProjectDatas[0].DesignValue);
                Assert.Equal(95.5, GongLuUtils.GetBaoGaoDangUserValueData(saved).Projects[0].Values[0].Value);

                // A cell that lacks the setting variable is not a report sheet.
                var blank = CellUtils.GetCell();
                Assert.False(GongLuUtils.CheckIsBaoGaoDang(blank));
                Assert.Null(GongLuUtils.GetBaoGaoDangUserData(blank));
                // With true as the second argument, a sheet without the setting raises
                // BizException instead of returning a value.
                Assert.Throws<SyroRex.Exceptions.BizException>(() => GongLuUtils.GetBaoGaoDang(blank, true));
                foreach (var c in new[] { cell, saved, blank }) c.Release();
            });
        }

        [Fact]
        public void EvaluationTableTakesTheValuesAndPassPercentOfEachProject()
        {
            Ui.Run(() =>
            {
                var cell = CellUtils.GetCell();
                // The handler finds the cells by variable names prefixed with the project number.
                // 规定值 is at column 2, 实测值 covers columns 3 to 6, and 合格率 is at column 7, all on
                // row 3.
                cell.DefineCellVar("1.规定值", 2, 3, 0);
                cell.DefineAreaVar("1.实测值", 3, 3, 6, 3, 0);
                cell.DefineCellVar("1.合格率", 7, 3, 0);

                _bus.Send(new HandlePingDingBiaoCommand
                {
                    Cell = cell,
                    FailNumberIconType = FailNumberIconType.Triangle,
                    ProjectValues = new List<HandlePingDingBiaoCommand.ProjectValuesModel>
                    {
                        new HandlePingDingBiaoCommand.ProjectValuesModel
                        {
                            // RandomText is written to the 规定值 cell as given. Only 95.0 is below
                            // 96, so it is the single over-proof value.
                            Number = "1", RandomText = "≥96",
                            ValueCells = new[] { 96.5, 95.0, 97.0 }.Select(v => new HandlePingDingBiaoCommand.ValueCellModel { Value = v, OverProof = v < 96 }).ToList()
                        }
                    }
                });

                // Columns 2 to 7 hold the text, then the three values. 95.0 loses its zero and
                // gains the triangle mark; 97.0 is written as "97". The fourth area cell stays
                // empty. Two of three pass, which is 66.67%, shown with one decimal as 66.7.
                Assert.Equal(new[] { "≥96", "96.5", "95△", "97", "", "66.7" }, Enumerable.Range(2, 6).Select(c => cell.GetCellString(c, 3, 0)));
                cell.Release();
            });
        }
    }
}
