namespace GarroRa.Utils
{
    /// <summary>
    /// The names of template tree nodes, the same in every tree (MbForm, SearchMbDialog), so a node
    /// can be found again by name.
    /// </summary>
    public static class MbNodeUtils
    {
        /// <summary>Official node id 12 gives "mbnode_12".</summary>
        public static string GetMbNodeTreeNodeName(long nodeId)
        {
            return string.Format("mbnode_{0}", nodeId);
        }

        /// <summary>Self-built node id 12 gives "selfmbnode_12".</summary>
        public static string GetSelfMbNodeTreeNodeName(long nodeId)
        {
            return string.Format("selfmbnode_{0}", nodeId);
        }
    }
}
