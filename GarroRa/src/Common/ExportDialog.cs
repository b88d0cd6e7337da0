namespace GarroRa.Forms.Common
{
    /// <summary>The log category of the export dialogs (ExportXmlDialog, ExportSummaryDialog).</summary>
    public class ExportDialog
    {
    }
}
