using PDNAnalyzer.WPF.View;

namespace PDNAnalyzer.WPF.ViewModel
{
    /// <summary>
    /// Layout sizes and gaps for drawing nets and elements in the network view, in WPF units.
    /// </summary>
    class NetworkVMConsts
    {
        public static readonly double DefElementWidth = 32;
        public static readonly double DefElementHeight = 32;
        /// <summary>
        /// Placeholder names shown for a power or ground net that has not been chosen yet.
        /// </summary>
        public static readonly string DefPowerName = "<Power Net>";
        public static readonly string DefGNDName = "<Ground Net>";
        public static readonly double NetMinWidth = 80;
        /// <summary>
        /// Height of the net
        /// </summary>
        public static readonly double NetHeight = 20;
        /// <summary>
        /// Initial width of the net
        /// </summary>
        public static readonly double NetWidth = 500;
        /// <summary>
        /// The margin left of the net
        /// </summary>
        public static readonly double NetMarginLeft = 40;
        /// <summary>
        /// The margin right of the net
        /// </summary>
        public static readonly double NetMarginRight = 60;
        /// <summary>
        /// The margin top of the net
        /// </summary>
        public static readonly double NetMarginTop = 60;
        /// <summary>
        /// The X of ground net position
        /// </summary>
        public static readonly double GNDNetX = 40;
        /// <summary>
        /// The Y of ground net position
        /// </summary>
        public static readonly double GNDNetY = 250;
        /// <summary>
        /// The gap in the horizontal direction between elements (not the gap between nets)
        /// </summary>
        public static readonly double GapX = 60;
        /// <summary>
        /// The mininal gap between the nets in the vertical direction
        /// </summary>
        public static readonly double NetMinGap = 40;
        /// <summary>
        /// The minimal gap between the load and source nets
        /// </summary>
        public static readonly double MinLoadSourceGap = 70;

        public static readonly double GNDMarkPosX = 10;

        /// <summary>
        /// Places the ground mark two net heights below the ground net: 250 + 20 + 20 = 290.
        /// </summary>
        public static readonly double GNDMarkPosY = GNDNetY + NetHeight + NetHeight;

        /// <summary>
        /// Marks a net object ID that has not been assigned.
        /// </summary>
        public static readonly string NotDefinedNetObjectID = "Not Defined";
        public static readonly double NetMinVerticalGap = 190;
    }
}
