using System.Collections.Generic;
using SyroRex.Delegates;
using GarroRa.Models;

namespace GarroRa.Commands.UnitProjects
{
    /// <summary>
    /// 提交归档: submits tables of the unit project, signed through their signing flow
    /// (SubmitSignatureForm) or unsigned (SubmitNotSignatureForm, which defaults InfoId's archive category).
    /// </summary>
    public class ShowSubmitCommand
    {
        public List<InfoModel> Infos { get; set; }

        /// <summary>Without Infos: the unit project's table that has this cell file (a custom-project form).</summary>
        public long? TableCellFileId { get; set; }

        public long InfoId { get; set; }

        public bool IsSigned { get; set; }

        public bool IsMbViewMode { get; set; }

        /// <summary>(infoId, file type, fileId) → the table's cell content.</summary>
        public XFunc<byte[], long, InfoCellFileType, long> GetCellContentFunc { get; set; }
    }
}
