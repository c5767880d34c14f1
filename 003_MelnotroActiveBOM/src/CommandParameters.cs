namespace Melnotro.ActiveBOM
{
    /// <summary>
    /// Contains the strings of all known command parameters.
    /// this class is located in both Manager Contracts and Daemon to ensure
    /// that the strings are aligned
    /// </summary>
    public static class CommandParameters
    {
        /// <summary>
        /// creation parameters
        /// </summary>
        public const string Designators = "Designators";
        /// <summary>
        /// save file
        /// </summary>
        public const string Filename = "Filename";
        /// <summary>
        /// Kind of Create-Comment command
        /// </summary>
        public const string CreateCommentKind = "Kind";
        /// <summary>
        /// Value for creating a BOM Freehand comment
        /// </summary>
        public const string CreateCommentKindFreehand = "Freehand";
        /// <summary>
        /// Suppress IPP Promotion state
        /// </summary>
        public const string SuppressIppPromotionState = "DoSuppress";
    }
}
