// The host SDK's names of the PCB objects the comparison server (TeldeZa) compares: each class
// holds an object's kind (ObjectKind, as the comparers name it) and the names of its properties or
// child objects that collaborative editing (176) reads; the values are the comparers' own.
namespace DXPInterfaces
{
    /// <summary>
    /// These are const fields, so other assemblies compile the values in, and a changed value
    /// reaches them only after they are rebuilt. This kind, "OLEMetadata", differs from the class
    /// name, so code matching kinds must use the value.
    /// </summary>
    public static class SDoc_OLEDataModel_ObjectAdapter
    {
        public const string ObjectKind = "OLEMetadata";
    }

    public static class SPcb_Arc
    {
        public const string ObjectKind = "Arc";
    }

    public static class SPcb_Board
    {
        public const string ObjectKind = "Board";
    }

    /// <summary>
    /// The kind is the bare "Layer"; SPcb_MechanicalLayer has its own separate kind.
    /// </summary>
    public static class SPcb_BoardLSOData_Layer
    {
        public const string ObjectKind = "Layer";
    }

    public static class SPcb_BoardRegion
    {
        public const string ObjectKind = "BoardRegion";
    }

    public static class SPcb_BoardShape
    {
        public const string ObjectKind = "BoardShape";
    }

    /// <summary>
    /// This kind starts with a digit, "3DBody", and SPcb_Component.Body repeats the same string.
    /// </summary>
    public static class SPcb_Body3D
    {
        public const string ObjectKind = "3DBody";
    }

    /// <summary>
    /// The CL classes use kinds without that prefix: "Accordion", "ObjectClass", "BendingLine",
    /// "SplitLine" and "Union".
    /// </summary>
    public static class SPcb_CL_Accordion
    {
        public const string ObjectKind = "Accordion";
    }

    public static class SPcb_CL_BaseClass
    {
        public const string ObjectKind = "ObjectClass";
    }

    public static class SPcb_CL_BendingLine
    {
        public const string ObjectKind = "BendingLine";
    }

    public static class SPcb_CL_SplitLine
    {
        public const string ObjectKind = "SplitLine";
    }

    public static class SPcb_CL_Union
    {
        public const string ObjectKind = "Union";
    }

    /// <summary>
    /// Besides its own kind, a component names the kinds of the objects it holds, each equal to the
    /// like-named class's ObjectKind: Body is "3DBody" as in SPcb_Body3D, and Arc is "Arc" as in
    /// SPcb_Arc. ChannelOffset has no class of its own among these.
    /// </summary>
    public static class SPcb_Component
    {
        public const string ObjectKind = "Component";
        public const string Arc = "Arc";
        public const string Body = "3DBody";
        public const string ChannelOffset = "ChannelOffset";
        public const string Fill = "Fill";
        public const string Region = "Region";
        public const string Text = "Text";
        public const string Track = "Track";
        public const string Via = "Via";
    }

    /// <summary>
    /// The kind "ConnectedObjects" differs from the class name.
    /// </summary>
    public static class SPcb_ConnectionObjectDelegate
    {
        public const string ObjectKind = "ConnectedObjects";
    }

    public static class SPcb_DesignChannel
    {
        public const string ObjectKind = "DesignChannel";
    }

    public static class SPcb_DifferentialPair
    {
        public const string ObjectKind = "DifferentialPair";
    }

    /// <summary>
    /// Dimension kinds put the type first and "Dimension" last: Angle becomes "AngularDimension"
    /// and Center becomes "CenterDimension".
    /// </summary>
    public static class SPcb_Dimension_Angle
    {
        public const string ObjectKind = "AngularDimension";
    }

    public static class SPcb_Dimension_Baseline
    {
        public const string ObjectKind = "BaselineDimension";
    }

    public static class SPcb_Dimension_Center
    {
        public const string ObjectKind = "CenterDimension";
    }

    public static class SPcb_Dimension_Leader
    {
        public const string ObjectKind = "LeaderDimension";
    }

    public static class SPcb_Dimension_Linear
    {
        public const string ObjectKind = "LinearDimension";
    }

    public static class SPcb_Dimension_LinearDiameter
    {
        public const string ObjectKind = "LinearDiameterDimension";
    }

    public static class SPcb_Dimension_Ordinate
    {
        public const string ObjectKind = "OrdinateDimension";
    }

    public static class SPcb_Dimension_Radial
    {
        public const string ObjectKind = "RadialDimension";
    }

    public static class SPcb_Dimension_RadialDiameter
    {
        public const string ObjectKind = "RadialDiameterDimension";
    }

    public static class SPcb_Dimension_Standard
    {
        public const string ObjectKind = "StandardDimension";
    }

    public static class SPcb_DrillTable
    {
        public const string ObjectKind = "DrillTable";
    }

    public static class SPcb_DrillTableColumn
    {
        public const string ObjectKind = "DrillTableColumn";
    }

    public static class SPcb_Fill
    {
        public const string ObjectKind = "Fill";
    }

    public static class SPcb_FromTo
    {
        public const string ObjectKind = "FromTo";
    }

    /// <summary>
    /// The kind "ImpedanceProfile" differs from the class name.
    /// </summary>
    public static class SPcb_ImpedanceSignature
    {
        public const string ObjectKind = "ImpedanceProfile";
    }

    public static class SPcb_MLTable_Substack
    {
        /// <summary>
        /// The kind is just "Substack", without the class name's prefix.
        /// </summary>
        public const string ObjectKind = "Substack";
    }

    public static class SPcb_MechanicalLayer
    {
        public const string ObjectKind = "MechanicalLayer";
    }

    /// <summary>
    /// Besides its kind, a net names counts, delay, geometry, widths and routed length rather than
    /// child kinds.
    /// </summary>
    public static class SPcb_Net
    {
        public const string ObjectKind = "Net";
        public const string ArcCount = "ArcCount";
        public const string Delay = "Delay";
        public const string Geometry = "Geometry";
        public const string MaxWidth = "MaxWidth";
        public const string MinWidth = "MinWidth";
        public const string PinCount = "PinCount";
        public const string RoutedLength = "RoutedLength";
        public const string TrackCount = "TrackCount";
        public const string ViaCount = "ViaCount";
    }

    public static class SPcb_Pad
    {
        public const string ObjectKind = "Pad";
    }

    public static class SPcb_Parameter
    {
        public const string ObjectKind = "Parameter";
    }

    /// <summary>
    /// "PolygonPour" is also the string SPcb_ViaShielding.PolygonPour uses; PourIndex is the only
    /// other name here.
    /// </summary>
    public static class SPcb_Polygon
    {
        public const string ObjectKind = "PolygonPour";
        public const string PourIndex = "PourIndex";
    }

    /// <summary>
    /// "Region" is the same string as SPcb_Component.Region and SPcb_ViaShielding.Region.
    /// </summary>
    public static class SPcb_Region
    {
        public const string ObjectKind = "Region";
    }

    public static class SPcb_SplitPlane
    {
        public const string ObjectKind = "SplitPlane";
    }

    public static class SPcb_Text
    {
        public const string ObjectKind = "Text";
    }

    public static class SPcb_Track
    {
        public const string ObjectKind = "Track";
    }

    public static class SPcb_Via
    {
        public const string ObjectKind = "Via";
    }

    /// <summary>
    /// Shielding names the polygon pours, regions and vias it holds, each with the same string as
    /// that class's ObjectKind.
    /// </summary>
    public static class SPcb_ViaShielding
    {
        public const string ObjectKind = "ViaShielding";
        public const string PolygonPour = "PolygonPour";
        public const string Region = "Region";
        public const string Via = "Via";
    }

    /// <summary>
    /// Stitching names only its vias, "Via", as in SPcb_Via.
    /// </summary>
    public static class SPcb_ViaStitching
    {
        public const string ObjectKind = "ViaStitching";
        public const string Via = "Via";
    }

    public static class SPcb_Wirebond
    {
        public const string ObjectKind = "Wirebond";
    }

    /// <summary>
    /// The kind joins the words as "WirebondTemplate", without the class name's underscore.
    /// </summary>
    public static class SPcb_Wirebond_Template
    {
        public const string ObjectKind = "WirebondTemplate";
    }

    /// <summary>
    /// RoutedLength is the same string as SPcb_Net.RoutedLength, but each class keeps its own
    /// constant.
    /// </summary>
    public static class SPcb_XSignal
    {
        public const string ObjectKind = "XSignal";
        public const string Length = "Length";
        public const string PinPackageLength = "PinPackageLength";
        public const string RoutedLength = "RoutedLength";
        public const string UnroutedLength = "UnroutedLength";
    }

    /// <summary>
    /// Rule kinds share the "Rule" prefix: "Rule", "RuleClearanceMatrix" and
    /// "RuleClearanceMatrixItem"; RulePriority is the base rule's extra name.
    /// </summary>
    public static class SRule
    {
        public const string ObjectKind = "Rule";
        public const string RulePriority = "RulePriority";
    }

    public static class SRule_ClearanceMatrix
    {
        public const string ObjectKind = "RuleClearanceMatrix";
        public const string ClearanceMatrixScopes = "ClearanceMatrixScopes";
    }

    /// <summary>
    /// An item names ConstraintData and DefaultClearance, while the matrix above names its
    /// ClearanceMatrixScopes.
    /// </summary>
    public static class SRule_ClearanceMatrixItem
    {
        public const string ObjectKind = "RuleClearanceMatrixItem";
        public const string ConstraintData = "ConstraintData";
        public const string DefaultClearance = "DefaultClearance";
    }
}
