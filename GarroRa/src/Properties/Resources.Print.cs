using System.IO;

namespace GarroRa.Properties
{
    internal static partial class Resources
    {
        /// <summary>The empty ledger (工程资料台账) as cell content: the ledger's areas are named by NYAppCell.CellVars.SummaryVars.</summary>
        internal static byte[] gctz
        {
            get
            {
                using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("GarroRa.Properties.gctz.cell"))
                using (var output = new MemoryStream())
                {
                    stream.CopyTo(output);
                    return output.ToArray();
                }
            }
        }
    }
}
