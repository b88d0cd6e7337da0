using System;
using System.Collections.Generic;
using AxCELL50LibU;
using BraroRia.GongLus.UserDatas;
using BraroRia.Models;

namespace BraroRia.Commands.GongLus
{
    /// <summary>Writes the projects' values into the report sheet; those beyond a project's area go to sub-pages.</summary>
    public class HandleBaoGaoDangCommand
    {
        public AxCell Cell { get; set; }

        public BaoGaoDangDataModel UserData { get; set; }

        /// <summary>Fills the table's information into a new sub-page.</summary>
        public Action<AxCell> SubPageFillInfoAction { get; set; }

        public Func<string> GetTableNameFunc { get; set; }

        /// <summary>The content of a blank sub-page.</summary>
        public byte[] SubPageCellTemplate { get; set; }

        public List<ProjectDataModel> ProjectDatas { get; set; }

        public FailNumberIconType FailNumberIconType { get; set; }

        /// <summary>The template's cell, or null.</summary>
        public Func<AxCell> GetMbCellFunc { get; set; }

        public class ProjectDataModel
        {
            public string Number { get; set; }

            public double? DesignValue { get; set; }

            public List<ValueCellModel> ValueCells { get; set; }
        }

        public class ValueCellModel
        {
            public double? Value { get; set; }

            public bool OverProof { get; set; }

            public double DesignValue { get; set; }
        }
    }
}
