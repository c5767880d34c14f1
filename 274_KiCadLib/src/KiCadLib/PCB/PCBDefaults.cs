/*
 * Holds board-wide default values for traces, vias, Uvias, edges, texts, footprint items, pads and
 * solder mask, plus the grid origin.
 */
namespace KiCadLib.PCB
{

    // Default properties when creating new pcb objects in KiCad
    internal class PCBDefaults: PCBObject
    {
        /// <summary>
        /// Each value is nullable, so a setting that was never assigned stays null. Readers must
        /// check HasValue rather than reading zero.
        /// </summary>
        public double? LastTraceWidth { get; set; }
        public double? TraceClearence { get; set; }
        public double? ZoneClearance { get; set; }  // not supported yet
        public bool? Zone45Only { get; set; }  // not supported yet
        public double? TraceMin { get; set; }
        public double? ViaSize { get; set; }
        public double? ViaDrill { get; set; }
        public double? ViaMinSize { get; set; }
        public double? ViaMinDrill { get; set; }   // not supported
        public double? UviaSize { get; set; }
        public double? UviaDrill { get; set; }
        /// <summary>
        /// Null here means the setting was not stated, which is different from false.
        /// </summary>
        public bool? UviasAllowed { get; set; }
        public double? UviaMinSize { get; set; }
        public double? UviaMinDrill { get; set; }
        public double? EdgeWidth { get; set; }
        public double? SegmentWidth { get; set; }
        public double? PcbTextWidth { get; set; }
        public double? PcbTextSize { get; set; }
        public double? ModEdgeWidth { get; set; }
        public double? ModTextSize { get; set; }
        public double? ModTextWidth { get; set; }
        public double? PadSizeX { get; set; }
        public double? PadSizeY { get; set; }
        public double? PadDrill { get; set; }       // Not supported yet
        public double? PadToMaskClearance { get; set; }
        public double? PadToPasteClearance { get; set; }
        public double? SolderMaskMinWidth { get; set; }
        /// <summary>
        /// A reference that stays null until it is assigned.
        /// </summary>
        public Pt GridOrgin       { get; set; }
    }
}
