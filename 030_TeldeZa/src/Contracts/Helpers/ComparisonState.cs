namespace TeldeZa.Contracts.Helpers;

/// <summary>
/// Defines the names of board sides and compared object categories.
/// </summary>
public static class ComparisonState
{
    // Board sides when comparing between two boards
    public const string LocalBoard = "Local Board";
    /// <summary>
    /// The three side labels name which board a value came from: local, remote, and the common
    /// base. They are display strings with spaces, not property keys.
    /// </summary>
    public const string RemoteBoard = "Remote Board";
    public const string BaseBoard = "Base Board";

    // Stackup state names
    public const string Substacks = "Substacks";
    /// <summary>
    /// Layers has no matching constant in PropertyNames. Substacks does match, with the same string
    /// in both classes.
    /// </summary>
    public const string Layers = "Layers";

    // Mechanical layers state names
    public const string MechanicalLayers = "Mechanical Layers";

    // Drill state names
    public const string DrillLayerPairs = "Drill Layer Pairs";
    /// <summary>
    /// The constant name differs from its value. The category is shown as "Via Types".
    /// </summary>
    public const string ViaSpans = "Via Types";

    public const string ImpedanceProfiles = "Impedance Profiles";

    // xNet comparison
    public const string XSignals = "xSignals";

    // Sheets state names
    public const string Sheets = "Sheets";

    // Connected objects state names
    public const string ConnectedObjects = "Connected Objects";

    // Nets state names
    public const string Nets = "Nets";

    // Board shape state names
    public const string BoardOutline = "Board Outline";

    // Components state names
    public const string Components = "Components";

    // Track state names
    public const string Tracks = "Tracks";

    //Arc state names
    public const string Arcs = "Arcs";

    // Fill state names
    public const string Fills = "Fills";

    // Region state names
    public const string Regions = "Regions";

    // Pad state names
    public const string Pads = "Pads";

    // Via state names
    public const string Vias = "Vias";

    // Text state names
    public const string Text = "Text";

    // Polygons state names
    public const string Polygons = "Polygons";

    // Drill tables state names
    public const string DrillTables = "Drill Tables";

    // Layer stack tables state names
    public const string LayerStackTables = "Layer Stack Tables";

    // Accordion objects
    public const string AccordionObjects = "Accordion Objects";

    // Ole object states
    public const string OLEObjects = "OLE Objects";

    // Class states
    public const string Classes = "Classes";

    // Differential pair states
    public const string DifferentialPairs = "Differential Pairs";

    // Union states
    public const string Unions = "Unions";

    // Rule states
    public const string Rules = "Rules";

    // FromTo states
    public const string FromToObjects = "FromTo Objects";

    // Component body states
    public const string ComponentBodies = "Component Bodies";

    //Embedded Boards
    public const string EmbeddedBoards = "Embedded Boards";

    // Via stitching
    public const string ViaStitchingObjects = "Via Stitching Objects";

    // Shielding states
    public const string ViaShieldingObjects = "Via Shielding Objects";

    // Rectangle states
    public const string Rectangles = "Rectangles";

    // Design Views states
    public const string DesignViews = "Design Views";

    // Dimensions states
    public const string AngularDimensions = "Angular Dimensions";
    /// <summary>
    /// Each dimension type gets its own category label, so dimensions of different kinds are
    /// compared in separate groups.
    /// </summary>
    public const string BaselineDimensions = "Baseline Dimensions";
    public const string LeaderDimensions = "Leader Dimensions";
    public const string RadialDimensions = "Radial Dimensions";

    public const string LinearDimensions = "Linear Dimensions";
    public const string OrdinateDimensions = "Ordinate Dimensions";
    public const string CenterDimensions = "Center Dimensions";
    public const string StandardDimensions = "Standard Dimensions";
    public const string LinearDiameterDimensions = "Linear Diameter Dimensions";
    public const string RadialDiameterDimensions = "Radial Diameter Dimensions";

    // Wirebond states
    public const string Wirebond = "Bond Wires";
    public const string WirebondTemplates = "Bond Wire Templates";

    // Stackup states
    public const string Stackup = "Stackup";

    //finishing 
    public const string Finishing = "Finishing";
}
