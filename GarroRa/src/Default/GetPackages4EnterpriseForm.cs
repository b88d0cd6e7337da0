using System.Windows.Forms;
using SyroRex.Bus;
using SyroRex.Logging;
using GarroRa.Commands.PageUrls;

namespace GarroRa.Forms.Default
{
    /// <summary>
    /// 获取工序 in enterprise mode: the enterprise's packages and those of its other projects, each
    /// on a page that copies packages into the project itself and then tells the form
    /// (NotifyPackageIsEdit). Closing answers Yes when a page did, so PackageForm reloads.
    /// </summary>
    public class GetPackages4EnterpriseForm : Form
    {
        private readonly ICommandSender _commandSender;
        private readonly ILog _log;
        private bool _isEdit = false;

        public GetPackages4EnterpriseForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _log = logFactory.Create<GetPackages4EnterpriseForm>();
            Text = "获取工序";
            Name = "GetPackages4EnterpriseForm";
            var tabControl = new TabControl { Dock = DockStyle.Fill, Name = "PackageTabControl" };
            AddPage(tabControl, "企业工序", _commandSender.SendAndGetResult<string, GetTemplatePackagePageCommand>(new GetTemplatePackagePageCommand(), m => m.ReturnUrl));
            AddPage(tabControl, "项目工序", _commandSender.SendAndGetResult<string, GetProjectPackagePageCommand>(new GetProjectPackagePageCommand(), m => m.ReturnUrl));
            Controls.Add(tabControl);
            FormClosing += (sender, e) => DialogResult = _isEdit ? DialogResult.Yes : DialogResult.No;
        }

        private void AddPage(TabControl tabControl, string title, string url)
        {
            var page = new TabPage(title);
            var webBrowser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
            webBrowser.ObjectForScripting = new GetPackagesWith3TabsForm.WebBrowserScriptExecuter4NewTwoWebsite(this, needLock =>
            {
            }, packageIsEdit =>
            {
                _isEdit = packageIsEdit;
            });
            page.Controls.Add(webBrowser);
            tabControl.TabPages.Add(page);
            webBrowser.Navigate(url);
        }
    }
}
