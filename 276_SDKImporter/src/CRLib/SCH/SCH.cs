/*
 * Holds the in-memory model of an imported schematic. That includes the documents, libraries,
 * views with their pages and symbols, instances, ports, nets, properties and display settings.
 * Keyed lists are dictionaries whose Add returns false for a null item, an empty name or a
 * duplicate, and never replaces an existing entry. Property names are lowercased so that lookups
 * ignore case. SCHComponent groups the instances of one component and numbers their parts from the
 * gCount property. The net classes find join points by geometric distance over each net's path
 * figures.
 */
using CRLib.PCB;
using PCB;
using SDKImporter;
using SDKImporter.Common.Geometry;
using SDKImporter.Zuken;
using SDKImporter.Zuken.CR5000;
using SDKImporter.Zuken.CR5000.CIF;
using SDKImporter.Zuken.CR5000.SCH;
using SDKImporter.Zuken.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CRLib.SCH {
    /// <summary>
    /// Groups the instances that make up one component and gives each a part number. AddInstance
    /// must run before GetPartId, because AddInstance may renumber an instance's gCount.
    /// </summary>
    internal class SCHComponent {
        public string Name { get; set; }
        public int PartsCount { get => storage.Count; }
        /// <summary>
        /// Each entry is (lowercased cell name, part number, instance), kept in insertion order.
        /// </summary>
        private List<Tuple<string, int, SCHInstance>> storage = new List<Tuple<string, int, SCHInstance>>();

        public SCHComponent( string name ) {
            this.Name = name;
        }
        private string NormalizeName( string name ) {
            return name?.ToLower();
        }
        /// <summary>
        /// The part number starts from the gCount value, or 0 without it. It is raised until no
        /// stored entry with the same Designator already uses it. For example, two U1 instances
        /// both with gCount 1 end up as 1 and 2. The second instance's gCount is rewritten to "2"
        /// so that later reads agree.
        /// </summary>
        public void AddInstance( SCHInstance instance ) {
            string cellName = NormalizeName( instance.View.Cell.Name );
            SCHProperty gCountProperty = instance.Properties.FindByName( "gCount" );
            var maxGCountProperty = instance.Properties.FindByName( "maxGCount" );
            // A non-numeric gCount value makes Convert.ToInt32 throw a FormatException.
            int cellNumber = gCountProperty != null ? Convert.ToInt32( gCountProperty.Value ) : 0;
            while( storage.Any( pair => ( pair.Item2 == cellNumber && pair.Item3.Designator == instance.Designator ) ) ) {
                cellNumber++;
            }
            // The renumbered value is written back only when gCount exists. Instances without it
            // are stored under their computed number but keep no record of it.
            if( gCountProperty != null ) {
                gCountProperty.Value = cellNumber.ToString();
            }
            storage.Add( new Tuple<string, int, SCHInstance>( cellName, cellNumber, instance ) );
        }

        /// <summary>
        /// Re-reads gCount, possibly already rewritten by AddInstance, and returns it only if an
        /// entry with the same lowercased cell name and number is stored. Otherwise it returns 0.
        /// Designators are not compared here.
        /// </summary>
        public int GetPartId( SCHInstance instance ) {
            string cellName = NormalizeName( instance.View.Cell.Name );
            SCHProperty gCountProperty = instance.Properties.FindByName( "gCount" );
            int cellNumber = gCountProperty != null ? Convert.ToInt32( gCountProperty.Value ) : 0;
            return storage.FirstOrDefault( pair => pair.Item1 == cellName && pair.Item2 == cellNumber ) is null ? 0 : Convert.ToInt32( cellNumber );
        }

        /// <summary>
        /// Looks first for an entry whose part number equals partId. Failing that, it treats partId
        /// as a 1-based position in insertion order, so partId 3 returns the third stored instance.
        /// It returns null when neither lookup finds anything.
        /// </summary>
        public SCHInstance GetInstanceByPartId( int partId ) {
            Tuple<string, int, SCHInstance> instancePair = storage.FirstOrDefault( t => t.Item2 == partId );
            if( instancePair == null ) {
                instancePair = storage.ElementAtOrDefault( partId - 1 );
            }
            return instancePair?.Item3;
        }

        public override string ToString() {
            return $"Component {Name} ({PartsCount} parts).";
        }
    }
    internal class SCHDocument : Document {
        public DateTime TimeStamp { get; set; }
        public string Author { get; set; }
        public string ProgramName { get; set; }
        public string ProgramVersion { get; set; }
        public SCHLibaryList Libraries { get; private set; }
        public SCHCell DesignRoot { get; set; }
        public int DesignRootTag { get; set; }
        /// <summary>
        /// A list that starts empty in the constructor and cannot be replaced from outside, only
        /// filled.
        /// </summary>
        public List<ZukenFileData> SmbList { get; private set; }

        public SCHDocument( Project project, string srcFileName, ILogReportOption reportOptions ) : base( project, srcFileName, reportOptions ) {
            Libraries = new SCHLibaryList();
            SmbList = new List<ZukenFileData>();
        }
        /// <summary>
        /// Both document types report that they can always be imported, without inspecting any
        /// content.
        /// </summary>
        public override bool CanImport() {
            return true;
        }
    }
    internal class SCHLibraryDocument : Document {
        public ZukenFileData FileData { get; set; }

        public SCHLibraryDocument( Project project, string srcFileName, ILogReportOption reportOptions ) : base( project, srcFileName, reportOptions ) {

        }
        public override bool CanImport() {
            return true;
        }
    }
    /// <summary>
    /// Text and drawing settings for one figure group type. New groups start hidden with a text
    /// height of 0.
    /// </summary>
    internal class SCHFigureGroup {
        public SchFigureGroupType FigureGroupType { get; set; }
        public int? TextHeight { get; set; }
        public bool? Visible { get; set; }
        public int? Color { get; set; }

        public int? PathWidth { get; set; }
        /// <summary>
        /// The copy carries type, text height, visibility and color.
        /// </summary>
        public SCHFigureGroup DeepCopy() {
            return new SCHFigureGroup() {
                FigureGroupType = FigureGroupType,
                TextHeight = TextHeight,
                Visible = Visible,
                Color = Color
            };
        }
        public SCHFigureGroup() {
            Visible = false;
            TextHeight = 0;
        }
    }
    /// <summary>
    /// Keyed by group type. Add uses the dictionary's Add, so a second group of the same type
    /// throws an ArgumentException rather than returning false.
    /// </summary>
    internal class SCHFigureGroupList : Dictionary<SchFigureGroupType, SCHFigureGroup> {
        public void Add( SCHFigureGroup figureGroup ) {
            base.Add( figureGroup.FigureGroupType, figureGroup );
        }
        public SCHFigureGroup FindByGroupType( SchFigureGroupType type ) {
            SCHFigureGroup figureGroup;
            return TryGetValue( type, out figureGroup ) ? figureGroup : null;
        }
    }
    internal class SCHFigure : SCHPrimitive {
        public SCHFigureGroup FigureGroup { get; set; }
        public GeometryList Geometries { get; private set; }

        public SCHFigure( int tag ) : base( tag ) {
            Geometries = new GeometryList();
        }
    }
    internal class SCHFigureList : List<SCHFigure> {
        /// <summary>
        /// Starts from a new CoordRect and extends it by the bounds of every figure's geometry
        /// list.
        /// </summary>
        public CoordRect Rect() {
            CoordRect coordRect = new CoordRect();
            foreach( var figure in this ) {
                coordRect.Extend( figure.Geometries.Rect() );
            }
            return coordRect;
        }
    }
    internal class SCHInstance : SCHPrimitive {
        public string Rename { get; set; }
        public SCHView View { get; set; }
        public Transform Transform { get; set; }
        public SCHPropertyList Properties { get; private set; }
        public string Designator { get; set; }
        public StringDisplay DesignatorDisplay { get; set; }
        public SCHPortInstanceList PortInstances { get; private set; }

        public SCHPortImplementation ParentPort { get; set; }
        private string componentName;
        /// <summary>
        /// Computed on first read and then cached, so later property edits are not reflected. The
        /// result is empty without a "comp" property, the comp value alone without "class", and
        /// "class-comp" when both exist. For example, class "R" with comp "1K" gives "R-1K".
        /// </summary>
        public string ComponentName {
            get {
                if( componentName == null ) {
                    componentName = string.Empty;
                    var compProperty = Properties.FindByName( "comp" );
                    if( compProperty == null ) {
                        return componentName;
                    }
                    componentName = compProperty.Value;
                    var classProperty = Properties.FindByName( "class" );
                    if( classProperty == null ) {
                        return componentName;
                    }
                    componentName = classProperty.Value + "-" + compProperty.Value;
                }
                return componentName;
            }
        }

        public SCHInstance( int tag ) : base( tag ) {
            Properties = new SCHPropertyList();
            PortInstances = new SCHPortInstanceList();
        }
    }
    internal class SCHInstanceList : List<SCHInstance> {

    }
    internal class SCHLibrary : SCHPrimitive {
        public string Rename { get; set; }
        public SCHCellList Cells { get; private set; }
        public SCHFigureGroupList FigureGroups { get; set; }

        public SCHLibrary( string name, int tag ) : base( tag ) {
            Name = name;
            Cells = new SCHCellList();
            FigureGroups = new SCHFigureGroupList();
        }
    }

    /// <summary>
    /// Keyed by library name with the dictionary's default case-sensitive comparison. Add returns
    /// false instead of throwing on null, unnamed or duplicate libraries.
    /// </summary>
    internal class SCHLibaryList : Dictionary<string, SCHLibrary> {

        public bool Add( SCHLibrary library ) {
            if( library == null || string.IsNullOrEmpty( library.Name ) ) {
                return false;
            }
            if( ContainsKey( library.Name ) ) {
                return false;
            }
            base.Add( library.Name, library );
            return true;
        }
        public SCHLibrary FindByName( string name ) {
            return TryGetValue( name, out var library ) ? library : null;
        }
    }
    internal class SCHNet : SCHPrimitive {
        public string Rename { get; set; }
        public StringDisplay RenameDisplay { get; set; }
        public SCHFigure Figure { get; set; }
        public SCHNetJoinPairList Joined { get; private set; }
        public List<SCHNetJoinPairList> JoinedList { get; private set; }
        public SCHPropertyList Properties { get; private set; }
        /// <summary>
        /// A net with an Array value is treated as a bus, and one without it as a plain wire.
        /// </summary>
        public int? Array { get; set; } = null;

        public SCHNet( int tag ) : base( tag ) {
            Properties = new SCHPropertyList();
            Joined = new SCHNetJoinPairList();
            JoinedList = new List<SCHNetJoinPairList>();
            RenameDisplay = new StringDisplay( true );
        }
        public bool IsBus() {
            return Array.HasValue;
        }
        public bool IsWire() {
            return !IsBus();
        }
        /// <summary>
        /// Every geometry in Figure is cast to PathGeometry, so Figure must be set and hold only
        /// paths, or the cast throws.
        /// </summary>
        public Pt FindNearestJoinPoint( Pt portLocation ) {
            Pt nearestPoint = null;
            double minDistance = double.MaxValue;

            // A port at the origin is handled separately. The result is the midpoint of the
            // longest horizontal segment across all paths. For example, (0,10) to (40,10) gives
            // (20,10). It is (0,0) when no horizontal segment exists.
            if( portLocation.Equals( new Pt( 0, 0 ) ) ) {
                Pt mostAppropriate = new Pt( 0, 0 );
                // Starting below zero lets even a zero-length horizontal segment count as the
                // first match.
                double maxDelta = float.MinValue;
                foreach( PathGeometry path in Figure.Geometries.Cast<PathGeometry>() ) {
                    Pt start = path.StartPoint();
                    Pt end = path.FinishPoint();
                    Pt previousPoint = null;
                    foreach( Pt currentPoint in path.PointList ) {
                        if( previousPoint is null ) {
                            previousPoint = currentPoint;
                            continue;
                        }
                        // Only segments with exactly equal Y values count as horizontal. The
                        // strict greater-than keeps the first of equally long segments.
                        if( currentPoint.Y == previousPoint.Y && Math.Abs( currentPoint.X - previousPoint.X ) > maxDelta ) {
                            maxDelta = Math.Abs( currentPoint.X - previousPoint.X );
                            mostAppropriate.Y = currentPoint.Y;
                            mostAppropriate.X = ( currentPoint.X + previousPoint.X ) / 2;
                        }
                        previousPoint = currentPoint;
                    }

                }

                return mostAppropriate;
            }

            // Otherwise the candidates are every path's start and finish points plus, on each
            // segment, the perpendicular foot from the port. The closest one wins, and earlier
            // candidates win ties. The result is null when no candidate exists.
            foreach( PathGeometry path in Figure.Geometries.Cast<PathGeometry>() ) {
                Pt start = path.StartPoint();
                Pt end = path.FinishPoint();

                if( start != null ) {
                    var distance = GeometryUtils.GetDistanceBetweenPoints( start, portLocation );
                    if( distance < minDistance ) {
                        minDistance = distance;
                        nearestPoint = start;
                    }
                }

                if( end != null ) {
                    var distance = GeometryUtils.GetDistanceBetweenPoints( end, portLocation );
                    if( distance < minDistance ) {
                        minDistance = distance;
                        nearestPoint = end;
                    }
                }

                var points = path.PointList;
                Pt previousPoint = null;
                foreach( Pt currentPoint in points ) {
                    if( previousPoint is null ) {
                        previousPoint = currentPoint;
                        continue;
                    }

                    // Consecutive points in PointList form the segments. The first point only
                    // seeds previousPoint.
                    var pointOnAngleToLine = SchematicsUtils.GetPerpendicularFromPtToLine( previousPoint, currentPoint, portLocation );

                    // A null result from the helper is skipped, leaving only the segment's
                    // endpoints as candidates for it.
                    if( pointOnAngleToLine != null ) {
                        var distance = GeometryUtils.GetDistanceBetweenPoints( pointOnAngleToLine, portLocation );
                        if( distance < minDistance ) {
                            minDistance = distance;
                            nearestPoint = pointOnAngleToLine;
                        }
                    }
                    previousPoint = currentPoint;
                }
            }

            return nearestPoint;
        }
    }
    internal class SCHNetJoinPair {
        public string PortRef { get; set; }
        public string InstanceRef { get; set; }
        /// <summary>
        /// The instance part appears only when InstanceRef is set.
        /// </summary>
        public override string ToString() {
            return $"Port: {PortRef} {(InstanceRef != null ? " instance: " + InstanceRef : "")}.";
        }
    }
    internal class SCHNetJoinPairList : List<SCHNetJoinPair> {

    }
    internal class SCHNetList : List<SCHNet> {
        /// <summary>
        /// Unlike SCHNet.FindNearestJoinPoint, only path start and finish points are candidates,
        /// searched across all nets. The path holding the winning point comes back through
        /// nearestPath. Both the point and the path are null when no net has endpoints.
        /// </summary>
        public Pt FindNearestJoinPoint( Pt portLocation, out PathGeometry nearestPath ) {
            Pt nearestPoint = null;
            double minDistance = double.MaxValue;
            nearestPath = null;

            foreach( SCHNet net in this ) {
                foreach( PathGeometry path in net.Figure.Geometries.Cast<PathGeometry>() ) {
                    Pt start = path.StartPoint();
                    Pt end = path.FinishPoint();

                    if( start != null ) {
                        var distance = GeometryUtils.GetDistanceBetweenPoints( start, portLocation );
                        if( distance < minDistance ) {
                            minDistance = distance;
                            nearestPoint = start;
                            nearestPath = path;
                        }
                    }

                    if( end != null ) {
                        var distance = GeometryUtils.GetDistanceBetweenPoints( end, portLocation );
                        if( distance < minDistance ) {
                            minDistance = distance;
                            nearestPoint = end;
                            nearestPath = path;
                        }
                    }
                }
            }
            return nearestPoint;
        }
        /// <summary>
        /// Returns the net owning the path endpoint closest to location. There is no distance
        /// limit, so any list with at least one endpoint yields a net however far away it is.
        /// </summary>
        public SCHNet FindNetByPoint( Pt location ) {
            SCHNet foundNet = null;
            double minDistance = double.MaxValue;
            foreach( SCHNet net in this ) {
                foreach( PathGeometry path in net.Figure.Geometries.Cast<PathGeometry>() ) {
                    Pt start = path.StartPoint();
                    Pt end = path.FinishPoint();

                    if( start != null ) {
                        var distance = GeometryUtils.GetDistanceBetweenPoints( start, location );
                        if( distance < minDistance ) {
                            minDistance = distance;
                            foundNet = net;
                        }
                    }

                    if( end != null ) {
                        var distance = GeometryUtils.GetDistanceBetweenPoints( end, location );
                        if( distance < minDistance ) {
                            minDistance = distance;
                            foundNet = net;
                        }
                    }
                }
            }
            return foundNet;
        }
    }
    internal class SCHOffPageConnector : SCHPrimitive {
        public string Rename { get; set; }
        /// <summary>
        /// A value here marks the connector as belonging to an array, mirroring Array on nets and
        /// ports.
        /// </summary>
        public int? Array { get; set; } = null;
        public SCHOffPageConnector( int tag ) : base( tag ) {
        }
    }
    internal class SCHOffPageConnectorList : List<SCHOffPageConnector> {
        public SCHOffPageConnector FindByName( string name ) {
            return this.FirstOrDefault( connector => StrUtils.SameText( connector.Name, name ) );
        }
    }
    /// <summary>
    /// One schematic sheet of a view, holding its instances, port placements, nets and comment
    /// graphics.
    /// </summary>
    internal class SCHPage : SCHPrimitive {
        public PageSize PageSize { get; set; }
        public SCHInstanceList Instances { get; private set; }
        public SCHPortImplementationList PortImplementations { get; private set; }
        public SCHNetList Nets { get; private set; }
        public SCHView ParentView { get; private set; }
        public SCHInstance TemplateInstance { get; set; }
        public SCHCommentGraphicsList CommentGraphics { get; private set; }
        public SCHPage( int tag, SCHView parentView ) : base( tag ) {
            Instances = new SCHInstanceList();
            PortImplementations = new SCHPortImplementationList();
            Nets = new SCHNetList();
            CommentGraphics = new SCHCommentGraphicsList();
            ParentView = parentView;
        }
        /// <summary>
        /// Combines the owning cell's name with the page name. For example, cell "TOP" and page "1"
        /// give "TOP_page_1". This requires ParentView and its Cell to be set.
        /// </summary>
        public string UniqueName { get => $"{ParentView.Cell.Name}_page_{Name}"; }
    }
    internal class SCHPageList : List<SCHPage> {

    }
    internal class SCHPort : SCHPrimitive {
        public string Rename { get; set; }
        public string Designator { get; set; }
        public SchPortDirection Direction { get; set; }
        public SCHPropertyList Properties { get; private set; }
        public int? Array { get; set; } = null;
        /// <summary>
        /// A port with an Array value is treated as a bus port.
        /// </summary>
        public bool IsBusPort() {
            return Array.HasValue;
        }
        public SCHPort( int tag ) : base( tag ) {
            Properties = new SCHPropertyList();
        }
    }
    /// <summary>
    /// A placed port on a symbol or page. It links the port definition, the owning instance and
    /// page, the point where nets attach, and how its name, keyword and properties are displayed.
    /// </summary>
    internal class SCHPortImplementation {

        public string Name { get; set; }
        public StringDisplay NameDisplay { get; set; }
        public string Keyword { get; set; }
        public StringDisplay KeywordDisplay { get; set; }
        public PropertyDisplayListy PropertyDisplays { get; private set; }
        public Pt ConnectLocation { get; set; }
        public SCHPort Port { get; set; }
        public SCHInstance Instance { get; set; }
        public SCHView View { get; private set; }
        public SCHPage ParentPage { get; set; }
        public SCHPortImplementation( SCHView view ) {
            View = view;
            PropertyDisplays = new PropertyDisplayListy();
        }
    }
    /// <summary>
    /// A port as it appears on one instance, tied to the placement it was built from.
    /// </summary>
    internal class SCHPortInstance : SCHPrimitive {
        public string Designator { get; set; }
        public StringDisplay DesignatorDisplay { get; set; }
        public SCHPropertyList Properties { get; private set; }
        public SCHPortImplementation PortImplementation { get; private set; }
        public SCHPortInstance( int tag, string name, SCHPortImplementation portImplementation ) : base( tag ) {
            Name = name;
            PortImplementation = portImplementation;
            Properties = new SCHPropertyList();
        }
    }
    /// <summary>
    /// Keyed by port name. Add returns false instead of throwing on null, unnamed or duplicate
    /// ports.
    /// </summary>
    internal class SCHPortList : Dictionary<string, SCHPort> {
        public bool Add( SCHPort port ) {
            if( port == null || string.IsNullOrEmpty( port.Name ) ) {
                return false;
            }
            if( ContainsKey( port.Name ) ) {
                return false;
            }
            base.Add( port.Name, port );
            return true;
        }
        public SCHPort FindByName( string name ) {
            return TryGetValue( name, out var port ) ? port : null;
        }
    }
    internal class SCHPortImplementationList : List<SCHPortImplementation> {
        /// <summary>
        /// Returns the first placement whose name matches exactly, or null.
        /// </summary>
        public SCHPortImplementation FindByName( string name ) {
            return this.FirstOrDefault( port => port.Name == name );
        }
    }
    /// <summary>
    /// Keyed by port name with the same reject-on-duplicate Add as the other keyed lists.
    /// </summary>
    internal class SCHPortInstanceList : Dictionary<string, SCHPortInstance> {
        public bool Add( SCHPortInstance port ) {
            if( port == null || string.IsNullOrEmpty( port.Name ) ) {
                return false;
            }
            if( ContainsKey( port.Name ) ) {
                return false;
            }
            base.Add( port.Name, port );
            return true;
        }
        public SCHPortInstance FindByName( string name ) {
            return TryGetValue( name, out var party ) ? party : null;
        }
    }
    /// <summary>
    /// Base for named schematic items carrying a numeric tag. ToString shows the runtime type name,
    /// the name and the tag.
    /// </summary>
    internal abstract class SCHPrimitive {
        public int Tag { get; set; }
        public string Name { get; set; }
        public override string ToString() {
            var returnString = GetType().ToString();
            return $"{returnString} {Name} (tag: {Tag})";
        }
        protected SCHPrimitive( int tag ) {
            Tag = tag;
        }
    }
    internal class SCHProperty {
        public string Name { get; set; }
        public string Value { get; set; }
        public StringDisplay StringDisplay { get; set; }

        public SCHProperty( string name ) {
            Name = name;
        }
        public override string ToString() {
            return $"{Name}={Value}";
        }
    }
    /// <summary>
    /// Stores each property under its lowercased name, so "Comp" and "comp" collide.
    /// FindByName("COMP") finds a property added as "comp", while the property keeps its original
    /// Name.
    /// </summary>
    internal class SCHPropertyList : Dictionary<string, SCHProperty> {
        private string NormalizeName( string name ) {
            return name?.ToLower();
        }
        /// <summary>
        /// Returns false for null, unnamed or already-present names rather than throwing.
        /// </summary>
        public bool Add( SCHProperty property ) {
            if( property == null || string.IsNullOrEmpty( property.Name ) ) {
                return false;
            }
            var normalizeName = NormalizeName( property.Name );
            if( ContainsKey( normalizeName ) ) {
                return false;
            }
            base.Add( normalizeName, property );
            return true;
        }
        public SCHProperty FindByName( string name ) {
            return TryGetValue( NormalizeName( name ), out var property ) ? property : null;
        }
    }
    /// <summary>
    /// Graphic body of a view: its figures, port placements and comment graphics.
    /// </summary>
    internal class SCHSymbol : SCHPrimitive {
        public PageSize PageSize { get; set; }
        public SCHFigureList Figures { get; private set; }
        public SCHPortImplementationList PortImplementations { get; private set; }
        public SCHCommentGraphicsList CommentGraphics { get; private set; }
        public SCHSymbol( int tag ) : base( tag ) {
            Figures = new SCHFigureList();
            PortImplementations = new SCHPortImplementationList();
            CommentGraphics = new SCHCommentGraphicsList();
        }
    }

    /// <summary>
    /// Text placement settings. The parameterless constructor sets only the origin (0,0) and
    /// lower-left justification, and leaves FigureGroup null.
    /// </summary>
    internal class StringDisplay : Display {
        public SCHFigureGroup FigureGroup { get; set; }
        public SchTextJustify Justify { get; set; }

        /// <summary>
        /// Figure group and origin are deep-copied, while justify and orientation are copied by
        /// value.
        /// </summary>
        public StringDisplay DeepCopy() {
            return new StringDisplay() {
                FigureGroup = FigureGroup.DeepCopy(),
                Origin = Origin.DeepCopy(),
                Justify = Justify,
                Orientation = Orientation
            };
        }
        public StringDisplay() {
            Origin = new Pt( 0, 0 );
            Justify = SchTextJustify.LOWERLEFT;
        }
        /// <summary>
        /// The flag's value is never read. Either value builds a visible PROPERTY_FGP group with
        /// path width 0 and text height 1500, with origin (0,0) and lower-left justification.
        /// </summary>
        public StringDisplay( bool defaultInit ) {
            FigureGroup = new SCHFigureGroup();
            FigureGroup.FigureGroupType = SchFigureGroupType.PROPERTY_FGP;
            FigureGroup.PathWidth = 0;
            FigureGroup.Visible = true;
            FigureGroup.TextHeight = 1500;
            Justify = SchTextJustify.LOWERLEFT;
            Origin = new Pt( 0, 0 );
        }
    }

    #region -------------------------------------------------CIF
    /// <summary>
    /// Links a property name to the display settings used for it.
    /// </summary>
    internal class PropertyDisplay {
        public string PropertyName { get; set; }
        public StringDisplay Display { get; set; }
    }
    internal class PropertyDisplayListy : List<PropertyDisplay> {

    }
    internal class SCHAnnotate {
        public string Value { get; set; }
        public StringDisplay StringDisplay { get; set; }
        /// <summary>
        /// Appends the display origin in parentheses only when a display is set.
        /// </summary>
        public override string ToString() {
            return $"{Value}{(StringDisplay != null ? " (" + StringDisplay.Origin + ")" : "")}";
        }
    }
    internal class SCHAnnotateList : List<SCHAnnotate> {

    }
    /// <summary>
    /// Free-standing annotation content, starting with empty property, annotate and figure lists.
    /// </summary>
    internal class SCHCommentGraphics {
        public SCHPropertyList Properties { get; private set; }
        public SCHAnnotateList Annotates { get; private set; }
        public SCHFigureList Figures { get; private set; }

        public SCHCommentGraphics() {
            Properties = new SCHPropertyList();
            Annotates = new SCHAnnotateList();
            Figures = new SCHFigureList();
        }
    }
    internal class SCHCommentGraphicsList : List<SCHCommentGraphics> {

    }
    #endregion
    /// <summary>
    /// One named view of a cell. Depending on ViewType, it carries ports, properties, a symbol,
    /// pages and off-page connectors, and keeps a link back to its cell.
    /// </summary>
    internal class SCHView : SCHPrimitive {
        public SchViewType ViewType { get; set; }
        public SCHPortList Ports { get; private set; }
        public SCHPropertyList Properties { get; private set; }
        public SCHSymbol Symbol { get; set; }
        public SCHPageList Pages { get; private set; }
        public SCHOffPageConnectorList OffPageConectors { get; private set; }
        public SCHCell Cell { get; private set; }

        public SCHView( string name, int tag, SCHCell cell ) : base( tag ) {
            Name = name;
            Ports = new SCHPortList();
            Properties = new SCHPropertyList();
            Pages = new SCHPageList();
            OffPageConectors = new SCHOffPageConnectorList();
            Cell = cell;
        }
    }
    /// <summary>
    /// Keyed by view name. Add returns false instead of throwing on null, unnamed or duplicate
    /// views.
    /// </summary>
    internal class SCHViewList : Dictionary<string, SCHView> {
        public bool Add( SCHView view ) {
            if( view == null || string.IsNullOrEmpty( view.Name ) ) {
                return false;
            }
            if( ContainsKey( view.Name ) ) {
                return false;
            }
            base.Add( view.Name, view );
            return true;
        }
        public SCHView FindByName( string name ) {
            return TryGetValue( name, out var results ) ? results : null;
        }
        /// <summary>
        /// Returns the first view in the dictionary's enumeration, or null when there are no views.
        /// </summary>
        public SCHView Default() {
            return Values.FirstOrDefault();
        }
    }
}
