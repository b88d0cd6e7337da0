using System.Collections.Generic;
using AxCELL50LibU;
using NortaNia.Models;
using SyroRex.Delegates;

// What the centre of the main window shows.
namespace NYAppCommon.Commands.CenterForms
{
    /// <summary>
    /// Shows the infos in the centre, one tab each, after closing what was open (its
    /// BeforeCloseAction runs first); AfterOpenAction runs once they are shown.
    /// </summary>
    public class OpenInfoCommand
    {
        public XAction AfterOpenAction { get; set; }

        public XAction BeforeCloseAction { get; set; }

        /// <summary>The cell opens with the editor's toolbars.</summary>
        public bool IsCellDesign { get; set; }

        public bool IsCellReadonly { get; set; }

        public List<InfoModel> Infos { get; set; }

        public class InfoModel
        {
            public string Title { get; set; }
        }

        /// <summary>A page, its script calling WebBrowserScriptObject through window.external.</summary>
        public class PageInfoModel : InfoModel
        {
            public string Url { get; set; }

            public object WebBrowserScriptObject { get; set; }
        }

        public class CellInfoModel : InfoModel
        {
            public string Id { get; set; }

            public byte[] CellContent { get; set; }

            public XAction<AxCell, CellPosition> CellDoubleClickAction { get; set; }

            public XAction<AxCell, KeyDownEventModel> CellKeyDownAction { get; set; }
        }
    }

    /// <summary>Closes what the centre shows, running its BeforeCloseAction.</summary>
    public class CloseInfoCommand
    {
    }
}
