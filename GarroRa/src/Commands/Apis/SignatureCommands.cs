using System.Collections.Generic;
using GarroRa.Models;

// Signing and submitting the unit project's tables for archiving (web service).
namespace GarroRa.Commands.Apis.Signature
{
    public class GetCompanysCommand
    {
        public long ProjectId { get; set; }

        public List<CompanyModel> ReturnCompanys { get; set; }
    }

    public class GetSignSettingCommand
    {
        public long InfoId { get; set; }

        public SignSettingModel ReturnSignSetting { get; set; }
    }

    public class SetSignSettingCommand
    {
        public long InfoId { get; set; }

        public SignSettingModel SignSetting { get; set; }

        public StatusModel ReturnStatus { get; set; }

        public class StatusModel
        {
            /// <summary>1: done.</summary>
            public int Code { get; set; }

            public string Message { get; set; }
        }
    }

    public class GetArchiveCategoriesCommand
    {
        public List<ArchiveCategoryModel> ReturnArchiveCategories { get; set; }
    }

    /// <summary>Whether the tables of a template node in the unit project have their signing set.</summary>
    public class GetSubmittableStatusCommand
    {
        public long UnitProjectId { get; set; }

        public long MbNodeId { get; set; }

        public bool ReturnSubmittable { get; set; }
    }

    public class SubmitSignCommand
    {
        public long InfoId { get; set; }

        /// <summary>true: through the signing flow; false: archived without signatures.</summary>
        public bool IsSubmitFlow { get; set; }

        /// <summary>The table's XML by its template, UTF-8, base64; empty without a template.</summary>
        public string TbXml { get; set; }

        public SetSignSettingCommand.StatusModel ReturnStatus { get; set; }
    }
}
