namespace DXPInterfaces
{
    /// <summary>
    /// The stages a PCB comparison reports to its execution callback (the comparer's stage names, and the boards the panel loads first).
    /// </summary>
    public static class ChangesStateSignatures
    {
        public const string LocalBoard = "Local Board";
        public const string RemoteBoard = "Remote Board";
        public const string BaseBoard = "Base Board";
        public const string Substacks = "Substacks";
        public const string Layers = "Layers";
        public const string MechanicalLayers = "Mechanical Layers";
        public const string DrillLayerPairs = "Drill Layer Pairs";
        public const string ImpedanceProfiles = "Impedance Profiles";
        public const string XSignals = "xSignals";
        public const string Sheets = "Sheets";
        public const string ConnectedObjects = "Connected Objects";
        public const string Nets = "Nets";
        public const string BoardOutline = "Board Outline";
        public const string Components = "Components";
        public const string Tracks = "Tracks";
        public const string Arcs = "Arcs";
        public const string Fills = "Fills";
        public const string Regions = "Regions";
        public const string Pads = "Pads";
        public const string Vias = "Vias";
        public const string Text = "Text";
        public const string Polygons = "Polygons";
        public const string DrillTables = "Drill Tables";
        public const string LayerStackTables = "Layer Stack Tables";
        public const string AccordionObjects = "Accordion Objects";
        public const string OLEObjects = "OLE Objects";
        public const string Classes = "Classes";
        public const string DifferentialPairs = "Differential Pairs";
        public const string Rules = "Rules";
        public const string FromToObjects = "FromTo Objects";
        public const string ComponentBodies = "Component Bodies";
        public const string EmbeddedBoards = "Embedded Boards";
        public const string ViaStitchingObjects = "Via Stitching Objects";
        public const string ViaShieldingObjects = "Via Shielding Objects";
        public const string Rectangles = "Rectangles";
        public const string DesignViews = "Design Views";
        public const string Finishing = "Finishing";
    }
}
