/*
 * Declares string constants that name the properties of board objects, so that code refers to a
 * property through a field instead of retyping its text. There is no logic and no state: every
 * member is a public const string, which the C# compiler copies into each place that reads it, so
 * a changed value reaches another assembly only after that assembly is rebuilt. Most values equal
 * their field names. Some add a dotted segment or differ from the name. A few share text with
 * another constant and so stand for the same key.
 */
namespace TeldeZa.Contracts;

/// <summary>
/// Property names used as keys in Dictionary&lt;string, PropertyValue&gt; for modification planning.
/// </summary>
public static class PropertyNames
{
    // Basic identification
    public const string Items = "Items";
    /// <summary>
    /// In this block each value is the field name spelled exactly, so the text stored in a plan can
    /// be searched for by the field name.
    /// </summary>
    public const string Parameter = "Parameter";
    public const string Name = "Name";
    public const string UniqueId = "UniqueId";
    public const string Net = "Net";
    public const string Value = "Value";
    public const string Layer = "Layer";
    public const string UnionIndex = "UnionIndex";

    // Geometric properties
    public const string Location = "Location";
    public const string Rotation = "Rotation";
    public const string Width = "Width";
    public const string Length = "Length";
    public const string SizeX = "SizeX";
    public const string SizeY = "SizeY";
    public const string Geometry = "Geometry";
    public const string Distance = "Distance";
    public const string Color = "Color";
    public const string Radius = "Radius";

    // Expansion/Mask properties
    public const string ExpansionSolderMaskMode = "Expansion.SolderMask.Mode";
    /// <summary>
    /// The two Mode keys add a third dotted segment to the two plain mask keys below.
    /// "Expansion.PasteMask" and "Expansion.PasteMask.Mode" are therefore different strings, and a
    /// lookup by one never returns a value stored under the other.
    /// </summary>
    public const string ExpansionPasteMaskMode = "Expansion.PasteMask.Mode";
    public const string ExpansionPasteMask = "Expansion.PasteMask";
    public const string ExpansionSolderMask = "Expansion.SolderMask";

    // Embedded board shape and geometry properties
    public const string Maximum = "Maximum";
    public const string Minimum = "Minimum";
    public const string Scale = "Scale";
    public const string BoardOrigin = "BoardOrigin";

    // Board shape region properties
    public const string IsKeepOut = "IsKeepOut";
    /// <summary>
    /// IsKeepOut and the five IsKeepOutFor keys are six separate strings. Nothing in this class
    /// links the general flag to the per-object ones, so setting one key leaves the others
    /// untouched.
    /// </summary>
    public const string IsKeepOutForTrack = "IsKeepOutForTrack";
    public const string IsKeepOutForVia = "IsKeepOutForVia";
    public const string IsKeepOutForCopper = "IsKeepOutForCopper";
    public const string IsKeepOutForSMDPad = "IsKeepOutForSMDPad";
    public const string IsKeepOutForTHPad = "IsKeepOutForTHPad";
    public const string IsTearDrop = "IsTearDrop";

    // OLE Object
    public const string Center = "Center";
    /// <summary>
    /// Start and End are short and generic. They are distinct from StartPoint, EndPoint,
    /// StartLayer, EndLayer, StartAngle and EndAngle, each of which is its own key.
    /// </summary>
    public const string Start = "Start";
    public const string End = "End";
    public const string StartAngle = "StartAngle";
    public const string EndAngle = "EndAngle";

    // Component properties
    public const string Designator = "Designator";
    /// <summary>
    /// Designator.Visibility and Comment.Visibility carry a dotted suffix, unlike the flat
    /// NameAutoPosition and CommentAutoPosition further down. A key built by joining "Designator"
    /// and "Visibility" without the dot would not match.
    /// </summary>
    public const string DesignatorVisibility = "Designator.Visibility";
    public const string Comment = "Comment";
    public const string CommentVisibility = "Comment.Visibility";
    public const string FootprintName = "FootprintName";
    public const string FootprintDescription = "FootprintDescription";
    public const string FootprintConfiguratorName = "FootprintConfiguratorName";
    public const string SourceComponentDesignItemId = "SourceComponentDesignItemId";

    // Unique ID properties
    public const string SourceUniqueId = "SourceUniqueId";
    /// <summary>
    /// The Source keys start with a plain prefix and no dot, so "SourceDesignator" differs from
    /// Designator, and "SourceUniqueId" differs from UniqueId.
    /// </summary>
    public const string SourceHierarchicalPath = "SourceHierarchicalPath";
    public const string SourceDesignator = "SourceDesignator";
    public const string SourceComponentLibrary = "SourceComponentLibrary";
    public const string SourceDescription = "SourceDescription";
    public const string SourceFootprintLibrary = "SourceFootprintLibrary";

    // 3D body properties
    public const string VaultGUID = "VaultGUID";
    public const string ItemGUID = "ItemGUID";
    public const string ItemRevisionGUID = "ItemRevisionGUID";

    // Polygon properties
    public const string Area = "Area";
    public const string ComponentType = "ComponentType";
    public const string BodyOpacity = "BodyOpacity";
    public const string EnablePinSwapping = "EnablePinSwapping";
    public const string EnablePartSwapping = "EnablePartSwapping";
    public const string ChannelOffset = "ChannelOffset";
    public const string NameAutoPosition = "NameAutoPosition";
    public const string CommentAutoPosition = "CommentAutoPosition";
    public const string ShowFooter = "ShowFooter";

    // Drill table properties
    public const string TextHeight = "TextHeight";
    public const string SymbolSize = "SymbolSize";
    public const string DrillTableStyle = "DrillTableStyle";
    public const string DrillSymbolKind = "DrillSymbolKind";
    public const string HoleSortOrder = "HoleSortOrder";
    public const string Alignment = "Alignment";
    public const string TableBorderWidth = "TableBorderWidth";
    public const string PrimaryUnits = "PrimaryUnits";
    public const string UseSecondaryUnits = "UseSecondaryUnits";
    public const string ImperialPrecision = "ImperialPrecision";
    public const string MetricPrecision = "MetricPrecision";
    /// <summary>
    /// LayerPairIndex is its own key and does not overlap with Index in the impedance profile
    /// block.
    /// </summary>
    public const string LayerPairIndex = "LayerPairIndex";

    // Text properties
    public const string UseTrueTypeFont = "UseTrueTypeFont";
    public const string FontId = "FontId";
    public const string ColumnIndex = "ColumnIndex";
    public const string ColumnType = "ColumnType";
    public const string Caption = "Caption";
    public const string Visible = "Visible";
    public const string Sorted = "Sorted";
    public const string SortAscending = "SortAscending";
    public const string SortIndex = "SortIndex";
    /// <summary>
    /// TextAlignment and HeaderAlignment are separate from the plain Alignment key in the drill
    /// table block, so each needs its own entry.
    /// </summary>
    public const string TextAlignment = "TextAlignment";
    public const string HeaderAlignment = "HeaderAlignment";
    /// <summary>
    /// ColumnMinWidth, ColumnWidth and ColumnAutoSize are three flat keys. They do not share text
    /// with Width or MinWidth elsewhere in the class.
    /// </summary>
    public const string ColumnMinWidth = "ColumnMinWidth";
    public const string ColumnWidth = "ColumnWidth";
    public const string ColumnAutoSize = "ColumnAutoSize";

    // Layer stack table properties
    public const string ShowTotalThickness = "ShowTotalThickness";
    public const string ShowBoardMap = "ShowBoardMap";
    public const string BoardMapScale = "BoardMapScale";
    /// <summary>
    /// Units and PrimaryUnits are different strings, so a value stored under one is not found under
    /// the other.
    /// </summary>
    public const string Units = "Units";

    // Pad properties
    public const string Plated = "Plated";
    /// <summary>
    /// The four Hole keys put a dot after "Hole". HoleType and HoleWidth in the via block have no
    /// dot, so "Hole.Size" and "HoleWidth" do not follow one spelling pattern, and each must come
    /// from its constant.
    /// </summary>
    public const string HoleSize = "Hole.Size";
    public const string HoleRotation = "Hole.Rotation";
    public const string HolePositiveTolerance = "Hole.PositiveTolerance";
    public const string HoleNegativeTolerance = "Hole.NegativeTolerance";
    /// <summary>
    /// Shape.Size, Shape.SizeX and Shape.SizeY are separate from the flat SizeX and SizeY in the
    /// geometric block and from Size in the dimension block. For example, a value under "SizeX" is
    /// not seen by a lookup of "Shape.SizeX".
    /// </summary>
    public const string ShapeSize = "Shape.Size";
    public const string ShapeSizeX = "Shape.SizeX";
    public const string ShapeSizeY = "Shape.SizeY";
    public const string ShapeKind = "Shape.Kind";
    // Via properties
    public const string StartLayer = "StartLayer";
    /// <summary>
    /// StartLayer and EndLayer differ from StartLayerPosition and EndLayerPosition in the via span
    /// block. A plan that fills one pair does not fill the other.
    /// </summary>
    public const string EndLayer = "EndLayer";
    /// <summary>
    /// This key shares the "Shape." prefix with the pad shape keys although it is declared among
    /// the via keys. Where a constant sits in the class does not change its value.
    /// </summary>
    public const string ShapeCornerRadius = "Shape.CornerRadius";
    public const string PadStack = "PadStack";
    public const string ViaDrillType = "ViaDrillType";
    /// <summary>
    /// The value starts with "Expansion." and ends with "FromHoleEdge". SolderMaskFromHole in the
    /// expansion block is flat and shorter, so the two are different keys.
    /// </summary>
    public const string ExpansionSolderMaskFromHoleEdge = "Expansion.SolderMaskFromHoleEdge";
    /// <summary>
    /// The two Tented keys use "Tented." as a prefix. IsTentingTop and IsTentingBottom in the
    /// poured polygon block use "IsTenting.", so a via and a polygon flag for the same side are
    /// stored under different text.
    /// </summary>
    public const string TentedTop = "Tented.Top";
    public const string TentedBottom = "Tented.Bottom";
    public const string ElectricalType = "ElectricalType";
    public const string PropagationDelay = "PropagationDelay";
    public const string JumperID = "JumperID";
    public const string OffsetAllLayers = "OffsetAllLayers";
    /// <summary>
    /// The four TestPoint keys share the "TestPoint." prefix and differ only in the last segment.
    /// TestPointValid and TestPointUnderComponent in the rule block have no dot and are not part of
    /// this set.
    /// </summary>
    public const string TestPointFabricationTop = "TestPoint.FabricationTop";
    public const string TestPointFabricationBottom = "TestPoint.FabricationBottom";
    public const string TestPointAssemblyTop = "TestPoint.AssemblyTop";
    public const string TestPointAssemblyBottom = "TestPoint.AssemblyBottom";
    /// <summary>
    /// The value "ExpansionSolderMask.Bottom" has no dot after "Expansion". It differs from both
    /// "Expansion.SolderMask" above and "Expansion.Bottom" in the expansion block, so it is a
    /// third, separate key.
    /// </summary>
    public const string ExpansionSolderMaskBottom = "ExpansionSolderMask.Bottom";
    public const string ThermalRelief = "ThermalRelief";
    /// <summary>
    /// CustomShapeGeometry and CustomShapeArcGeometry are two independent keys. The longer name
    /// does not contain the shorter one as a dotted child.
    /// </summary>
    public const string CustomShapeGeometry = "CustomShapeGeometry";
    public const string CustomShapeArcGeometry = "CustomShapeArcGeometry";
    /// <summary>
    /// CounterHole.Top and CounterHole.Bottom follow the dotted side pattern of the Tented keys,
    /// but with their own prefix.
    /// </summary>
    public const string CounterHoleTop = "CounterHole.Top";
    public const string CounterHoleBottom = "CounterHole.Bottom";
    public const string HoleType = "HoleType";
    public const string HoleWidth = "HoleWidth";
    public const string ViaStructure = "ViaStructure";
    /// <summary>
    /// The two DiePad keys use a "DiePad." prefix. "DiePad.3DBody" begins its last segment with a
    /// digit, which is allowed in the string even though a C# identifier could not begin that way.
    /// </summary>
    public const string DiePad3DBody = "DiePad.3DBody";
    public const string DiePadZCoord = "DiePad.ZCoord";

    // Polygon accordion properties
    public const string MaxAmplitude = "MaxAmplitude";
    public const string MinAmplitude = "MinAmplitude";
    public const string AmplitudeIncrement = "AmplitudeIncrement";
    public const string Gap = "Gap";
    public const string GapIncrement = "GapIncrement";
    public const string MitterRadiusRatio = "MitterRadiusRatio";
    public const string Style = "Style";
    public const string SingleSide = "SingleSide";
    public const string SawtoothAngle = "SawtoothAngle";
    public const string SawtoothWidth = "SawtoothWidth";
    public const string SawtoothMinJoint = "SawtoothMinJoint";
    public const string SawtoothMinHeight = "SawtoothMinHeight";
    public const string SawtoothFixedSize = "SawtoothFixedSize";
    /// <summary>
    /// StartPoint and EndPoint are not the same keys as FromPoint and ToPoint in the FromTo block,
    /// even where both describe two ends.
    /// </summary>
    public const string StartPoint = "StartPoint";
    public const string EndPoint = "EndPoint";
    public const string AccordionMode = "AccordionMode";
    public const string TargetLengthMode = "TargetLengthMode";
    public const string ClipToTargetLength = "ClipToTargetLength";
    /// <summary>
    /// TargetLength and TargetLengthMode are two keys. The second extends the first without a dot,
    /// so both strings start with the same letters but never match each other.
    /// </summary>
    public const string TargetLength = "TargetLength";
    public const string MatchedLengthRule = "MatchedLengthRule";
    public const string TunedObject = "TunedObject";

    // OLE object properties
    public const string UseTargetSource = "UseTargetSource";
    /// <summary>
    /// DataBLOB keeps its upper-case tail in the value. Any dictionary that compares keys by exact
    /// text must see that same casing.
    /// </summary>
    public const string DataBLOB = "DataBLOB";

    // FromTo object properties
    public const string FromPad = "FromPad";
    public const string ToPad = "ToPad";
    public const string NetName = "NetName";
    public const string FromPoint = "FromPoint";
    public const string ToPoint = "ToPoint";
    public const string BendingRadius = "BendingRadius";
    public const string BendingAngle = "BendingAngle";
    /// <summary>
    /// BendingRadius, BendingAngle and FoldIndex are flat keys. FoldIndex does not overlap with
    /// Index or PourIndex.
    /// </summary>
    public const string FoldIndex = "FoldIndex";

    // Region properties
    public const string BoardRegion = "BoardRegion";

    // Substack properties
    public const string DisplayName = "DisplayName";
    /// <summary>
    /// Description is distinct from FootprintDescription and SourceDescription above, so the three
    /// can hold different values side by side.
    /// </summary>
    public const string Description = "Description";
    public const string TargetImpedance = "TargetImpedance";
    public const string TargetTolerance = "TargetTolerance";
    public const string IsCoplanar = "IsCoplanar";
    public const string IsDiffPair = "IsDiffPair";

    // Edge DM Layout properties (from IEdpEdmLayout interface)
    public const string Substack = "Substack";
    /// <summary>
    /// ReferenceTopLayer and ReferenceBottomLayer are separate from UseTopLayer and UseBottomLayer
    /// in the solder mask sliver block.
    /// </summary>
    public const string ReferenceTopLayer = "ReferenceTopLayer";
    public const string ReferenceBottomLayer = "ReferenceBottomLayer";

    // DataLayerLink properties
    public const string IsEnabled = "IsEnabled";
    public const string UseSolderMask = "UseSolderMask";
    /// <summary>
    /// The W1, W2, C1 and C2 suffixes are part of the text, so "TraceWidthW1" and "TraceWidthW2"
    /// are two keys, and so are "CoveringC1" and "CoveringC2".
    /// </summary>
    public const string TraceWidthW1 = "TraceWidthW1";
    public const string TraceWidthW2 = "TraceWidthW2";
    public const string CoveringC1 = "CoveringC1";
    public const string CoveringC2 = "CoveringC2";
    public const string TraceGap = "TraceGap";
    public const string TraceClearance = "TraceClearance";
    public const string EtchFactor = "EtchFactor";
    
    // Polygon properties
    public const string Kind = "Kind";
    public const string ArcApproximation = "ArcApproximation";
    public const string RegionPriority = "RegionPriority";
    public const string CustomCoverlays = "CustomCoverlays";
    public const string Locked3D = "Locked3D";
    public const string LayerStack = "LayerStack";
    public const string HatchStyle = "HatchStyle";
    /// <summary>
    /// TrackWidth, StrokeWidth in the track block, LineWidth in the dimension block and the plain
    /// Width in the geometric block are four different strings.
    /// </summary>
    public const string TrackWidth = "TrackWidth";
    public const string GridSize = "GridSize";
    public const string MinPrimLength = "MinPrimLength";
    public const string PourOverMode = "PourOverMode";
    public const string RemoveDeadCopper = "RemoveDeadCopper";
    public const string OptimalVoidRotation = "OptimalVoidRotation";
    public const string MinIslandArea = "MinIslandArea";
    public const string RemoveSmallIslands = "RemoveSmallIslands";
    public const string MinNeckWidth = "MinNeckWidth";
    public const string MinNeckWidthFromRule = "MinNeckWidthFromRule";
    public const string RemoveNarrowNecks = "RemoveNarrowNecks";
    public const string ObeyPolygonCutout = "ObeyPolygonCutout";
    public const string PourIndex = "PourIndex";
    public const string SurroundPadWith = "SurroundPadWith";
    public const string IsShelved = "IsShelved";
    
    // Text properties
    public const string Text = "Text";
    public const string Mirrored = "Mirrored";
    public const string Height = "Height";
    public const string FontType = "FontType";
    public const string Justification = "Justification";
    /// <summary>
    /// FontName, FontId and FontType are three keys. Setting one leaves the other two as they were
    /// in the plan.
    /// </summary>
    public const string FontName = "FontName";
    public const string Bold = "Bold";
    public const string Italic = "Italic";
    public const string Inverted = "Inverted";
    
    // Track properties
    public const string StrokeWidth = "StrokeWidth";

    // Rectangle properties
    public const string IsFrame = "IsFrame";
    public const string FrameWidth = "FrameWidth";
    public const string FrameHeight = "FrameHeight";
    public const string IsDesignator = "IsDesignator";
    public const string IsComment = "IsComment";

    // DielectricLayer and CoreLayer properties
    public const string Thickness = "Thickness";
    public const string Material = "Material";
    public const string DielectricConstant = "DielectricConstant";
    public const string LossTangent = "LossTangent";
    public const string LayerType = "LayerType";
    public const string LayerId = "LayerId";
    /// <summary>
    /// PositionInStack is separate from StartLayerPosition and EndLayerPosition, and from
    /// LayerStack in the polygon block.
    /// </summary>
    public const string PositionInStack = "PositionInStack";
    public const string Weight = "Weight";

    // Mechanical layer properties
    public const string Layer1 = "Layer1";
    /// <summary>
    /// Layer1 and Layer2 carry a digit suffix and do not match the plain Layer key in the
    /// identification block.
    /// </summary>
    public const string Layer2 = "Layer2";
    public const string IsMain = "IsMain";
    public const string IsFlex = "IsFlex";

    // Impedance profile properties
    public const string Index = "Index";

    // Surface profile properties
    public const string SurfaceRoughness = "SurfaceRoughness";
    public const string RoughnessFactor = "RoughnessFactor";
    /// <summary>
    /// The value "Roughness.ModelType" has a dotted prefix, so it differs from the flat ModelType
    /// in the 3D body block, and the two never share an entry.
    /// </summary>
    public const string RoughnessModelType = "Roughness.ModelType";

    // Drill layer pairs
    public const string Substacks = "Substacks";

    // Via span properties
    public const string AutoName = "AutoName";
    public const string ViaType = "ViaType";
    public const string StackId = "StackId";
    public const string StartLayerPosition = "StartLayerPosition";
    /// <summary>
    /// StartLayerPosition and EndLayerPosition are flat keys with no dot, unlike the dotted Hole
    /// and Shape keys.
    /// </summary>
    public const string EndLayerPosition = "EndLayerPosition";

    // Net collection properties
    public const string MinWidth = "MinWidth";
    public const string MaxWidth = "MaxWidth";
    /// <summary>
    /// The count keys PinCount, ViaCount, TrackCount and ArcCount are separate from MaxViaCount in
    /// the poured polygon block and from RowCount and ColumnCount further down.
    /// </summary>
    public const string PinCount = "PinCount";
    public const string ViaCount = "ViaCount";
    public const string TrackCount = "TrackCount";
    public const string ArcCount = "ArcCount";
    public const string RoutedLength = "RoutedLength";
    public const string Delay = "Delay";
    public const string HideConnections = "HideConnections";
    public const string HideJumpers = "HideJumpers";
    public const string RemoveLoops = "RemoveLoops";

    // Class properties
    public const string ClassKind = "ClassKind";
    public const string IsSuperClass = "IsSuperClass";
    public const string Members = "Members";

    // Differential pair properties
    public const string PositiveNet = "PositiveNet";
    /// <summary>
    /// PositiveNet and NegativeNet are separate from Net and NetName, so a pair can carry both nets
    /// without overwriting a single net entry.
    /// </summary>
    public const string NegativeNet = "NegativeNet";

    // Rule properties
    public const string GatherControl = "GatherControl";
    public const string RuleKind = "RuleKind";
    /// <summary>
    /// Scope1Expression and Scope2Expression differ only by their digit, so a key built by
    /// inserting a number between "Scope" and "Expression" gives one of these two strings.
    /// </summary>
    public const string Scope1Expression = "Scope1Expression";
    public const string Scope2Expression = "Scope2Expression";
    public const string NetScope = "NetScope";
    public const string RuleLayerKind = "RuleLayerKind";
    public const string RulePriority = "RulePriority";

    // Specific rule properties
    public const string Clearance = "Clearance";
    public const string DefaultClearance = "DefaultClearance";
    public const string IgnorePadToPad = "IgnorePadToPad";
    public const string ConstraintData = "ConstraintData";
    public const string PreferredWidth = "PreferredWidth";
    public const string UseImpedanceProfile = "UseImpedanceProfile";
    public const string ImpedanceProfile = "ImpedanceProfile";
    public const string MinImpedance = "MinImpedance";
    public const string MaxImpedance = "MaxImpedance";
    public const string PreferredImpedance = "PreferredImpedance";
    public const string CheckPhysicallyConnected = "CheckPhysicallyConnected";
    /// <summary>
    /// MaxLimit and MinLimit are distinct from ParallelLimit and GapLimit. All four are flat keys.
    /// </summary>
    public const string MaxLimit = "MaxLimit";
    public const string MinLimit = "MinLimit";
    public const string MaxDelay = "MaxDelay";
    public const string MinDelay = "MinDelay";
    public const string UseDelayUnits = "UseDelayUnits";
    public const string ParallelGap = "ParallelGap";
    public const string ParallelLimit = "ParallelLimit";
    public const string MinimumAnnularRingValue = "MinimumAnnularRingValue";
    public const string CheckBadConnections = "CheckBadConnections";
    public const string AcuteAngleMinimum = "AcuteAngleMinimum";
    public const string CheckTracksOnly = "CheckTracksOnly";
    public const string AbsoluteValues = "AbsoluteValues";
    public const string MaxPercentHoleSize = "MaxPercentHoleSize";
    public const string MinPercentHoleSize = "MinPercentHoleSize";
    public const string MaxHeight = "MaxHeight";
    public const string MinHeight = "MinHeight";
    public const string PreferredHeight = "PreferredHeight";
    /// <summary>
    /// GapRuleHoleToHole is its own key and does not contain the text of Gap or GapLimit as a
    /// dotted part.
    /// </summary>
    public const string GapRuleHoleToHole = "GapRuleHoleToHole";
    public const string AllowStackedMicroVias = "AllowStackedMicroVias";
    public const string NetAntennae = "NetAntennae";
    public const string AllowMultipleOnNet = "AllowMultipleOnNet";
    public const string TestPointValid = "TestPointValid";
    public const string TestPointUnderComponent = "TestPointUnderComponent";
    /// <summary>
    /// The value "MinSize" is the same text as MinSize in the via style block. The same holds for
    /// the MaxSize, MinHoleSize and MaxHoleSize values below. In one dictionary each such pair is a
    /// single key, so writing through either constant replaces a value stored through the other.
    /// </summary>
    public const string TestPointStyleMinSize = "MinSize";
    public const string TestPointStyleMaxSize = "MaxSize";
    /// <summary>
    /// The values "PreferedSize" and "PreferedHoleSize" do not match PreferredSize and
    /// PreferredHoleSize in the via style block letter for letter. Unlike the min and max pairs,
    /// these stay separate keys.
    /// </summary>
    public const string TestPointStylePreferedSize = "PreferedSize";
    public const string TestPointStyleMinHoleSize = "MinHoleSize";
    public const string TestPointStyleMaxHoleSize = "MaxHoleSize";
    public const string TestPointStylePreferedHoleSize = "PreferedHoleSize";
    public const string UseGrid = "UseGrid";
    /// <summary>
    /// GridOrigin and GridTolerance are flat keys, distinct from GridSize in the polygon block and
    /// GridStep in the pattern block.
    /// </summary>
    public const string GridOrigin = "GridOrigin";
    public const string GridTolerance = "GridTolerance";
    public const string MinInterTestPointSpacing = "MinInterTestPointSpacing";
    public const string ComponentBodyClearance = "ComponentBodyClearance";
    public const string BoardEdgeClearance = "BoardEdgeClearance";
    public const string TopSideAllowed = "TopSideAllowed";
    public const string BottomSideAllowed = "BottomSideAllowed";
    public const string DistanceToViaHoleCenter = "DistanceToViaHoleCenter";
    public const string DistanceToPadHoleCenter = "DistanceToPadHoleCenter";
    public const string GapLimit = "GapLimit";
    /// <summary>
    /// ImpedanceProfileId and ImpedanceProfile above are different strings, so a plan may hold both
    /// at once.
    /// </summary>
    public const string ImpedanceProfileId = "ImpedanceProfileId";
    public const string UseAntiPads = "UseAntiPads";
    public const string MaxStitchViaDistanceEnabled = "MaxStitchViaDistanceEnabled";
    public const string MaxStitchViaDistance = "MaxStitchViaDistance";
    public const string ReferenceNetKind = "ReferenceNetKind";
    public const string ReferenceNet = "ReferenceNet";
    public const string CheckNetsInDiffPair = "CheckNetsInDiffPair";
    /// <summary>
    /// Tolerance, DelayTolerance, PhaseTolerance and PhaseDelayTolerance are four separate keys,
    /// none a dotted form of another.
    /// </summary>
    public const string Tolerance = "Tolerance";
    public const string DelayTolerance = "DelayTolerance";
    public const string SourceTarget = "SourceTarget";
    public const string PhaseMatching = "PhaseMatching";
    public const string PhaseTolerance = "PhaseTolerance";
    public const string PhaseDelayTolerance = "PhaseDelayTolerance";
    public const string PhaseDistance = "PhaseDistance";

    // Room properties
    public const string RoomLayer = "RoomLayer";
    /// <summary>
    /// Rect is a short flat key. It shares no text boundary with Rectangles or with any Frame key.
    /// </summary>
    public const string Rect = "Rect";
    public const string RoomLocked = "RoomLocked";
    public const string LockComponents = "LockComponents";
    public const string RoomKind = "RoomKind";

    // Xnet properties
    public const string Resistance = "Resistance";
    public const string Capacitance = "Capacitance";
    public const string Inductance = "Inductance";

    // Poured polygon properties
    public const string AllowShortCircuit = "AllowShortCircuit";
    public const string AllowViasUnderSMDPads = "AllowViasUnderSMDPads";
    public const string MaxViaCount = "MaxViaCount";
    /// <summary>
    /// The IsTenting keys use a dot before the side, like the Tented keys, but with a different
    /// prefix, so the two sets never collide.
    /// </summary>
    public const string IsTentingTop = "IsTenting.Top";
    public const string IsTentingBottom = "IsTenting.Bottom";

    // Expansion Property Struct properties. 
    public const string Expansion = "Expansion";
    /// <summary>
    /// Expansion, Expansion.Top and Expansion.Bottom are three keys. The plain one is not a parent
    /// that holds the other two; each is looked up by its own full text.
    /// </summary>
    public const string ExpansionTop = "Expansion.Top";
    public const string ExpansionBottom = "Expansion.Bottom";
    public const string UseSeparateExpansions = "UseSeparateExpansions";
    public const string SolderMaskFromHole = "SolderMaskFromHole";
    public const string UsePaste = "UsePaste";
    public const string UsePercent = "UsePercent";
    /// <summary>
    /// Expansion.Percent is dotted, while UsePercent is flat, so a plan that sets one does not
    /// imply a value for the other.
    /// </summary>
    public const string ExpansionPercent = "Expansion.Percent";

    // Connect Style Properties
    public const string PlaneConnectStyle = "PlaneConnectStyle";
    /// <summary>
    /// These five keys have no prefix. The Pad, Via, THPad and SMDPad blocks below repeat the same
    /// member names behind a dotted prefix, so each prefix gives its own set of keys.
    /// </summary>
    public const string ReliefExpansion = "ReliefExpansion";
    public const string ReliefConductorWidth = "ReliefConductorWidth";
    public const string ReliefEntries = "ReliefEntries";
    public const string ReliefAirGap = "ReliefAirGap";

    /// <summary>
    /// The Pad. prefix separates these from the unprefixed keys above. For example,
    /// "Pad.ReliefAirGap" and "ReliefAirGap" are two entries.
    /// </summary>
    public const string PadPlaneConnectStyle = "Pad.PlaneConnectStyle";
    public const string PadReliefExpansion = "Pad.ReliefExpansion";
    public const string PadReliefConductorWidth = "Pad.ReliefConductorWidth";
    public const string PadReliefEntries = "Pad.ReliefEntries";
    public const string PadReliefAirGap = "Pad.ReliefAirGap";

    /// <summary>
    /// The Via. prefix gives a third copy of the same five member names, distinct from both the
    /// plain and the Pad. keys.
    /// </summary>
    public const string ViaPlaneConnectStyle = "Via.PlaneConnectStyle";
    public const string ViaReliefExpansion = "Via.ReliefExpansion";
    public const string ViaReliefConductorWidth = "Via.ReliefConductorWidth";
    public const string ViaReliefEntries = "Via.ReliefEntries";
    public const string ViaReliefAirGap = "Via.ReliefAirGap";

    /// <summary>
    /// PolygonConnectStyle and ReliefAngle have no prefix. The THPad., SMDPad. and Via. keys below
    /// add one, so "ReliefAngle" and "Via.ReliefAngle" are different keys.
    /// </summary>
    public const string PolygonConnectStyle = "PolygonConnectStyle";
    public const string ReliefAngle = "ReliefAngle";

    /// <summary>
    /// The THPad. set has five members, including ReliefAngle but not ReliefExpansion, which is one
    /// fewer than the plain connect style keys.
    /// </summary>
    public const string THPadPolygonConnectStyle = "THPad.PolygonConnectStyle";
    public const string THPadReliefConductorWidth = "THPad.ReliefConductorWidth";
    public const string THPadReliefEntries = "THPad.ReliefEntries";
    public const string THPadReliefAirGap = "THPad.ReliefAirGap";
    public const string THPadReliefAngle = "THPad.ReliefAngle";

    /// <summary>
    /// The SMDPad. set uses the same five member names as the THPad. set, under its own prefix.
    /// </summary>
    public const string SMDPadPolygonConnectStyle = "SMDPad.PolygonConnectStyle";
    public const string SMDPadReliefConductorWidth = "SMDPad.ReliefConductorWidth";
    public const string SMDPadReliefEntries = "SMDPad.ReliefEntries";
    public const string SMDPadReliefAirGap = "SMDPad.ReliefAirGap";
    public const string SMDPadReliefAngle = "SMDPad.ReliefAngle";

    /// <summary>
    /// Only PolygonConnectStyle and ReliefAngle get a Via. prefix here. The other Via. relief keys
    /// are the plane keys declared above.
    /// </summary>
    public const string ViaPolygonConnectStyle = "Via.PolygonConnectStyle";
    public const string ViaReliefAngle = "Via.ReliefAngle";

    // Room properties
    public const string NetTopology = "NetTopology";
    public const string RoutingPriority = "RoutingPriority";
    public const string RoutingLayers = "RoutingLayers";
    public const string RoutingCornerStyle = "RoutingCornerStyle";

    // Via style properties
    public const string MinSetBack = "MinSetBack";
    public const string MaxSetBack = "MaxSetBack";
    /// <summary>
    /// MinHoleSize and MaxHoleSize hold the same text as TestPointStyleMinHoleSize and
    /// TestPointStyleMaxHoleSize, so the two pairs address the same entries.
    /// </summary>
    public const string MinHoleSize = "MinHoleSize";
    public const string MaxHoleSize = "MaxHoleSize";
    public const string PreferredHoleSize = "PreferredHoleSize";
    /// <summary>
    /// MinSize and MaxSize share their values with TestPointStyleMinSize and TestPointStyleMaxSize,
    /// while PreferredSize does not match "PreferedSize".
    /// </summary>
    public const string MinSize = "MinSize";
    public const string MaxSize = "MaxSize";
    public const string PreferredSize = "PreferredSize";
    
    // Constraint properties
    public const string UseViaTemplates = "UseViaTemplates";
    public const string AllowShelved = "AllowShelved";
    public const string AllowModified = "AllowModified";
    
    // Stub length properties
    public const string MaxStubLength = "MaxStubLength";
    
    // Clearance properties
    public const string PlaneClearance = "PlaneClearance";
    /// <summary>
    /// PlaneClearance, HorizontalClearance and VerticalClearance are flat keys, distinct from
    /// Clearance, DefaultClearance and ZAxisClearance.
    /// </summary>
    public const string HorizontalClearance = "HorizontalClearance";
    public const string VerticalClearance = "VerticalClearance";
    public const string ShowDistances = "ShowDistances";
    public const string DoNotCheckWithout3DBody = "DoNotCheckWithout3DBody";
    public const string CheckByComponentBoundary = "CheckByComponentBoundary";
    
    // Routing preferences
    public const string TopLayerPermitted = "TopLayerPermitted";
    /// <summary>
    /// TopLayerPermitted and BottomLayerPermitted differ from TopSideAllowed and BottomSideAllowed
    /// in the rule block.
    /// </summary>
    public const string BottomLayerPermitted = "BottomLayerPermitted";
    public const string FanoutStyle = "FanoutStyle";
    public const string FanoutDirection = "FanoutDirection";
    public const string BGAFanoutDirection = "BGAFanoutDirection";
    public const string BGAFanoutViaMode = "BGAFanoutViaMode";

    // Equipotential placement properties
    public const string MinGap = "MinGap";
    /// <summary>
    /// MinGap, MaxGap and PreferredGap are three more flat keys. None of them equals Gap, TraceGap,
    /// ParallelGap or TextGap.
    /// </summary>
    public const string MaxGap = "MaxGap";
    public const string PreferredGap = "PreferredGap";

    // Matched lengths properties
    public const string MaxUncoupledLength = "MaxUncoupledLength";
    public const string CheckDistance = "CheckDistance";

    // Polygon connect properties
    public const string IgnoreInternalLayers = "IgnoreInternalLayers";
    public const string ApplyToPolygonPour = "ApplyToPolygonPour";

    // Neckdown properties
    public const string NeckDown = "NeckDown";
    /// <summary>
    /// AnyAngle, Corner and Side are flat keys. Corner does not match CornerMode in the corner
    /// block.
    /// </summary>
    public const string AnyAngle = "AnyAngle";
    public const string Corner = "Corner";
    public const string Side = "Side";

    // Layer pairs clearance properties
    public const string EnforceLayerPairs = "EnforceLayerPairs";

    // Solder mask sliver properties
    public const string MinSolderMaskSliver = "MinSolderMaskSliver";
    public const string ClearanceToExposedCopper = "ClearanceToExposedCopper";

    /// <summary>
    /// UseTopLayer and UseBottomLayer are separate from the TopLayerPermitted pair and from
    /// ReferenceTopLayer and ReferenceBottomLayer.
    /// </summary>
    public const string UseTopLayer = "UseTopLayer";
    public const string UseBottomLayer = "UseBottomLayer";

    // Back drill properties
    public const string BackDrillOverSize = "BackDrillOverSize";
    /// <summary>
    /// The two tolerance keys extend BackDrillOverSize without a dot, so each of the three strings
    /// is its own entry.
    /// </summary>
    public const string BackDrillOverSizePositiveTolerance = "BackDrillOverSizePositiveTolerance";
    public const string BackDrillOverSizeNegativeTolerance = "BackDrillOverSizeNegativeTolerance";

    // Orientation properties
    public const string AllowedOrientations = "AllowedOrientations";

    // Clearance matrix properties
    public const string ClearanceMatrixScopes = "ClearanceMatrixScopes";
    /// <summary>
    /// ClearanceMatrixSameNetScopes and ClearanceMatrixScopes share a prefix but are different
    /// strings, and neither is dotted.
    /// </summary>
    public const string ClearanceMatrixSameNetScopes = "ClearanceMatrixSameNetScopes";

    // Neck down properties
    public const string NeckDownMaxLength = "NeckDownMaxLength";

    // Z Axis clearance properties
    public const string ZAxisClearance = "ZAxisClearance";

    // Unrouted net properties
    public const string UnroutedLength = "UnroutedLength";
    /// <summary>
    /// PinPackageLength is separate from Pins in the pin package block and from the plain Length
    /// key.
    /// </summary>
    public const string PinPackageLength = "PinPackageLength";
    // Net class properties
    public const string OverrideColor = "OverrideColor";

    // Pin package properties
    public const string Pins = "Pins";

    // 3D Body properties
    public const string Identifier = "Identifier";
    /// <summary>
    /// ModelType is flat. The dotted "Roughness.ModelType" in the surface profile block is a
    /// different key.
    /// </summary>
    public const string ModelType = "ModelType";
    public const string BoardSide = "BoardSide";
    public const string Opacity = "Opacity";
    public const string OverallHeight = "OverallHeight";
    /// <summary>
    /// StandoffHeight and ModelStandoffHeight are two keys, and OverallHeight and Height are two
    /// more.
    /// </summary>
    public const string StandoffHeight = "StandoffHeight";
    public const string TextureFile = "TextureFile";
    public const string TextureCenter = "TextureCenter";
    public const string TextureSize = "TextureSize";
    public const string TextureRotation = "TextureRotation";
    public const string ModelSource = "ModelSource";
    public const string ModelFilename = "ModelFilename";
    /// <summary>
    /// The three rotation keys differ only by their axis letter, so a key built as "ModelRotation"
    /// plus an upper-case axis gives one of these three strings.
    /// </summary>
    public const string ModelRotationX = "ModelRotationX";
    public const string ModelRotationY = "ModelRotationY";
    public const string ModelRotationZ = "ModelRotationZ";
    public const string ModelStandoffHeight = "ModelStandoffHeight";
    public const string CylinderHeight = "CylinderHeight";
    public const string CylinderRadius = "CylinderRadius";
    public const string SphereRadius = "SphereRadius";
    public const string ModelGeometry = "ModelGeometry";
    
    // Area fill properties
    public const string SnapPoints = "SnapPoints";
    public const string AppliableNet = "AppliableNet";
    public const string IsConstraintArea = "IsConstraintArea";

    // Pattern properties
    public const string OffsetX = "Offset.X";
    public const string OffsetY = "Offset.Y";
    /// <summary>
    /// Stagger's value is "StaggerAlternateRows", not its field name, so a key built from the field
    /// name would not match. Use the constant.
    /// </summary>
    public const string Stagger = "StaggerAlternateRows";
    public const string GridStep = "GridStep";

    // Constraint layer pairs properties
    public const string DefaultViaPadClearance = "DefaultViaPadClearance";


    // Template properties 
    public const string MinBoundary = "MinBoundary";
    public const string RowSpacing = "RowSpacing";
    public const string RowCount = "RowCount";
    public const string IsCopperShielded = "IsCopperShielded";
    public const string WithClearanceCutout = "WithClearanceCutout";
    public const string ConstraintArea = "ConstraintArea";
    public const string FillInnerArea = "FillInnerArea";
    public const string KeepEqualViaPitch = "KeepEqualViaPitch";
    public const string TemplateLayerPairs = "TemplateLayerPairs";
    /// <summary>
    /// ViaPitch and its two tolerance keys are flat. The tolerance names extend ViaPitch without a
    /// dot.
    /// </summary>
    public const string ViaPitch = "ViaPitch";
    public const string ViaPitchNegativeTolerance = "ViaPitchNegativeTolerance";
    public const string ViaPitchPositiveTolerance = "ViaPitchPositiveTolerance";

    // Embedded board properties
    public const string DocumentPath = "DocumentPath";

    // Drawing table properties
    public const string ColumnCount = "ColumnCount";

    // Drawing properties
    public const string LinkLocation = "LinkLocation";

    // Table layout properties
    public const string ColumnMargin = "ColumnMargin";
    /// <summary>
    /// ColumnMargin, ColumnSpacing and RowMargin are separate from RowSpacing in the template
    /// block.
    /// </summary>
    public const string ColumnSpacing = "ColumnSpacing";
    public const string RowMargin = "RowMargin";
    public const string TransmitDrillTable = "TransmitDrillTable";
    public const string TransmitLayerStackTable = "TransmitLayerStackTable";
    public const string TransmitDimensions = "TransmitDimensions";
    public const string TransmitBoardShape = "TransmitBoardShape";

    // Corner properties
    public const string CornerMode = "CornerMode";
    public const string ChamferSize = "ChamferSize";
    public const string HoldAspectRatio = "HoldAspectRatio";

    // Spice point properties
    public const string StimulusKind = "StimulusKind";
    /// <summary>
    /// StartLevel and StartTime are separate from Start and StartPoint, and StopTime does not pair
    /// with any key named End.
    /// </summary>
    public const string StartLevel = "StartLevel";
    public const string StartTime = "StartTime";
    public const string StopTime = "StopTime";
    public const string PeriodTime = "PeriodTime";
    public const string Voltage = "Voltage";

    // Sheet border properties
    public const string DRCEnabled = "DRCEnabled";

    // Sheet properties
    public const string SheetX = "SheetX";
    /// <summary>
    /// SheetX and SheetY are flat, like SizeX and SizeY, but share no text with them.
    /// </summary>
    public const string SheetY = "SheetY";
    public const string SizeFromSheetLayer = "SizeFromSheetLayer";

    // Viewport properties
    public const string ShowSheet = "ShowSheet";
    public const string ViewportTitle = "ViewportTitle";

    // Text label properties
    public const string FontColor = "FontColor";

    // Design view properties
    public const string VisibleLayers = "VisibleLayers";

    // Dimension properties
    public const string DimensionKind = "DimensionKind";
    /// <summary>
    /// Size is the plain form. Shape.Size and the flat SizeX and SizeY are other keys.
    /// </summary>
    public const string Size = "Size";
    public const string LineWidth = "LineWidth";
    public const string TextWidth = "TextWidth";
    public const string TextLineWidth = "TextLineWidth";
    /// <summary>
    /// TextPosition, TextLocation and TextLocations are three different strings. The plural adds
    /// one letter, so a lookup by one never finds the others.
    /// </summary>
    public const string TextPosition = "TextPosition";
    public const string TextGap = "TextGap";
    public const string TextFormat = "TextFormat";
    public const string TextDimensionUnit = "TextDimensionUnit";
    public const string TextPrecision = "TextPrecision";
    public const string TextPrefix = "TextPrefix";
    public const string TextSuffix = "TextSuffix";
    public const string ArrowSize = "ArrowSize";
    public const string ArrowLineWidth = "ArrowLineWidth";
    public const string ArrowLength = "ArrowLength";
    public const string ArrowPosition = "ArrowPosition";
    public const string ExtensionOffset = "ExtensionOffset";
    public const string ExtensionLineWidth = "ExtensionLineWidth";
    public const string ExtensionPickGap = "ExtensionPickGap";
    public const string References = "References";
    public const string Sector = "Sector";
    public const string Angle = "Angle";
    public const string TextLocations = "TextLocations";
    public const string RebuildTTFPoly = "RebuildTTFPoly";
    public const string UseTTFonts = "UseTTFonts";
    public const string DimensionLocked = "DimensionLocked";
    public const string AngleStep = "AngleStep";
    public const string Dot = "Dot";
    public const string DotSize = "DotSize";
    public const string Shape = "Shape";
    /// <summary>
    /// Location1 carries a digit suffix and does not match Location in the geometric block.
    /// </summary>
    public const string Location1 = "Location1";
    public const string TextLocation = "TextLocation";

    // Wirebond properties
    public const string WireToWireGap = "WireToWireGap";
    /// <summary>
    /// MinWireLength and MaxWireLength are flat keys, distinct from Length, RoutedLength and
    /// TargetLength.
    /// </summary>
    public const string MinWireLength = "MinWireLength";
    public const string MaxWireLength = "MaxWireLength";
    public const string BondFingerSpace = "BondFingerSpace";
    public const string BondFingerMargin = "BondFingerMargin";
    public const string BondFingerToWireAlignment = "BondFingerToWireAlignment";
    public const string WireAngle = "WireAngle";
    public const string Diameter = "Diameter";
    /// <summary>
    /// TemplateID keeps its upper-case ending in the value, so it differs from any key ending in
    /// "Id", such as FontId or StackId.
    /// </summary>
    public const string TemplateID = "TemplateID";
    public const string StartPointStyle = "StartPointStyle";
    public const string EndPointStyle = "EndPointStyle";
    public const string WireLoop = "WireLoop";

    // MaterialGeneric properties
    public const string CopperResistivity = "CopperResistivity";

    // ViaStack properties
    public const string ViaPlatingThickness = "ViaPlatingThickness";

    // Environment properties
    public const string AmbientTemperature = "AmbientTemperature";
    /// <summary>
    /// AmbientTemperature and TemperatureRise are separate keys. Neither is a dotted form of the
    /// other.
    /// </summary>
    public const string TemperatureRise = "TemperatureRise";
}
