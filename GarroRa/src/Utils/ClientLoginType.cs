namespace GarroRa.Utils
{
    /// <summary>
    /// Who is signed in and how, set once at the start from the settings, before any pane is
    /// built: the panes read it in their constructors.
    /// </summary>
    public static class ClientLoginType
    {
        public static bool IsManager { get; set; }

        /// <summary>Nothing is saved: local caches and uploads are skipped.</summary>
        public static bool ReadOnly { get; set; }

        public static bool IsEnterpriseMode { get; set; }

        public static long UserId { get; set; }
    }
}
