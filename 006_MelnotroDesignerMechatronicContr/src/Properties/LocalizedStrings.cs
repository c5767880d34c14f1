namespace Melnotro.Designer.Mechatronic.Contracts.Properties
{
    /// <summary>
    /// The contracts' texts shown to the user (their resource file is not in the tree; these are
    /// plain working texts written from the names).
    /// </summary>
    public static class LocalizedStrings
    {
        public static string MultiboardDisplayType => "Multi-board";

        public static string PcbDisplayType => "PCB";

        public static string ChangeBoardVariantChanged => "Board variant changed";

        public static string ChangeAppearanceChanged => "Appearance changed";

        public static string ChangePlacementChanged => "Placement changed";

        public static string ChangeStandoffHeightChanged => "Standoff height changed";

        /// <summary>{0}: the component id.</summary>
        public static string MessagesDuplicateIds => "The component id {0} is used more than once.";

        /// <summary>{0}: the designator.</summary>
        public static string MessageDuplicatedDesignators => "The designator {0} is used more than once.";
    }
}
