/*
 * Run chooses the path from the document's type. A SchDocument goes through ImportSchematic, which
 * makes one host document per sheet and fills it item by item through ImportSheet. Any other
 * SchLibDocument goes through ImportLibrary, which fills one host library with a component per
 * distinct symbol. Both paths share CreateDrawing, which turns each symbol drawing into a host
 * object through a placing function the caller gives: the identity for a library, and mirror,
 * rotate and move for a placed instance. Each host object comes from CreateSchObject, each
 * coordinate passes from mils to host units through Location and Coord, and each host document is
 * saved before it is looked up by path, saved again once filled, then closed.
 */
using KiCadLib.SCH;
using SCH;
using SDKImporter.Common;
using SDKImporter.LogReport;
using TObjectId = Rt_Schematic.TObjectId;
using TObjectCreationMode = Rt_Schematic.TObjectCreationMode;

namespace SDKImporter.KiCad.SCH
{
    /// <summary>
    /// Imports a KiCad symbol library into a schematic library (SCHLIB), or a KiCad schematic into
    /// one schematic document (SCH) a sheet (written from its callers: the project creates it for
    /// both kinds). A symbol becomes a component: its units are the component's parts (KiCad's unit
    /// 0, drawn in every unit, is part 0), its body styles the parts' display modes; its rectangles,
    /// polylines (closed and filled ones as polygons), circles, arcs and texts; its pins, placed at
    /// their body end, turned away from the body, with their length, number, name and electrical
    /// type (passive when the options force it); its reference (as "R?") and value as designator and
    /// comment, its description, and its other fields as parameters (hidden as the file hides them).
    /// A sheet's symbols are the library's components drawn for their unit where they are placed,
    /// rotated and mirrored, with their reference and value; its wires and buses, junctions,
    /// no-connects, texts and labels follow. Coordinates are KiCad's in mils; a sheet's, which grow
    /// downwards, are turned upwards within its paper.
    /// </summary>
    internal class SchematicsImporter : DocumentImporter
    {
        public SchematicsImporter(Project project, SchLibDocument document, ImporterOptions options)
            : base(project, document, options)
        {
        }

        /// <summary>
        /// Hides the base Document with the typed one; the cast rests on the constructor passing
        /// only a SchLibDocument to the base.
        /// </summary>
        private new SchLibDocument Document => (SchLibDocument)base.Document;

        /// <summary>
        /// The test is on the typed document, so any SchLibDocument that is not a SchDocument
        /// counts as a library here and in DocKind.
        /// </summary>
        protected override string FileFormat => Document is SchDocument ? "Binary" : "SchLib Binary Files";

        protected override string DocKind => Document is SchDocument ? "SCH" : "SCHLIB";

        public override void Run(RT_Importer.IHandler_Status importStatus)
        {
            base.Run(importStatus);
            StartProgress($"Importing {Document.SrcFileName} ...");
            // Every event, warning and error of this import goes to this one section, named after
            // the destination file.
            var logSection = Document.AddLogSection($"Import Document - {GetDestFileName()}");
            // Only ImporterException is caught and logged; any other exception leaves Run before
            // StopProgress is reached.
            try
            {
                if (Document is SchDocument schDocument)
                    ImportSchematic(schDocument, logSection);
                else
                    ImportLibrary(logSection);
            }
            catch (ImporterException e)
            {
                LogSectionHelper.AddError(logSection, $"Document importing critical error\n File : {Document.SrcFileName}\n {e.Message}");
            }
            // Also reached after a caught ImporterException, so progress is stopped for a logged
            // failure as well as for success.
            StopProgress($"Imported {Document.SrcFileName}");
        }

        #region Library

        private void ImportLibrary(LogSection logSection)
        {
            // The empty host document is saved at once because the lookup below finds it by its
            // file name.
            var serverDocument = CreateDocument();
            SaveDocument(serverDocument);
            // Registration with the project is skipped when there is no WSM project; the import
            // itself still goes on.
            Project.WSMProject?.DM_AddSourceDocument(serverDocument.GetFileName());
            // The cast gives null when the file found is not a library, which fails the same way
            // as a failed lookup.
            var library = ISch_ServerInterfaceHelper.GetSchDocumentByPath(GlobalVars.SCHServer, serverDocument.GetFileName()) as ISch_Lib;
            if (library == null)
                throw new KiCadException($"Cannot open library '{serverDocument.GetFileName()}'.");

            // A new library's empty component gives way to the imported ones.
            var emptyComponent = ISch_LibHelper.GetState_Current_SchComponent(library);
            if (emptyComponent != null)
                library.RemoveSchComponent(emptyComponent);

            int count = 0;
            // A symbol stands under its aliases too; it is imported once.
            foreach (var symbol in Document.Symbols.Values.Distinct())
            {
                library.AddSchComponent(CreateLibraryComponent(symbol));
                // The total counts every name in Symbols, aliases included, while count rises once
                // per distinct symbol.
                DoProgress(++count, Document.Symbols.Count);
            }
            LogSectionHelper.AddEvent(logSection, $"{count} symbols were imported.");

            // Saved a second time, now holding the components, and then closed.
            SaveDocument(serverDocument);
            GlobalVars.Client.CloseDocument(serverDocument);
        }

        /// <summary>
        /// Builds one library component: identity, description, part and display-mode counts,
        /// designator and comment, then one child per drawing and a parameter per user field.
        /// </summary>
        private ISch_Component CreateLibraryComponent(LibSymbol symbol)
        {
            var component = (ISch_Component)CreateSchObject(TObjectId.eSchComponent);
            component.SetState_DesignItemId(symbol.Name);
            component.SetState_SymbolReference(symbol.Name);
            component.SetState_ComponentDescription(symbol.Description ?? string.Empty);
            component.SetState_PartCountNoPart0(symbol.UnitCount);
            component.SetState_DisplayModeCount_Check(symbol.NumAlternates);
            // The designator is the reference prefix with '?' added: a reference 'U' gives 'U?',
            // and a missing reference gives '?' alone.
            SetDesignatorAndComment(component, (symbol.RefDes?.Value ?? string.Empty) + "?", symbol.Value?.Value);

            foreach (var drawing in symbol.Drawings)
            {
                // Library drawings keep their own coordinates: the placing function is the
                // identity and the rotation stays at its default of 0.
                var schObject = CreateDrawing(drawing, symbol, p => p);
                // CreateDrawing gives null for drawings it does not turn into objects, such as a
                // polygon with fewer than two vertices or a text with no text; these are skipped.
                if (schObject == null)
                    continue;
                // The part id is the KiCad unit number unchanged.
                schObject.SetState_OwnerPartId(drawing.UnitNumber);
                // Body style n becomes display mode n - 1, never below 0: styles 0 and 1 both give
                // mode 0, and style 2 gives mode 1.
                schObject.SetState_OwnerPartDisplayMode((byte)System.Math.Max(drawing.AlternateNumber - 1, 0));
                component.AddSchObject(schObject);
            }
            AddFields(component, symbol.UserFields);
            return component;
        }

        #endregion

        #region Schematic

        private void ImportSchematic(SchDocument document, LogSection logSection)
        {
            // A schematic that did not load stops the import with a KiCadException.
            var schematic = document.Schematic ?? throw new KiCadException("The schematic was not loaded.");
            foreach (var sheet in schematic.Sheets)
            {
                // The root sheet takes the document's name, the sub-sheets their files' names.
                string name = sheet == schematic.MainSheet || schematic.MainSheet == null && sheet == schematic.Sheets[0]
                    ? null
                    : Path.GetFileNameWithoutExtension(sheet.Filename);
                // With MainSheet unset, the first sheet in Sheets is the one named after the
                // document.
                var serverDocument = CreateDocument(name);
                // Saved while still empty so the SCH server can find it by its path.
                SaveDocument(serverDocument);
                Project.WSMProject?.DM_AddSourceDocument(serverDocument.GetFileName());
                var schDocument = ISch_ServerInterfaceHelper.GetSchDocumentByPath(GlobalVars.SCHServer, serverDocument.GetFileName());
                if (schDocument == null)
                    throw new KiCadException($"Cannot open schematic '{serverDocument.GetFileName()}'.");

                // Sheets are handled one at a time: each host document is filled, saved and closed
                // before the next sheet begins.
                ImportSheet(sheet, document, schDocument, logSection);
                SaveDocument(serverDocument);
                GlobalVars.Client.CloseDocument(serverDocument);
            }
        }

        private void ImportSheet(SchSheet sheet, SchDocument document, ISch_Document schDocument, LogSection logSection)
        {
            // Sheet flips Y within the paper height: on paper 8500 mils high, a point at Y 1000
            // lands at Y 7500.
            double height = sheet.Size.GetHeight();
            Pt Sheet(Pt p) => new Pt(p.X, height - p.Y);

            // Items are added in file order; an item of a type the switch does not name is
            // skipped.
            foreach (var item in sheet.Items)
            {
                switch (item)
                {
                    case SchCmpInstance instance:
                        var symbol = FindSymbol(document, instance);
                        // An instance whose symbol cannot be found is left out with a warning, and
                        // the rest of the sheet is still imported.
                        if (symbol == null)
                        {
                            LogSectionHelper.AddWarning(logSection, $"Symbol not found: {instance.Symbol} ({instance.Reference}).");
                            break;
                        }
                        // Only the instance's position goes through Sheet; its drawings are placed
                        // relative to that position, so symbol-local Y is not flipped.
                        schDocument.AddSchComponent(CreatePlacedComponent(instance, symbol, Sheet(instance.Position)));
                        break;
                    // The Type text picks the object: 'Bus' gives a bus, 'Notes' a plain polyline,
                    // anything else a wire, always with exactly two points.
                    case SchWire wire:
                        schDocument.AddSchObject(CreateWire(wire.Type == "Bus" ? TObjectId.eBus : TObjectId.eWire,
                            new[] { Sheet(wire.Start), Sheet(wire.End) }, wire.Type == "Notes"));
                        break;
                    // A SchLine with fewer than two points matches no case and is dropped.
                    case SchLine line when line.Points.Count > 1:
                        schDocument.AddSchObject(CreateWire(line.Type == SchLine.WireType.BUS ? TObjectId.eBus : TObjectId.eWire,
                            line.Points.Select(Sheet).ToArray(), line.Type == SchLine.WireType.NOTES));
                        break;
                    case SchJunction junction:
                        // A junction dot and a no-connect take only a flipped location.
                        var dot = (ISch_GraphicalObject)CreateSchObject(TObjectId.eJunction);
                        dot.SetState_Location(Location(Sheet(junction.Pos)));
                        schDocument.AddSchObject(dot);
                        break;
                    case SchNoConnect noConnect:
                        var noErc = (ISch_GraphicalObject)CreateSchObject(TObjectId.eNoERC);
                        noErc.SetState_Location(Location(Sheet(noConnect.Pos)));
                        schDocument.AddSchObject(noErc);
                        break;
                    case SchText text:
                        schDocument.AddSchObject(CreateText(text, Sheet(text.Pos)));
                        break;
                    case SchRectangle rectangle:
                        var rect = (ISch_Rectangle)CreateSchObject(TObjectId.eRectangle);
                        // Each corner is flipped on its own, so TopLeft, which has the smaller Y
                        // on the sheet, ends up with the larger Y.
                        rect.SetState_Location(Location(Sheet(rectangle.TopLeft)));
                        rect.SetState_Corner(Location(Sheet(rectangle.BottomRight)));
                        schDocument.AddSchObject(rect);
                        break;
                }
            }
        }

        private LibSymbol FindSymbol(SchDocument document, SchCmpInstance instance)
        {
            // With no symbol id or no symbol table the result is null, which ImportSheet logs as a
            // warning.
            if (instance.Symbol == null)
                return null;
            // The id is tried as written, then with each ':' as '_', then by its bare part name,
            // and last against the first symbol whose SymName equals the part name; the first hit
            // wins.
            var symbols = document.Symbols;
            if (symbols == null)
                return null;
            // A KiCad 5 cache library names "lib:name" as "lib_name".
            return symbols.FindByName(instance.Symbol.ToString())
                ?? symbols.FindByName(instance.Symbol.ToString().Replace(':', '_'))
                ?? symbols.FindByName(instance.Symbol.PartName ?? string.Empty)
                ?? symbols.Values.FirstOrDefault(s => s.SymName == instance.Symbol.PartName);
        }

        /// <summary>
        /// The symbol's drawings of the instance's unit (and of unit 0) and body style, each point
        /// mirrored (about the X axis) and turned as the instance is, then moved to its position.
        /// </summary>
        private ISch_Component CreatePlacedComponent(SchCmpInstance instance, LibSymbol symbol, Pt position)
        {
            var component = (ISch_Component)CreateSchObject(TObjectId.eSchComponent);
            // SymName is used when set, and Name otherwise, for both the design item id and the
            // symbol reference.
            component.SetState_DesignItemId(symbol.SymName ?? symbol.Name);
            component.SetState_SymbolReference(symbol.SymName ?? symbol.Name);
            component.SetState_ComponentDescription(symbol.Description ?? string.Empty);
            component.SetState_Location(Location(position));
            component.SetState_Orientation(ImporterUtils.AngleToRot(instance.Rotation));
            // A unit number of 0 or below becomes part 1.
            component.SetState_CurrentPartID(System.Math.Max(instance.UnitNumber, 1));
            SetDesignatorAndComment(component, instance.Reference, instance.Value);

            // Degrees to radians for the rotation matrix in Place.
            double angle = instance.Rotation * System.Math.PI / 180;
            Pt Place(Pt p)
            {
                // Mirror negates Y, then the point turns counter-clockwise and is rounded to whole
                // mils. For example, (100, 0) at 90 degrees becomes (0, 100), which is then added
                // to the position.
                double x = p.X, y = instance.Mirror ? -p.Y : p.Y;
                return new Pt(position.X + System.Math.Round(x * System.Math.Cos(angle) - y * System.Math.Sin(angle)),
                              position.Y + System.Math.Round(x * System.Math.Sin(angle) + y * System.Math.Cos(angle)));
            }

            // Keeps the drawings of unit 0 and of the instance's unit, and of style 0 and the
            // instance's style; an unset style counts as style 1.
            foreach (var drawing in symbol.Drawings.Where(d =>
                         (d.UnitNumber == 0 || d.UnitNumber == instance.UnitNumber) &&
                         (d.AlternateNumber == 0 || d.AlternateNumber == System.Math.Max(instance.AlternateNumber, 1))))
            {
                // The rotation is passed on so that arc angles and pin directions turn together
                // with the points.
                var schObject = CreateDrawing(drawing, symbol, Place, instance.Rotation);
                if (schObject == null)
                    continue;
                // Every kept drawing, including those of unit 0, is owned by the instance's part.
                schObject.SetState_OwnerPartId(System.Math.Max(instance.UnitNumber, 1));
                component.AddSchObject(schObject);
            }
            AddFields(component, instance.UserFields);
            return component;
        }

        private ISch_BasicContainer CreateWire(TObjectId kind, Pt[] points, bool notes)
        {
            // The notes flag overrides kind: a notes line becomes a plain polyline rather than a
            // wire or a bus.
            var polyline = (ISch_BasicPolyline)CreateSchObject(notes ? TObjectId.ePolyline : kind);
            polyline.SetState_VerticesCount(points.Length);
            // The vertex indices passed run from 1 to Length.
            for (int i = 0; i < points.Length; i++)
                polyline.SetState_Vertex(i + 1, Location(points[i]));
            return polyline;
        }

        /// <summary>
        /// A note is a text; a label a net label; a global or hierarchical label a port.
        /// </summary>
        private ISch_BasicContainer CreateText(SchText text, Pt position)
        {
            switch (text.Type)
            {
                case SchText.TextType.Label:
                    var netLabel = (ISch_NetLabel)CreateSchObject(TObjectId.eNetLabel);
                    netLabel.SetState_Location(Location(position));
                    netLabel.SetState_Text(text.Value);
                    netLabel.SetState_Orientation(TextRotation(text.Orient));
                    return netLabel;
                case SchText.TextType.GlobalLabel:
                case SchText.TextType.HierLabel:
                    // A port takes only a location and text; Orient is not applied to it.
                    var port = (ISch_Port)CreateSchObject(TObjectId.ePort);
                    port.SetState_Location(Location(position));
                    port.SetState_Text(text.Value);
                    return port;
                // Notes and every other type become a plain label.
                default:
                    var label = (ISch_Label)CreateSchObject(TObjectId.eLabel);
                    label.SetState_Location(Location(position));
                    label.SetState_Text(text.Value);
                    label.SetState_Orientation(TextRotation(text.Orient));
                    return label;
            }
        }

        #endregion

        #region Drawings

        /// <summary>
        /// The host's object for a drawing of a symbol, its points placed by the function given; a
        /// Bezier curve is drawn through its control points.
        /// </summary>
        private ISch_GraphicalObject CreateDrawing(SymDrawingBase drawing, LibSymbol symbol, System.Func<Pt, Pt> place, int rotation = 0)
        {
            // Any fill other than None counts as solid; for polylines it applies only to closed
            // outlines.
            bool solid = drawing.Fill != FillType.None;
            switch (drawing)
            {
                case SymRectangle rectangle:
                    var rect = (ISch_Rectangle)CreateSchObject(TObjectId.eRectangle);
                    // Corners are placed first and then sorted, because mirroring or rotation can
                    // swap them. P1 (0,0) and P2 (100,50) at 180 degrees become (0,0) and
                    // (-100,-50) relative to the position, so Location takes (-100,-50).
                    Pt p1 = place(rectangle.P1), p2 = place(rectangle.P2);
                    rect.SetState_Location(Location(new Pt(System.Math.Min(p1.X, p2.X), System.Math.Min(p1.Y, p2.Y))));
                    rect.SetState_Corner(Location(new Pt(System.Math.Max(p1.X, p2.X), System.Math.Max(p1.Y, p2.Y))));
                    rect.SetState_IsSolid(solid);
                    rect.SetState_LineWidth(TSize.eSmall);
                    return rect;
                // A polygon or Bezier with a null or single-vertex list falls to default and gives
                // null.
                case SymPolygon polygon when polygon.Vertex?.Count > 1:
                    return CreatePolyline(polygon.Vertex, place, solid);
                case SymBezier bezier when bezier.Vertex?.Count > 1:
                    return CreatePolyline(bezier.Vertex, place, solid);
                case SymCircle circle:
                    var ellipse = (ISch_Ellipse)CreateSchObject(TObjectId.eEllipse);
                    ellipse.SetState_Location(Location(place(circle.Position)));
                    // A circle becomes an ellipse with both radii equal; the radius is scaled but
                    // not placed.
                    ellipse.SetState_Radius(Coord(circle.Radius));
                    ellipse.SetState_SecondaryRadius(Coord(circle.Radius));
                    ellipse.SetState_IsSolid(solid);
                    ellipse.SetState_LineWidth(TSize.eSmall);
                    return ellipse;
                case SymArc arc:
                    var schArc = (ISch_Arc)CreateSchObject(TObjectId.eArc);
                    schArc.SetState_Location(Location(place(arc.Position)));
                    schArc.SetState_Radius(Coord(arc.Radius));
                    // Both angles shift by the rotation: an arc from 0 to 90 at rotation 90 runs
                    // from 90 to 180.
                    schArc.SetState_StartAngle(arc.ArcStart + rotation);
                    schArc.SetState_EndAngle(arc.ArcEnd + rotation);
                    schArc.SetState_LineWidth(TSize.eSmall);
                    return schArc;
                // A SymText with a null Text falls to default and gives null.
                case SymText text when text.Text != null:
                    var label = (ISch_Label)CreateSchObject(TObjectId.eLabel);
                    label.SetState_Location(Location(place(text.Text.Pos)));
                    label.SetState_Text(text.Text.Value);
                    label.SetState_Orientation(TextRotation(text.Text.Orient));
                    return label;
                case SymPin pin:
                    return CreatePin(pin, symbol, place, rotation);
                default:
                    return null;
            }
        }

        private ISch_GraphicalObject CreatePolyline(PtList vertices, System.Func<Pt, Pt> place, bool solid)
        {
            // A closed and filled outline is an area; any other a line through its points.
            bool closed = vertices.Count > 2 && vertices[0].X == vertices[vertices.Count - 1].X && vertices[0].Y == vertices[vertices.Count - 1].Y;
            // Closed means at least three vertices, with the first equal to the last. A filled
            // square listed as five points ending at its start becomes a polygon; unfilled, it
            // stays a polyline.
            var polyline = (ISch_BasicPolyline)CreateSchObject(closed && solid ? TObjectId.ePolygon : TObjectId.ePolyline);
            polyline.SetState_VerticesCount(vertices.Count);
            for (int i = 0; i < vertices.Count; i++)
                polyline.SetState_Vertex(i + 1, Location(place(vertices[i])));
            // Only a polygon is solid, so an open outline is drawn unfilled even when its fill is
            // set.
            polyline.SetState_IsSolid(closed && solid);
            polyline.SetState_LineWidth(TSize.eSmall);
            return polyline;
        }

        /// <summary>
        /// KiCad places a pin by its connection end and points it into the body; the host's pin
        /// stands at its body end and points out to its connection.
        /// </summary>
        private ISch_Pin CreatePin(SymPin pin, LibSymbol symbol, System.Func<Pt, Pt> place, int rotation)
        {
            // The orientation's integer value times 90 gives degrees: value 1 is 90.
            int angle = (int)pin.Orientation * 90;
            double radians = angle * System.Math.PI / 180;
            // The body end is the connection point moved Length along that angle and rounded: at
            // (0,0) with length 100 and angle 90, it is (0,100).
            var bodyEnd = new Pt(pin.Pos.X + System.Math.Round(pin.Length * System.Math.Cos(radians)),
                                 pin.Pos.Y + System.Math.Round(pin.Length * System.Math.Sin(radians)));
            var schPin = (ISch_Pin)CreateSchObject(TObjectId.ePin);
            // The body end is worked out in symbol coordinates and then placed, so mirroring and
            // rotation act on it afterwards.
            schPin.SetState_Location(Location(place(bodyEnd)));
            // The host pin points the opposite way, turned by the instance rotation: angle 90 at
            // rotation 0 passes 270.
            schPin.SetState_Orientation(ImporterUtils.AngleToRot(angle + 180 + rotation));
            schPin.SetState_PinLength(Coord(pin.Length));
            schPin.SetState_Designator(pin.PinNumber ?? string.Empty);
            // A name of '~' counts as no name.
            schPin.SetState_Name(pin.Name == "~" ? string.Empty : pin.Name ?? string.Empty);
            schPin.SetState_ShowName(symbol.ShowPinName);
            schPin.SetState_ShowDesignator(symbol.ShowPinNumber);
            schPin.SetState_IsHidden(!pin.Visible);
            // With ForcePassivePinTypes set, every pin is passive whatever its type.
            schPin.SetState_Electrical(Options.ForcePassivePinTypes ? TPinElectrical.eElectricPassive : PinElectrical(pin.Type));
            return schPin;
        }

        private static TPinElectrical PinElectrical(SymPin.SymPinType type)
        {
            // Both power types become power, and any type not listed becomes passive.
            switch (type)
            {
                case SymPin.SymPinType.INPUT: return TPinElectrical.eElectricInput;
                case SymPin.SymPinType.OUTPUT: return TPinElectrical.eElectricOutput;
                case SymPin.SymPinType.BIDI: return TPinElectrical.eElectricIO;
                case SymPin.SymPinType.TRISTATE: return TPinElectrical.eElectricHiZ;
                case SymPin.SymPinType.POWER_IN:
                case SymPin.SymPinType.POWER_OUT: return TPinElectrical.eElectricPower;
                case SymPin.SymPinType.OPENCOLLECTOR: return TPinElectrical.eElectricOpenCollector;
                case SymPin.SymPinType.OPENEMITTER: return TPinElectrical.eElectricOpenEmitter;
                default: return TPinElectrical.eElectricPassive;
            }
        }

        #endregion

        #region Helpers

        private static ISch_BasicContainer CreateSchObject(TObjectId objectId)
        {
            // Every host object is made on the global SCH server in default mode; callers cast it
            // to the interface they need.
            return ISch_ServerInterfaceHelper.SchObjectFactory(GlobalVars.SCHServer, objectId, TObjectCreationMode.eCreate_Default);
        }

        private static void SetDesignatorAndComment(ISch_Component component, string designator, string comment)
        {
            // A component without a designator or comment object skips that text; null text
            // becomes empty.
            component.GetState_SchDesignator()?.SetState_Text(designator ?? string.Empty);
            component.GetState_SchComment()?.SetState_Text(comment ?? string.Empty);
        }

        private static void AddFields(ISch_Component component, IEnumerable<SymField> fields)
        {
            // Fields with no name, or a name starting 'ki_', are not made into parameters:
            // 'ki_keywords' is dropped and 'Footprint' is kept.
            foreach (var field in fields.Where(f => !string.IsNullOrEmpty(f.UserName) && !f.UserName.StartsWith("ki_")))
            {
                var parameter = (ISch_Parameter)CreateSchObject(TObjectId.eParameter);
                parameter.SetState_Name(field.UserName);
                parameter.SetState_Text(field.Value ?? string.Empty);
                // Parameter names are never shown; visibility follows the field's Hide flag.
                parameter.SetState_ShowName(false);
                parameter.SetState_IsHidden(field.Hide);
                component.AddSchObject(parameter);
            }
        }

        private static TRotationBy90 TextRotation(SchTextBase.Orientation orientation)
        {
            // Up gives 90, Left 180 and Down 270; every other value gives 0.
            return orientation == SchTextBase.Orientation.Up ? TRotationBy90.eRotate90
                : orientation == SchTextBase.Orientation.Left ? TRotationBy90.eRotate180
                : orientation == SchTextBase.Orientation.Down ? TRotationBy90.eRotate270
                : TRotationBy90.eRotate0;
        }

        private static int Coord(double mils) => EDP.Utils.MilsToCoord(mils);

        /// <summary>
        /// Both axes go through Coord, from mils to host units.
        /// </summary>
        private static rt_basic.TLocation Location(Pt p) => new rt_basic.TLocation { X = Coord(p.X), Y = Coord(p.Y) };

        #endregion
    }
}
