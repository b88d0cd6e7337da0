/*
 * Builds a dialog with three tabs, each hosting a hidden WebBrowser that loads a page URL obtained
 * by sending a command, with a placeholder picture shown until that page finishes loading. Page
 * script calls back into COM-visible helper objects. The official-site page hands over one package
 * as JSON, which is added through BatchAddTablePackageCommand inside a progress dialog. The other
 * two pages report edits. The shared _isEdit flag becomes the dialog result when the form closes,
 * and _closeBtnIsDisable blocks closing while a copy runs.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;
using SyroRex;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Logging;
using SyroRex.Utils;
using SyroRex.WinForm.Forms;
using GarroRa.Commands.Apis.Others;
using GarroRa.Commands.Apis.TablePackages;
using GarroRa.Commands.Apis.Users;
using GarroRa.Commands.PageUrls;
using GarroRa.Forms.Default.Users;
using GarroRa.Forms.XafFormExtensions;
using GarroRa.Utils;

namespace GarroRa.Forms.Default
{
    public partial class GetPackagesWith3TabsForm : Form
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;
        /// <summary>
        /// Set to true after an official-site copy or by an edit notification from either other
        /// page. FormClosing reads it to choose DialogResult.Yes or DialogResult.No.
        /// </summary>
        private bool _isEdit = false;
        private WebBrowser _officialWebsiteWb;
        private WebBrowser _spaceWebsiteWb;
        private WebBrowser _projectWebsiteWb;
        /// <summary>
        /// True only while the copy callback runs. FormClosing cancels any close while it is set.
        /// </summary>
        private bool _closeBtnIsDisable;

        public GetPackagesWith3TabsForm(
            ICommandSender commandSender,
            IEventPublisher eventPublisher,
            ILogFactory logFactory)
        {
            InitializeComponent();

            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<GetPackagesWith3TabsForm>();

            // Only the official URL gets a current-tick "t" parameter, so each opening of the form
            // requests a different address.
            var officialPageUrl = _commandSender.SendAndGetResult<string, GetOfficialPackagePageCommand>(new GetOfficialPackagePageCommand(), m => m.ReturnUrl) + "&t=" + DateTime.Now.Ticks;
            var spacePageUrl = _commandSender.SendAndGetResult<string, GetTemplatePackagePageCommand>(new GetTemplatePackagePageCommand(), m => m.ReturnUrl);
            var projectPageUrl = _commandSender.SendAndGetResult<string, GetProjectPackagePageCommand>(new GetProjectPackagePageCommand(), m => m.ReturnUrl);

            // The browser starts hidden so the designer's picture box stays in view. Its
            // DocumentCompleted handler swaps the two once the page has loaded.
            _officialWebsiteWb = new WebBrowser { Visible = false };
            _officialWebsiteWb.DocumentCompleted += _officialWebsiteWb_DocumentCompleted;
            GetPackageViaOfficialWebsiteTabPage.Controls.Add(_officialWebsiteWb);
            _officialWebsiteWb.Dock = DockStyle.Fill;
            // This callback runs on the form's behalf whenever the page script calls CopyPackages
            // with a package.
            _officialWebsiteWb.ObjectForScripting = new WebBrowserScriptExecuter4OfficialWebsite(this, package =>
            {
                // The flag is raised before ProgressTaskForm.Start and lowered after it returns.
                _closeBtnIsDisable = true;
                ProgressTaskForm.Start("复制工序", false, (progressReport, checkCancel, f) =>
                {
                    progressReport(-1, null);

                    // The single package is wrapped in a one-element list. _isEdit is set only
                    // after Send returns, so a throwing Send leaves it unchanged.
                    _commandSender.Send(new BatchAddTablePackageCommand
                    {
                        Packages = new List<BatchAddTablePackageCommand.PackageModel> { package }
                    });
                    //获取官网工序调用，变为true
                    _isEdit = true;
                    progressReport(100, null);
                }, null, null, null, _log, 500);

                _closeBtnIsDisable = false;
            });
            _officialWebsiteWb.Navigate(officialPageUrl);

            _spaceWebsiteWb = new WebBrowser { Visible = false };
            _spaceWebsiteWb.DocumentCompleted += _spaceWebsiteWb_DocumentCompleted;
            GetPackageViaSpaceTabPage.Controls.Add(_spaceWebsiteWb);
            _spaceWebsiteWb.Dock = DockStyle.Fill;
            // The lock callback is empty, so GetLockTimer calls from this page have no effect;
            // only edit notifications change form state.
            _spaceWebsiteWb.ObjectForScripting = new WebBrowserScriptExecuter4NewTwoWebsite(this, getNeedLockOrNot =>
            {
            }, packageIsEdit =>
            {
                _isEdit = packageIsEdit;
            });
            _spaceWebsiteWb.Navigate(spacePageUrl);

            _projectWebsiteWb = new WebBrowser { Visible = false };
            _projectWebsiteWb.DocumentCompleted += _projectWebsiteWb_DocumentCompleted;
            GetPackageViaProjectTabPage.Controls.Add(_projectWebsiteWb);
            _projectWebsiteWb.Dock = DockStyle.Fill;
            _projectWebsiteWb.ObjectForScripting = new WebBrowserScriptExecuter4NewTwoWebsite(this, getNeedLockOrNot =>
            {
            }, packageIsEdit =>
            {
                _isEdit = packageIsEdit;
            });
            _projectWebsiteWb.Navigate(projectPageUrl);
        }

        /// <summary>
        /// These handlers only set visibility, so if DocumentCompleted fires several times for one
        /// page, the repeats change nothing.
        /// </summary>
        void _projectWebsiteWb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            _projectWebsiteWb.Visible = true;
            pictureBox2.Visible = false;
        }

        void _spaceWebsiteWb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            _spaceWebsiteWb.Visible = true;
            pictureBox1.Visible = false;
        }

        void _officialWebsiteWb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            _officialWebsiteWb.Visible = true;
            NavigateProgressBarPictureBox.Visible = false;
        }

        /// <summary>
        /// DialogResult is assigned even when the close is cancelled, so it always reflects the
        /// latest _isEdit value.
        /// </summary>
        private void GetPackagesWith3TabsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = _closeBtnIsDisable;

            DialogResult = _isEdit ? DialogResult.Yes : DialogResult.No;
        }

        /// <summary>
        /// ComVisible is needed for a WebBrowser to expose this object to page script through
        /// ObjectForScripting.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public class WebBrowserScriptExecuter4OfficialWebsite : WebBrowserScriptExecuter
        {
            Action<BatchAddTablePackageCommand.PackageModel> _getPackageAction;
            internal WebBrowserScriptExecuter4OfficialWebsite(Form form, Action<BatchAddTablePackageCommand.PackageModel> getPackageAction)
                : base(form)
            {
                _getPackageAction = getPackageAction;
            }

            public void CopyPackages(string data)
            {
                // The page passes the package as a JSON string, which is turned into a
                // PackageModel before it is handed to the form's callback.
                var package = ServerJsDataUtils.DeserializeObject<BatchAddTablePackageCommand.PackageModel>(data);
                _getPackageAction(package);
            }
        }

        [System.Runtime.InteropServices.ComVisible(true)]
        public class WebBrowserScriptExecuter4NewTwoWebsite : WebBrowserScriptExecuter
        {
            Action<bool> _getNeedLockOrNot;
            Action<bool> _packageIsEdit;
            internal WebBrowserScriptExecuter4NewTwoWebsite(Form form, Action<bool> getNeedLockOrNot, Action<bool> packageIsEdit)
                : base(form)
            {
                _getNeedLockOrNot = getNeedLockOrNot;
                _packageIsEdit = packageIsEdit;
            }

            public void GetLockTimer(bool needLock)
            {
                _getNeedLockOrNot(needLock);
            }

            public void NotifyPackageIsEdit()
            {
                // Always passes true, so these pages can set _isEdit but never clear it.
                _packageIsEdit(true);
            }
        }
    }
}
