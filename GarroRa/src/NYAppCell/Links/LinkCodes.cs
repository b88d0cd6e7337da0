namespace NYAppCell.Links
{
    /// <summary>The link codes a 报验单 gives a meaning of its own.</summary>
    public static class LinkCodes
    {
        /// <summary>The table name, filled by the 报验单 settings.</summary>
        public const string TableName = "e901";

        /// <summary>The work name, filled by the 报验单 settings.</summary>
        public const string WorkName = "e902";

        /// <summary>The part (部位) the table is made for.</summary>
        public const string PartName = "e903";

        /// <summary>The codes the program fills; the user does not type into their cells.</summary>
        public static readonly System.Collections.Generic.List<string> AutoFillTagIds = new System.Collections.Generic.List<string> { TableName, WorkName, PartName };

        public static class SpecialSNotes
        {
            /// <summary>A structured date code, e.g. edw001001001001.</summary>
            public static bool IsStructuredDate(string note)
            {
                return note != null && note.StartsWith("edw");
            }
        }
    }
}
