namespace NYAppCell.CellVars
{
    /// <summary>The area variables of the ledger template (Resources.gctz): one cell per ledger row each.</summary>
    public static class SummaryVars
    {
        /// <summary>顺序号</summary>
        public const string AREAVAR_TZXH = "TZXH";

        /// <summary>资料类别 (the table's template name)</summary>
        public const string AREAVAR_TZZLLB = "TZZLLB";

        /// <summary>表单部位 (the table's title)</summary>
        public const string AREAVAR_TZBWMC = "TZBWMC";

        /// <summary>日期</summary>
        public const string AREAVAR_TZRQ = "TZRQ";

        /// <summary>编号</summary>
        public const string AREAVAR_TZBH = "TZBH";
    }
}
