/*
 * Builds one schematic library from the loaded source symbols, one component per request. Run
 * creates the library document, adds it to the project when there is one and stores the library on
 * the document object. Each later ImportLibrary call turns one matching symbol into a component
 * with its lines, rectangles, circles, arcs, pins and parameters, and adds it to the library.
 * Close saves the file. Run must succeed first, because ImportLibrary refuses every symbol while
 * the library is null, and all shapes are mapped through Location and Coord.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DXP;
using SCH;
using SDKImporter.LogReport;

namespace SDKImporter.LTSpice.SCH
{
    /// <summary>
    /// Imports the LTSpice symbols (.asy) of a project into its one schematic library
    /// (LTSpiceLibrary.SchLib). The library is created when the importer runs; a symbol enters it
    /// when a schematic first places it, under the name GetSymbolName gives (the symbol's name,
    /// with its value when that differs), and the library is saved when the importer closes.
    /// </summary>
    internal class SchematicsLibraryImporter : DocumentImporter
    {
        private IServerDocument libraryDocument;
        private ISch_Lib library;

        public SchematicsLibraryImporter(Project project, SCHLibraryDocument document, ImporterOptions options)
            : base(project, document, options)
        {
        }

        /// <summary>
        /// Hides the base property with the library document type, so Library and LoadData are
        /// reachable without casts.
        /// </summary>
        new SCHLibraryDocument Document => (SCHLibraryDocument)base.Document;

        protected override string FileFormat => "SchLib Binary Files";

        protected override string DocKind => "SCHLIB";

        public override void Run(RT_Importer.IHandler_Status importStatus)
        {
            base.Run(importStatus);
            // The same destination path is used to create the document, to find its library object
            // and to register it with the project.
            string destFile = GetDestFileName(null);
            LogSection = Document.AddLogSection(String.Format("Import Document - {0}", destFile));
            StartProgress(String.Format("Importing {0} ...", Document.SrcFileName));
            try
            {
                libraryDocument = CreateDocument(destFile);
                // The cast by as leaves library null if the path holds no library; ImportLibrary
                // then returns false for every symbol.
                library = ISch_ServerInterfaceHelper.GetSchDocumentByPath(GlobalVars.SCHServer, destFile) as ISch_Lib;
                Document.Library = library;
                if (Project.WSMProject != null)
                    Project.WSMProject.DM_AddSourceDocument(destFile);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so progress still stops, and Close still saves
                // any document created before the failure.
                LogSectionHelper.AddError(LogSection, String.Format("Document importing critical error\n File : {0}\n {1}", Document.SrcFileName, ex.Message));
            }
            StopProgress(String.Format("Imported {0}", Document.SrcFileName));
        }

        /// <summary>
        /// Adds the symbol named (with or without its value) to the library; false when no loaded
        /// symbol has that name or there is no library.
        /// </summary>
        public bool ImportLibrary(string symbolName, string value)
        {
            if (library == null)
                return false;
            // A symbol matches by its plain name or by the name GetSymbolName builds from it and a
            // Value attribute line made from value; case is ignored and the first match among the
            // loaded symbols wins.
            var symbol = Document.LoadData.OfType<SCHSymbol>().FirstOrDefault(s =>
                s.Name.Equals(symbolName, StringComparison.OrdinalIgnoreCase) ||
                GetSymbolName(s.Name, new SCHSymAttr("SYMATTR Value " + value)).Equals(symbolName, StringComparison.OrdinalIgnoreCase));
            if (symbol == null)
            {
                LogSectionHelper.AddWarning(LogSection, String.Format("Symbol not found : {0}", symbolName));
                return false;
            }

            // The component keeps the requested name as its library reference, so a symbol
            // requested under a name that includes its value is stored under that name.
            var comp = (ISch_Component)ISch_ServerInterfaceHelper.SchObjectFactory(GlobalVars.SCHServer, TObjectId.eSchComponent, TObjectCreationMode.eCreate_Default);
            comp.SetState_LibReference(symbolName);
            foreach (var line in symbol.Lines)
                comp.AddSchObject(ImportLine(line));
            foreach (var rect in symbol.Rects)
                comp.AddSchObject(ImportRect(rect));
            // A circle is a full 0 to 360 degree elliptical arc over the box of its two points.
            foreach (var circ in symbol.Circles)
                comp.AddSchObject(ImportEllipse(circ.X1, circ.Y1, circ.X2, circ.Y2, circ, 0, 360));
            // Arc angles are taken from points 3 and 4 against the centre of the box of points 1
            // and 2, all with Y negated like every other coordinate.
            foreach (var arc in symbol.Arcs)
                comp.AddSchObject(ImportEllipse(arc.X1, arc.Y1, arc.X2, arc.Y2, arc,
                    Melnotro.Pcb.Common.BaseGeometry.GetAngleFromPoints(Coord(arc.X3), Coord(-arc.Y3), Coord((arc.X1 + arc.X2) / 2), Coord(-(arc.Y1 + arc.Y2) / 2)),
                    Melnotro.Pcb.Common.BaseGeometry.GetAngleFromPoints(Coord(arc.X4), Coord(-arc.Y4), Coord((arc.X1 + arc.X2) / 2), Coord(-(arc.Y1 + arc.Y2) / 2))));
            // Numbering starts at 1 because of the pre-increment, so the third pin gets 3 when it
            // has no PinName or SpiceOrder.
            int pinNumber = 0;
            foreach (var pin in symbol.Pins)
                comp.AddSchObject(ImportPin(pin, ++pinNumber));
            // The attributes are keyed by name, so a repeated key makes ToDictionary throw; a
            // non-empty value replaces the Value attribute before the parameters are built.
            var attributes = symbol.Attribs.ToDictionary(a => a.Key, a => a.Value);
            if (!String.IsNullOrEmpty(value) && attributes.TryGetValue("Value", out var valueAttr))
                valueAttr.Value = value;
            CreateComponentParams(comp, symbol.Windows, attributes);
            library.AddSchComponent(comp);
            LogSectionHelper.AddEvent(LogSection, String.Format("Symbol imported : {0}", symbolName));
            return true;
        }

        public override void Close()
        {
            // Nothing is saved when Run failed before the document was created.
            if (libraryDocument != null)
                SaveDocument(libraryDocument);
        }

        private int Coord(int value) => LTSpiceValueConvert(value);

        private ISch_BasicContainer ImportLine(SCHLine line)
        {
            var l = (ISch_Line)line.CreateSCHObject(TObjectId.eLine);
            l.SetState_OwnerPartId(1);
            l.SetState_Location(Location(line.X1, line.Y1));
            l.SetState_Corner(Location(line.X2, line.Y2));
            l.SetState_LineWidth(TSize.eSmall);
            l.SetState_Color(0x10);
            return l;
        }

        private ISch_BasicContainer ImportRect(SCHRectangle rect)
        {
            var r = (ISch_Rectangle)rect.CreateSCHObject(TObjectId.eRectangle);
            r.SetState_OwnerPartId(1);
            // Pairing min X with max Y and max X with min Y orders the corners the same way
            // whichever way round the source points were written; e.g. (32,-16)-(0,0) gives
            // Location(0,0) and Corner(32,-16) before conversion.
            r.SetState_Location(Location(Math.Min(rect.X1, rect.X2), Math.Max(rect.Y1, rect.Y2)));
            r.SetState_Corner(Location(Math.Max(rect.X1, rect.X2), Math.Min(rect.Y1, rect.Y2)));
            r.SetState_Color(0x10);
            r.SetState_Transparent(true);
            return r;
        }

        // The box of points 1 and 2 gives the centre and both radii; LTSpice's Y grows downward.
        private ISch_BasicContainer ImportEllipse(int x1, int y1, int x2, int y2, SCHObject source, double startAngle, double endAngle)
        {
            var e = (ISch_EllipticalArc)source.CreateSCHObject(TObjectId.eEllipticalArc);
            e.SetState_OwnerPartId(1);
            // The centre is averaged in source units with integer division, so x values -5 and 0
            // give -2 before Coord. The radii are halved after conversion, so a converted width of
            // 101 gives a radius of 50.
            e.SetState_Location(Location((x1 + x2) / 2, (y1 + y2) / 2));
            e.SetState_Radius(Math.Abs(Coord(x1) - Coord(x2)) / 2);
            e.SetState_SecondaryRadius(Math.Abs(Coord(y1) - Coord(y2)) / 2);
            e.SetState_StartAngle(startAngle);
            e.SetState_EndAngle(endAngle);
            e.SetState_LineWidth(TSize.eSmall);
            e.SetState_Color(0x10);
            return e;
        }

        /// <summary>
        /// A pin at its LTSpice point, numbered in order; its name is its PinName attribute, its
        /// number the SpiceOrder attribute when there is one.
        /// </summary>
        private ISch_BasicContainer ImportPin(SCHPin pin, int number)
        {
            var p = (ISch_Pin)pin.CreateSCHObject(TObjectId.ePin);
            p.SetState_OwnerPartId(1);
            p.SetState_Location(Location(pin.X, pin.Y));
            // Length 0 leaves the pin as a bare connection point at the symbol's own pin position.
            p.SetState_PinLength(0);
            // A missing attribute, or one with a null Value, falls back to the running number.
            p.SetState_Name(pin.FindAttrByName("PinName")?.Value ?? number.ToString());
            p.SetState_Designator(pin.FindAttrByName("SpiceOrder")?.Value ?? number.ToString());
            return p;
        }

        private rt_basic.TLocation Location(int x, int y)
        {
            // Every point is mapped here: both coordinates are converted and Y is negated, so (16,
            // 32) becomes (Coord(16), Coord(-32)).
            return new rt_basic.TLocation { X = Coord(x), Y = Coord(-y) };
        }
    }
}
