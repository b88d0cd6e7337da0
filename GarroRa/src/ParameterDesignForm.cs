/*
 * Hosts two browser pages, a report sheet page and an evaluation table page, and gives each a
 * COM-visible script executer as its scripting object. The page script calls the executer's public
 * methods, and each method answers with a camelCase JSON string of code, message and data. The
 * report executer loads or computes per-project point counts from capacities. Its BuildTable
 * validates the page data, generates values through commands, writes them into the cell and saves
 * both user data and value data. The evaluation executer lets the user pick such a report table,
 * reads those saved values back and sends them to fill its own cell. Cell and Info must be set by
 * OpenBaoGaoDang or OpenPingDingBiao before the page calls in, and the report executer keeps its
 * last data in a cache that later calls reuse.
 */
using AxCELL50LibU;
using Newtonsoft.Json;
using NortaNia;
using NortaNia.Models;
using SyroRex.Bus;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Utils;
using BraroRia.Commands.GongLus;
using BraroRia.GongLus;
using BraroRia.GongLus.UserDatas;
using BraroRia.Models;
using BraroRia.Utils;
using GarroRa.Commands.AppSettings;
using GarroRa.Commands.Mains;
using GarroRa.Commands.Mbs;
using GarroRa.Commands.TablePackage;
using GarroRa.Commands.UnitProjects;
using GarroRa.Models;
using GarroRa.Models.UnitProjects;
using GarroRa.Properties;
using GarroRa.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SyroRex.Delegates;
using Application = System.Windows.Forms.Application;

namespace GarroRa.Forms
{
    /// <summary>
    /// Both browsers live on the form at once, but only one is visible at a time, and the Open
    /// methods switch between them.
    /// </summary>
    public class ParameterDesignForm : Form
    {
        #region 字段

        /// <summary>
        /// Each executer is created once in the constructor and reused by every later Open call,
        /// which overwrites its Cell and Info.
        /// </summary>
        private BaoGaoDangWebBrowserScriptExecuter _baoGaoDangWebBrowserScriptExecuter;

        private PingDingBiaoWebBrowserScriptExecuter _pingDingBiaoWebBrowserScriptExecuter;

        private WebBrowser BaoGaoDangWebBrowser;

        private WebBrowser PingDingBiaoWebBrowser;

        private IContainer components = null;

        #endregion

        /// <summary>
        /// InitializeComponent must run first because it is what creates the two WebBrowser fields
        /// used below.
        /// </summary>
        public ParameterDesignForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            InitializeComponent();

            _baoGaoDangWebBrowserScriptExecuter = new BaoGaoDangWebBrowserScriptExecuter(commandSender, eventPublisher,
                logFactory, this);

            _pingDingBiaoWebBrowserScriptExecuter =
                new PingDingBiaoWebBrowserScriptExecuter(commandSender, eventPublisher, logFactory, this);


            // Fill docking replaces the designer location and size, so both browsers cover the
            // whole client area and only Visible decides which one shows.
            BaoGaoDangWebBrowser.Dock = DockStyle.Fill;
            // Through ObjectForScripting, the page script reaches the executer's public methods as
            // window.external, which needs the class to be ComVisible.
            BaoGaoDangWebBrowser.ObjectForScripting = _baoGaoDangWebBrowserScriptExecuter;

            PingDingBiaoWebBrowser.Dock = DockStyle.Fill;
            PingDingBiaoWebBrowser.ObjectForScripting = _pingDingBiaoWebBrowserScriptExecuter;
        }

        /// <summary>
        /// The executer's state is set before Navigate because the loaded page calls back into the
        /// executer, and those calls read Cell, Info and FillInfoAction.
        /// </summary>
        public void OpenBaoGaoDang(AxCell cell, InfoModel info, Action<AxCell> fillInfoAction)
        {
            PingDingBiaoWebBrowser.Visible = false;
            BaoGaoDangWebBrowser.Visible = true;

            _baoGaoDangWebBrowserScriptExecuter.FillInfoAction = fillInfoAction;
            _baoGaoDangWebBrowserScriptExecuter.Cell = cell;
            _baoGaoDangWebBrowserScriptExecuter.Info = info;

            // The page is loaded from an Html folder under the application's startup directory,
            // not from the current working directory.
            BaoGaoDangWebBrowser.Navigate(Path.Combine(Application.StartupPath, @"Html\GongLu\bgd.html"));
        }

        /// <summary>
        /// The evaluation page needs no fill action, so only the cell and info are passed to its
        /// executer.
        /// </summary>
        public void OpenPingDingBiao(AxCell cell,InfoModel info)
        {
            BaoGaoDangWebBrowser.Visible = false;
            PingDingBiaoWebBrowser.Visible = true;

            _pingDingBiaoWebBrowserScriptExecuter.Cell = cell;
            _pingDingBiaoWebBrowserScriptExecuter.Info = info;

            PingDingBiaoWebBrowser.Navigate(Path.Combine(Application.StartupPath, @"Html\GongLu\pdb.html"));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup; the positions and sizes here are overridden by the Dock settings
        /// in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            BaoGaoDangWebBrowser = new WebBrowser();
            PingDingBiaoWebBrowser = new WebBrowser();
            this.SuspendLayout();

            BaoGaoDangWebBrowser.Location = new Point(32, 29);
            BaoGaoDangWebBrowser.MinimumSize = new Size(20, 20);
            BaoGaoDangWebBrowser.Name = "BaoGaoDangWebBrowser";
            BaoGaoDangWebBrowser.Size = new Size(331, 325);
            BaoGaoDangWebBrowser.TabIndex = 0;

            PingDingBiaoWebBrowser.Location = new Point(397, 29);
            PingDingBiaoWebBrowser.MinimumSize = new Size(20, 20);
            PingDingBiaoWebBrowser.Name = "PingDingBiaoWebBrowser";
            PingDingBiaoWebBrowser.Size = new Size(331, 325);
            PingDingBiaoWebBrowser.TabIndex = 1;

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(PingDingBiaoWebBrowser);
            this.Controls.Add(BaoGaoDangWebBrowser);
            this.Name = "GongLuForm";
            this.Text = "GongLuForm";
            this.ResumeLayout(false);
        }

        #region 样本报告单脚本执行器

        /// <summary>
        /// Serves the report sheet page; fields hold the cell and state shared by its methods, and
        /// results go back as JSON strings.
        /// </summary>
        [ComVisible(true)]
        public class BaoGaoDangWebBrowserScriptExecuter : WebBrowserScriptExecuter
        {
            #region 嵌套

            /// <summary>
            /// Every public method returns one of these serialized: Code 0 means success and any
            /// other code is an error carrying Message.
            /// </summary>
            private class ResultModel
            {
                public int Code { get; set; }

                public string Message { get; set; }

                public object Data { get; set; }
            }

            /// <summary>
            /// A null Amount means the user left that capacity empty; non-null amounts feed the
            /// point calculation in ComputeCapacity.
            /// </summary>
            private class CapacityModel
            {
                public string Name { get; set; }

                public double? Amount { get; set; }
            }

            /// <summary>
            /// Amount is the number of test points; a project carries either one DesignValue for
            /// all points or a DesignValues list with one value per point.
            /// </summary>
            private class ProjectModel
            {
                public string Number { get; set; }

                public string Name { get; set; }
                
                public string No { get; set; }

                public string ValueDescription { get; set; }

                public int Amount { get; set; }

                public bool UserRandom { get; set; }

                public bool NameSuffixEnable { get; set; }

                public string NameSuffix { get; set; }

                public double? DesignValue { get; set; }
                
                public List<double?> DesignValues { get; set; }

                /// <summary>
                /// Holds the user's own deviation setting when UserRandom is true, otherwise the
                /// project setting's one, as chosen in CreateBgdData and ComputeCapacity.
                /// </summary>
                public RandomSetting RandomSetting { get; set; }

                public string UserRandomText { get; set; }
            }

            /// <summary>
            /// The whole data block exchanged with the page in both directions: returned by load
            /// and compute, and posted back to BuildTable.
            /// </summary>
            private class BgdDataModel
            {
                public List<CapacityModel> Capacities { get; set; }

                public List<ProjectModel> Projects { get; set; }
            }

            #endregion

            private ILog _log;
            private ICommandSender _commandSender;
            private IEventPublisher _eventPublisher;

            /// <summary>
            /// Camel-case names give the page keys such as code, message and data.
            /// </summary>
            private JsonSerializerSettings _jsonSettings = new JsonSerializerSettings
            {
                ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver()
            };

            /// <summary>
            /// The most recent data loaded, computed or submitted; ComputeCapacity reads it to
            /// carry design values, suffixes and user settings over to recomputed projects.
            /// </summary>
            private BgdDataModel _cacheBgdData;

            public BaoGaoDangWebBrowserScriptExecuter(ICommandSender commandSender, IEventPublisher eventPublisher,
                ILogFactory logFactory, Form form) : base(form)
            {
                _commandSender = commandSender;
                _eventPublisher = eventPublisher;
                _log = logFactory.Create<BaoGaoDangWebBrowserScriptExecuter>();
            }

            /// <summary>
            /// Merges the user data saved in the cell with the current setting; a null userData
            /// gives null, so a table without saved data loads as success with null data.
            /// </summary>
            private BgdDataModel CreateBgdData(BaoGaoDangDataModel userData, BaoGaoDangModel setting)
            {
                if (userData == null)
                {
                    return null;
                }

                return new BgdDataModel
                {
                    Capacities = userData.Capacities.Mapping(m => new CapacityModel
                    {
                        Name = m.Name,
                        Amount = m.Value
                    }),
                    Projects = userData.ProjectDatas.Mapping(m =>
                    {
                        // User data is matched to settings by Number; a project whose number has
                        // no setting maps to null and is dropped by the XFindAll filter below.
                        var projectSetting = setting.Projects.Find(m2 => m2.Number == m.Number);

                        if (projectSetting == null)
                        {
                            return null;
                        }

                        return new ProjectModel
                        {
                            Number = m.Number,
                            NameSuffix = m.NameSuffix,
                            NameSuffixEnable = projectSetting.NameSuffixPosition != null,
                            Amount = m.Amount,
                            DesignValue = m.DesignValue,
                            DesignValues = m.DesignValues,
                            Name = projectSetting.Name,
                            No = projectSetting.No,
                            UserRandom = projectSetting.UserRandom,
                            RandomSetting = projectSetting.UserRandom ? m.UserRandomSetting : projectSetting.RandomSetting,
                            UserRandomText = m.UserRandomText,
                            ValueDescription = projectSetting.ValueDescription
                        };
                    }).XFindAll(m => m != null)
                };
            }

            /// <summary>
            /// Success with a payload; data may be null, as LoadUserData does for a table without
            /// saved user data.
            /// </summary>
            private string CreateSuccessResult(object data)
            {
                return JsonConvert.SerializeObject(new ResultModel
                {
                    Code = 0,
                    Data = data
                }, _jsonSettings);
            }

            /// <summary>
            /// Success with no payload, used when BuildTable finishes.
            /// </summary>
            private string CreateSuccessResult()
            {
                return JsonConvert.SerializeObject(new ResultModel
                {
                    Code = 0,
                }, _jsonSettings);
            }

            /// <summary>
            /// Any error defaults to code 1; no caller here passes a different code.
            /// </summary>
            private string CreateErrorResult(string message, int code = 1)
            {
                return JsonConvert.SerializeObject(new ResultModel
                {
                    Code = code,
                    Message = message
                }, _jsonSettings);
            }

            /// <summary>
            /// The report sheet cell that all methods read settings and user data from, and that
            /// BuildTable writes into.
            /// </summary>
            public AxCell Cell { get; set; }

            public InfoModel Info { get; set; }

            /// <summary>
            /// Passed on to HandleBaoGaoDangCommand as SubPageFillInfoAction.
            /// </summary>
            public Action<AxCell> FillInfoAction { get; set; }

            /// <summary>
            /// Returns the saved state of the cell merged with its setting, and replaces the cache
            /// with it so a later ComputeCapacity can reuse its values.
            /// </summary>
            public string LoadUserData()
            {
                BaoGaoDangDataModel userData = GongLuUtils.GetBaoGaoDangUserData(Cell);

                BaoGaoDangModel setting = GongLuUtils.GetBaoGaoDang(Cell, true);

                BgdDataModel data = CreateBgdData(userData, setting);

                _cacheBgdData = data;

                return CreateSuccessResult(data);
            }

            /// <summary>
            /// The capacity list comes from the setting, not the saved data, so every configured
            /// capacity appears; a saved amount is matched by name, else Amount stays null.
            /// </summary>
            public string GetCapacities()
            {
                BaoGaoDangDataModel userData = GongLuUtils.GetBaoGaoDangUserData(Cell);

                BaoGaoDangModel setting = GongLuUtils.GetBaoGaoDang(Cell, true);

                var capacities = setting.Capacities.Mapping(m =>
                {
                    var amount = userData?.Capacities?.Find(m2 => m2.Name == m.Name)?.Value;

                    return new CapacityModel
                    {
                        Name = m.Name,
                        Amount = amount
                    };
                });

                return CreateSuccessResult(capacities);
            }

            /// <summary>
            /// Recomputes each project's point count from the capacities the page posts, summing
            /// one amount per capacity setting of the project.
            /// </summary>
            public string ComputeCapacity(string capacitiesDataString)
            {
                BaoGaoDangModel setting = GongLuUtils.GetBaoGaoDang(Cell, true);

                List<CapacityModel> capacities =
                    JsonConvert.DeserializeObject<List<CapacityModel>>(capacitiesDataString, _jsonSettings);

                // At least one capacity must have an amount, and none may be negative; on either
                // error the cache is left as it was.
                if (!capacities.XAny(m => m.Amount.HasValue))
                {
                    return CreateErrorResult("数量不能全为空");
                }

                if (capacities.XAny(m => m.Amount.HasValue && m.Amount < 0))
                {
                    return CreateErrorResult("数量不能小于0");
                }

                var projects = new List<ProjectModel>();

                foreach (var item in setting.Projects)
                {
                    var value = 0;

                    // A project with no capacity settings keeps a value of 0 and so is left out of
                    // the result.
                    if (item.CapacityAmountSettings?.Count > 0)
                    {
                        foreach (var pair in item.CapacityAmountSettings)
                        {
                            var capacityName = pair.Key;

                            var amountSetting = pair.Value;

                            var capacityModel = capacities.XFind(m => m.Name == capacityName);

                            var capacity = capacityModel?.Amount;

                            // A capacity that is not configured for amounts, or that the user left
                            // empty or did not send, adds nothing to this project.
                            if (amountSetting == null || capacity == null)
                            {
                                continue;
                            }

                            int amount;

                            switch (amountSetting.Type)
                            {
                                // A constant amount ignores the capacity value entirely.
                                case AmountSettingType.ConstAmount:
                                    amount = amountSetting.Amount.Value.FloorValue();
                                    break;
                                case AmountSettingType.Multiple:
                                    // With Multiple 0.5 and capacity 7, the product 3.5 goes
                                    // through FloorValue; if that result is below a MinAmount of
                                    // 5, the amount becomes 5 instead.
                                    amount = (amountSetting.Multiple.Value * capacity.Value).FloorValue();

                                    if (amountSetting.MinAmount.HasValue && amount < amountSetting.MinAmount)
                                    {
                                        amount = amountSetting.MinAmount.Value.FloorValue();
                                    }

                                    break;
                                // The amount comes from CommonUtils.GetTallyAmount, using the
                                // capacity alone.
                                case AmountSettingType.Tally:
                                    amount = CommonUtils.GetTallyAmount(capacity.Value);
                                    break;
                                // The amount comes from CommonUtils.GetBetweenAmount, using the
                                // setting's Amount together with the capacity.
                                case AmountSettingType.Between:
                                    amount = CommonUtils.GetBetweenAmount(amountSetting.Amount.Value, capacity.Value);
                                    break;
                                default:
                                    // An unknown type throws, and this method does not catch it.
                                    throw new ArgumentOutOfRangeException("Type");
                            }

                            // Amounts add up across capacities: if one capacity yields 3 and
                            // another 2, the project gets 5 points.
                            value += amount;
                        }
                    }

                    // Only projects with a positive total are returned.
                    if (value > 0)
                    {
                        // Values the user already entered for this project number come from the
                        // cache; the cached RandomSetting is taken only when the project uses a
                        // user deviation.
                        var modelInTable = _cacheBgdData?.Projects.Find(m => m.Number == item.Number);

                        projects.Add(new ProjectModel
                        {
                            Number = item.Number,
                            Name = item.Name,
                            No = item.No,
                            Amount = value,
                            DesignValue = modelInTable?.DesignValue,
                            UserRandom = item.UserRandom,
                            ValueDescription = item.ValueDescription,
                            RandomSetting = item.UserRandom ? modelInTable?.RandomSetting : item.RandomSetting,
                            UserRandomText = modelInTable?.UserRandomText,
                            NameSuffix = modelInTable?.NameSuffix,
                            NameSuffixEnable = item.NameSuffixPosition != null
                        });
                    }
                }

                // When no project ended up with points, an error is returned and the cache is
                // kept.
                if (projects?.Count <= 0)
                {
                    return CreateErrorResult("容量对应项为空");
                }

                var data = new BgdDataModel
                {
                    Capacities = capacities,
                    Projects = projects
                };

                // The computed data replaces the cache, so a following compute reuses it.
                _cacheBgdData = data;

                return CreateSuccessResult(data);
            }

            /// <summary>
            /// Validates the posted data and generates values for each project's points. It then
            /// writes the table through HandleBaoGaoDangCommand, and only after that saves the user
            /// data and value data into the cell.
            /// </summary>
            public string BuildTable(string dataString)
            {
                // Lazily loads the template cell of an official template. The first call sends the
                // commands, and later calls return the stored result, even when it is null.
                XFunc<AxCell> getMbCellFunc = null;

                var mbCell = default(AxCell);

                var mbCellInited = false;

                getMbCellFunc = () =>
                {
                    if (mbCellInited)
                    {
                        return mbCell;
                    }

                    // Only official templates have a template cell; for any other the function
                    // yields null.
                    if (Info.OfficialMb)
                    {
                        var mb = _commandSender.SendAndGetResult(
                            new GetMbInfoCommand
                            {
                                MbNodeId = Info.MbNodeId
                            }, m => m.ReturnMbInfo);

                        if (mb?.MbNode?.CellInfoId != null)
                        {
                            var mbCellData = _commandSender.SendAndGetResult(new GetMbCellDataCommand
                            {
                                CellInfoId = mb.MbNode.CellInfoId.Value
                            }, m => m.ReturnCellData);

                            if (mbCellData != null)
                            {
                                mbCell = CellUtils.GetCell(mbCellData);
                            }
                        }
                    }

                    // Marked done even when nothing was found, so a failed lookup is not repeated.
                    mbCellInited = true;

                    return mbCell;
                };

                var setting = GongLuUtils.GetBaoGaoDang(Cell, true);

                var data = JsonConvert.DeserializeObject<BgdDataModel>(dataString, _jsonSettings);

                // The cache is replaced before validation, so data rejected below is still what a
                // later ComputeCapacity reuses.
                _cacheBgdData = data;

                // Validation stops at the first failing project and returns its error before any
                // command is sent or anything is saved.
                foreach (var item in data.Projects)
                {
                    if (item.Amount < 0)
                    {
                        return CreateErrorResult($"“{item.Name}”的检测点数不能小于0");
                    }

                    // With per-point values, the list must hold exactly Amount entries, all
                    // present and positive; for example Amount 3 needs three values, as the
                    // generation loop indexes them up to Amount.
                    if (item.DesignValues?.Count > 0)
                    {
                        if (item.DesignValues.XAny(m => !m.HasValue))
                        {
                            return CreateErrorResult($"“{item.Name}”的设计值不能为空");
                        }

                        if (item.DesignValues.XAny(m => m.Value <= 0))
                        {
                            return CreateErrorResult($"“{item.Name}”的设计值不能小于等于0");
                        }

                        if (item.DesignValues.Count != item.Amount)
                        {
                            return CreateErrorResult($"“{item.Name}”的设计值个数和应测点数不一致");
                        }
                    }
                    else
                    {
                        // Without a per-point list, a single positive DesignValue is required.
                        if (!item.DesignValue.HasValue)
                        {
                            return CreateErrorResult($"“{item.Name}”的设计值不能为空");
                        }

                        if (item.DesignValue.Value <= 0)
                        {
                            return CreateErrorResult($"“{item.Name}”的设计值不能小于等于0");
                        }
                    }

                    // Every project needs a deviation setting, because value generation reads it
                    // by project number.
                    if (item.RandomSetting == null)
                    {
                        return CreateErrorResult($"“{item.Name}”的偏差设置不能为空");
                    }
                }

                // Any exception from generation, table handling or saving is returned as an error
                // carrying the exception message.
                try
                {
                    // Capacities without an amount are left out of the saved data, so a later
                    // GetCapacities shows them as empty.
                    var userData = new BaoGaoDangDataModel
                    {
                        Capacities =
                            data.Capacities.FindAll(m => m.Amount.HasValue).Mapping(m =>
                                new BaoGaoDangDataModel.CapacityDataModel
                                {
                                    Name = m.Name,
                                    Value = m.Amount.Value
                                }),
                        ProjectDatas = data.Projects.Mapping(m => new BaoGaoDangDataModel.ProjectDataModel
                        {
                            Number = m.Number,
                            Amount = m.Amount,
                            DesignValue = m.DesignValue,
                            NameSuffix = m.NameSuffix,
                            UserRandomSetting = m.RandomSetting,
                            UserRandomText = m.UserRandomText,
                            DesignValues = m.DesignValues
                        })
                    };

                    // Deviation settings keyed by project number, used both for generation and for
                    // the saved value data.
                    var projectRandomSettings =
                        data.Projects.MappingDictionary(m => m.Number, m => m.RandomSetting);

                    // Application settings supply the decimal digits, the pass percentage range,
                    // the auto-fill flag and the fail-number icon.
                    var config = _commandSender.SendAndGetResult(new GetSettingsCommand(), m => m.ReturnSetting);

                    var projectValues = _commandSender.SendAndGetResult(
                        new BuildProjectValueCommand
                        {
                            Config = new BuildProjectValueCommand.ConfigModel
                            {
                                Less2RandomDecimalDigits = config.RandomLess2DecimalDigits,
                                RandomDecimalDigits = config.RandomDecimalDigits,
                                RandomPassPercentStart = config.RandomPassPercentStart,
                                RandomPassPercentEnd = config.RandomPassPercentEnd,
                                FillRandom = config.AutoFillRandom
                            },
                            ProjectInfos = data.Projects.MappingDictionary(m => m.Number, m =>
                            {
                                projectRandomSettings.TryGetValue(m.Number, out var projectRandomSetting);

                                var designValues = new List<double>();

                                for (var i = 0; i < m.Amount; i++)
                                {
                                    double designValue;

                                    if (m.DesignValues?.Count > 0)
                                    {
                                        designValue = m.DesignValues[i].Value;
                                    }
                                    else
                                    {
                                        designValue = m.DesignValue.Value;
                                    }

                                    designValues.Add(designValue);
                                }

                                return new BuildProjectValueCommand.ProjectInfoModel
                                {
                                    Point = m.Amount,
                                    RandomSetting = projectRandomSetting,
                                    DesignValues = designValues
                                };
                            })
                        }, m => m.ReturnProjectValues);

                    // Writes the generated values into Cell. The table name and template cell are
                    // handed over as functions, so they are only fetched if the command calls
                    // them.
                    _commandSender.Send(new HandleBaoGaoDangCommand
                    {
                        Cell = Cell,
                        UserData = userData,
                        SubPageFillInfoAction = cell => FillInfoAction(cell),
                        GetTableNameFunc = () =>
                        {
                            UniteMbNodeModel model = _commandSender.SendAndGetResult(
                                new GetMbNodeInfoCommand
                                {
                                    MbNodeId = Info.MbNodeId,
                                    OfficialMb = Info.OfficialMb
                                }, m => m.ReturnInfo);

                            return model?.TableName;
                        },
                        SubPageCellTemplate = Properties.Resources.gonglu_baogaodang_sub_page,
                        ProjectDatas = data.Projects.Mapping(m =>
                        {
                            // Generated values are looked up by project number to build the value
                            // cells written into the table.
                            projectValues.TryGetValue(m.Number, out var values);

                            return new HandleBaoGaoDangCommand.ProjectDataModel
                            {
                                Number = m.Number,
                                DesignValue = m.DesignValue,
                                ValueCells = values.Mapping(m2 => new HandleBaoGaoDangCommand.ValueCellModel
                                {
                                    Value = m2.Value,
                                    OverProof = m2.OverProof,
                                    DesignValue = m2.DesignValue
                                })
                            };
                        }),
                        FailNumberIconType = (FailNumberIconType)config.FailNumberIcon,
                        GetMbCellFunc = () => getMbCellFunc()
                    });


                    // Saved only after the table command returns, so the cell holds the data it
                    // was just built from.
                    GongLuUtils.SaveBaoGaoDangUserData(Cell, userData);

                    // The value data also records the setting's ValueAreaType and RandomArea; the
                    // evaluation executer later reads it back with GetBaoGaoDangUserValueData.
                    GongLuUtils.SaveBaoGaoDangUserValueData(Cell, new BaoGaoDangValueDataModel
                    {
                        Projects = projectValues.Mapping(m =>
                        {
                            var number = m.Key;

                            var projectSetting = setting.Projects.Find(m2 => m2.Number == number);

                            projectRandomSettings.TryGetValue(number, out var randomSetting);

                            projectValues.TryGetValue(number, out var values);

                            return new BaoGaoDangValueDataModel.ProjectDataModel
                            {
                                Number = number,
                                ValueAreaType = projectSetting.ValueAreaType,
                                RandomSetting = randomSetting,
                                RandomArea = projectSetting.RandomArea,
                                Values = values.Mapping(m2 => new BaoGaoDangValueDataModel.ValueModel
                                {
                                    Value = m2.Value,
                                    OverProof = m2.OverProof,
                                    DesignValue = m2.DesignValue
                                })
                            };
                        })
                    });

                    // Tells the main window that the table was built before success is reported to
                    // the page.
                    _commandSender.Send(new ShowNotifyCommand());

                    return CreateSuccessResult();
                }
                catch (Exception e)
                {
                    return CreateErrorResult(e.Message);
                }
            }
        }

        #endregion

        #region 评定表脚本执行器

        /// <summary>
        /// Serves the evaluation table page: the user picks a report sheet table, and its saved
        /// values are written into this executer's Cell.
        /// </summary>
        [ComVisible(true)]
        public class PingDingBiaoWebBrowserScriptExecuter : WebBrowserScriptExecuter
        {
            #region 嵌套

            private class ResultModel
            {
                public int Code { get; set; }

                public string Message { get; set; }

                public object Data { get; set; }
            }

            /// <summary>
            /// The three data blocks read from a chosen report sheet table.
            /// </summary>
            private class BaoGaoDangInfoModel
            {
                public BaoGaoDangValueDataModel ValueData { get; set; }

                public BaoGaoDangDataModel UserData { get; set; }

                public BaoGaoDangModel Setting { get; set; }
            }

            #endregion

            private ILog _log;
            private ICommandSender _commandSender;
            private IEventPublisher _eventPublisher;
            private JsonSerializerSettings _jsonSettings = new JsonSerializerSettings
            {
                ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver()
            };

            public PingDingBiaoWebBrowserScriptExecuter(ICommandSender commandSender, IEventPublisher eventPublisher,
                ILogFactory logFactory, Form form) : base(form)
            {
                _commandSender = commandSender;
                _eventPublisher = eventPublisher;
                _log = logFactory.Create<ParameterDesignForm.PingDingBiaoWebBrowserScriptExecuter>();
            }

            private string CreateSuccessResult(object data)
            {
                return JsonConvert.SerializeObject(new ResultModel
                {
                    Code = 0,
                    Data = data
                }, _jsonSettings);
            }

            private string CreateSuccessResult()
            {
                return JsonConvert.SerializeObject(new ResultModel
                {
                    Code = 0,
                }, _jsonSettings);
            }

            private string CreateErrorResult(string message, int code = 1)
            {
                return JsonConvert.SerializeObject(new ResultModel
                {
                    Code = code,
                    Message = message
                }, _jsonSettings);
            }

            /// <summary>
            /// Loads a cell from the given bytes, reads its value data, user data and setting, and
            /// releases the cell before returning. It throws BizException when the cell is not a
            /// report sheet or has no value data.
            /// </summary>
            private BaoGaoDangInfoModel GetBaoGaoDangInfo(byte[] cellData)
            {
                var cell = CellUtils.GetCell(cellData);

                if (!GongLuUtils.CheckIsBaoGaoDang(cell))
                {
                    // The cell is released before each throw as well, so no path leaves it
                    // unreleased.
                    CellUtils.Release(cell);

                    throw new BizException("未包含公路报告单数据");
                }

                var valueData = GongLuUtils.GetBaoGaoDangUserValueData(cell);

                var userData = GongLuUtils.GetBaoGaoDangUserData(cell);

                var setting = GongLuUtils.GetBaoGaoDang(cell, true);

                CellUtils.Release(cell);

                if (!(valueData?.Projects?.Count > 0))
                {
                    throw new BizException("该表格没有数值数据");
                }

                return new BaoGaoDangInfoModel
                {
                    UserData = userData,
                    ValueData = valueData,
                    Setting = setting
                };
            }

            /// <summary>
            /// The evaluation table cell that HandlePingDingBiaoCommand fills.
            /// </summary>
            public AxCell Cell { get; set; }

            public InfoModel Info { get; set; }

            /// <summary>
            /// Called with the nodes submitted from the selector. Only the first node is used, and
            /// a missing node or info shows a message and does nothing.
            /// </summary>
            private void SelectNodes(List<InfoSelectorNodeModel> nodes)
            {
                var node = nodes?.FirstOrDefault();

                if (node == null || node.Info == null)
                {
                    MessageBox.Show("请选择表格");
                    return;
                }

                var config = _commandSender.SendAndGetResult(new GetSettingsCommand(), m => m.ReturnSetting);

                var info = node.Info;

                byte[] cellData = _commandSender.SendAndGetResult(new GetInfoCellDataCommand
                {
                    FileId = info.TableCellFileId,
                    InfoId = info.Id,
                    CellFileType = InfoCellFileType.Table
                }, m => m.ReturnCellData);

                BaoGaoDangInfoModel data = GetBaoGaoDangInfo(cellData);

                var projectValues = new List<HandlePingDingBiaoCommand.ProjectValuesModel>();

                // Projects are walked in setting order, and any project without saved value data
                // is skipped.
                foreach (var item in data.Setting.Projects)
                {
                    var num = item.Number;

                    var valueModel = data.ValueData?.Projects?.Find(m => m.Number == num);

                    if (valueModel == null)
                    {
                        continue;
                    }

                    var userDataModel = data.UserData?.ProjectDatas?.Find(m => m.Number == num);

                    projectValues.Add(new HandlePingDingBiaoCommand.ProjectValuesModel
                    {
                        Number = num,
                        DesignValue = userDataModel?.DesignValue,
                        NameSuffix = userDataModel?.NameSuffix,
                        RandomText = item.ValueDescription + userDataModel?.UserRandomText,
                        IsPercentyRandom = valueModel.RandomSetting?.IsPercenty??false,
                        ValueCells = valueModel.Values.Mapping(m => new HandlePingDingBiaoCommand.ValueCellModel
                        {
                            Value = m.Value,
                            DesignValue = m.DesignValue,
                            OverProof = m.OverProof
                        })
                    });
                }

                _commandSender.Send(new HandlePingDingBiaoCommand
                {
                    Cell = Cell,
                    FailNumberIconType = (FailNumberIconType)config.FailNumberIcon,
                    ProjectValues = projectValues
                });

                _commandSender.Send(new ShowNotifyCommand());

                // The selector is closed only after the evaluation table has been filled.
                _interactor.CloseAction();
            }

            /// <summary>
            /// Set by ShowBaoGaoDangSelector and used by SelectNodes to close the selector.
            /// </summary>
            private ShowInfoSelectorCommand.Interactor _interactor;

            /// <summary>
            /// Opens a single-choice table selector. In package view, it first looks through the
            /// package that holds the current info for a report sheet table to preselect.
            /// </summary>
            public void ShowBaoGaoDangSelector()
            {
                try
                {
                    var viewMode = _commandSender.SendAndGetResult(
                        new GetCurrentViewModeCommand(), m => m.ReturnMode);

                    var firstInfoId = default(long?);

                    if (viewMode == GetCurrentViewModeCommand.ViewMode.Package)
                    {
                        var package = _commandSender.SendAndGetResult(new GetCurrentTablePackageCommand(), m => m.ReturnValue);

                        if (package != null)
                        {
                            var infoPackages = _commandSender.SendAndGetResult(new QueryInfoPackageCommand
                            {
                                TablePackageId = package.Id
                            }, m => m.ReturnValue);

                            // Finds the package whose items include the current info, so its other
                            // tables become candidates.
                            var packageInPackage =
                                infoPackages.Find(m => m.Items?.XAny(m2 => m2.InfoId == Info.Id) == true);

                            if (packageInPackage?.Items?.Count > 0)
                            {
                                foreach (var item in packageInPackage.Items.FindAll(m => m.InfoId != Info.Id))
                                {
                                    var info = _commandSender.SendAndGetResult(new GetInfoModelCommand
                                    {
                                        InfoId = item.InfoId
                                    }, m => m.ReturnInfo);

                                    if (info?.OfficialMb == true)
                                    {
                                        var mb = _commandSender.SendAndGetResult(new GetMbInfoCommand
                                        {
                                            MbNodeId = info.MbNodeId
                                        }, m => m.ReturnMbInfo);

                                        // The first other table that uses an official template
                                        // whose title contains the report sheet keyword is chosen,
                                        // and the search stops.
                                        if (mb != null && mb.MbNode.Title.Contains("报告单"))
                                        {
                                            firstInfoId = info.Id;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    var checkedInfoIds = new List<long>();

                    long? ensureInfoId;

                    // A found report sheet is both checked and scrolled into view; otherwise the
                    // view scrolls to the current info and nothing is checked.
                    if (firstInfoId != null)
                    {
                        checkedInfoIds.Add(firstInfoId.Value);
                        ensureInfoId = firstInfoId.Value;
                    }
                    else
                    {
                        ensureInfoId = Info.Id;
                    }

                    // The returned interactor is kept so SelectNodes can close the selector after
                    // it handles the submitted nodes.
                    _interactor = _commandSender.SendAndGetResult(new ShowInfoSelectorCommand
                    {
                        SingleMode = true,
                        FormTitle = "选择公路表格",
                        FirstPackageMode = viewMode == GetCurrentViewModeCommand.ViewMode.Package,
                        EnsureVisibleInfoId = ensureInfoId,
                        CheckedInfoIds = checkedInfoIds,
                        NodesSubmitAction = selectedNodes => { SelectNodes(selectedNodes); }
                    }, m => m.ReturnInteractor);
                }
                catch (Exception e)
                {
                    // Errors while preparing or opening the selector are shown in a message box
                    // instead of reaching the page.
                    MessageBox.Show(e.Message);
                }
            }
        }

        #endregion
    }
}
