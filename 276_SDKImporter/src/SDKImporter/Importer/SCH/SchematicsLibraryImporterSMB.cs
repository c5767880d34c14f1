/*
 * Turns a parsed SMB symbol into one library component and writes it into the destination library
 * file. Run opens the library; when the file does not exist yet, it first creates, saves and
 * registers it with the project. Then, with view updates locked, it replaces a new library's
 * default component with the one ImportComponent builds. ImportComponent sets the part identity,
 * draws the graphics through the static ImportGraphics, adds pins with their properties and
 * finally the symbol's own properties. ImportGraphics can also be called on its own with another
 * part and display mode.
 */
using SCH;
using DXP;
using SDKImporter.Zuken.CR5000;
using SDKImporter.Zuken.CR5000.SCH;
using CRLib.SCH;
using SDKImporter.LogReport;
using SDKImporter.SMB;
using System;
using System.Collections.Generic;
using System.IO;
using EDP;
using SDKImporter.Common;
using TObjectId = Rt_Schematic.TObjectId;
using Utils = EDP.Utils;

namespace SDKImporter.Importer.SCH
{
    /// <summary>
    /// Imports one SMB symbol file as a component of the target SCHLIB (written from its callers,
    /// as the LAF importer beside it does for LAF files): its graphics, pins and properties, all
    /// of part 1. Its graphics are also drawn for the gates of a PRF/CDF part (ImportGraphics).
    /// </summary>
    class SchematicsLibraryImporterSMB : DocumentImporter
    {
        /// <summary>
        /// Every object of an imported symbol belongs to part 1; ImportGraphics uses another id
        /// only when a caller passes one.
        /// </summary>
        const int OwnerId = 1;

        private ISch_Lib Library { get; set; }
        private SCHLibraryDocument Document { get { return (SCHLibraryDocument)base.Document; } }

        public SchematicsLibraryImporterSMB(Project project, CRLib.Document document, ImporterOptions options) : base(project, document, options)
        {
        }

        public override void Run(RT_Importer.IHandler_Status importStatus)
        {
            base.Run(importStatus);

            var destFilename = GetDestFileName();
            var mainSection = Document.AddLogSection($"Import Document - {destFilename}");
            try
            {
                // Whether the file existed decides both how the document is obtained and whether
                // the library's current component is discarded below.
                bool newDoc = !File.Exists(destFilename);
                IServerDocument servDoc = newDoc ? CreateDocument() : IClientHelper.OpenDocument(GlobalVars.Client, DocKind, destFilename);
                if (newDoc)
                {
                    // A new document is saved once here, before it is added to the project, and
                    // again after the import.
                    SaveDocument(servDoc);
                    Project.WSMProject?.DM_AddSourceDocument(servDoc.GetFileName());
                }

                Library = ISch_ServerInterfaceHelper.GetSchDocumentByPath(GlobalVars.SCHServer, destFilename) as ISch_Lib;
                // Lock and unlock are paired in try/finally, so the view is unlocked even when
                // building the component throws.
                Library.LockViewUpdate();
                try
                {
                    // A new library's default empty component gives way to the imported one.
                    var oldComponent = ISch_LibHelper.GetState_Current_SchComponent(Library);
                    if (oldComponent != null && newDoc)
                    {
                        Library.RemoveSchComponent(oldComponent);
                    }
                    Library.AddSchComponent(ImportComponent((SMBData)Document.FileData));
                }
                finally
                {
                    Library.UnLockViewUpdate();
                }

                // When the import succeeds, the document is saved and closed whether it was new or
                // not.
                SaveDocument(servDoc);
                GlobalVars.Client.CloseDocument(servDoc);
            }
            catch (ImporterException e)
            {
                // Only ImporterException is logged here; any other exception leaves Run.
                LogSectionHelper.AddError(mainSection, $"Document importing critical error\n File : {Document.SrcFileName}\n {e.Message}");
            }
        }

        private ISch_Component ImportComponent(SMBData fileData)
        {
            var schComp = (ISch_Component)SchematicsUtils.CreateSCHObject(TObjectId.eSchComponent);
            schComp.SetState_OwnerPartId(OwnerId);
            // An empty part name leaves the component's design item id and symbol reference unset.
            if (fileData.PartName() != "")
            {
                schComp.SetState_DesignItemId(fileData.PartName());
                schComp.SetState_SymbolReference(fileData.PartName());
            }

            // Graphics come first, then pins, then the component's own parameters.
            ImportGraphics(schComp, fileData);
            foreach (PinSMB pinSmb in fileData.Pins)
            {
                var schPin = (ISch_Pin)SchematicsUtils.CreateSCHObject(TObjectId.ePin);
                schPin.SetState_OwnerPartId(OwnerId);
                schPin.SetState_Name(pinSmb.PinLabel());
                schPin.SetState_Designator(pinSmb.PinNumber());
                schPin.SetState_Location(pinSmb.Position);
                schPin.SetState_Orientation(pinSmb.Rot);
                schPin.SetState_PinLength(0);
                // Because the pin has zero length, its name gets a custom position with a margin
                // of 200 mils converted to coordinates.
                schPin.SetState_Name_PositionMode(TPinItemMode.ePinItemMode_Custom);
                schPin.SetState_Name_CustomPosition_Margin(Utils.MilsToCoord(200));
                schComp.AddSchObject(schPin);
                // Pin properties become parameters of the pin itself, added after the pin is
                // placed in the component.
                ImportProperties(schPin, pinSmb.Properties);
            }
            ImportProperties(schComp, fileData.Properties);
            return schComp;
        }

        /// <summary>
        /// The symbol's lines (one segment for each pair of consecutive points), arcs, circles,
        /// polygons and texts, as objects of the owner part and display mode (1-based) given.
        /// </summary>
        public static void ImportGraphics(ISch_Component schComp, SMBData fileData, int ownerId = OwnerId, int displayMode = 1)
        {
            // Applies the settings shared by every graphic, namely owner part, zero-based display
            // mode and a fixed colour, then adds the object to the component.
            void Add(ISch_GraphicalObject obj)
            {
                obj.SetState_OwnerPartId(ownerId);
                // The display mode is one-based in the signature and zero-based on the object: 1
                // gives 0, 2 gives 1.
                obj.SetState_OwnerPartDisplayMode((byte)(displayMode - 1));
                obj.SetState_Color(16);
                schComp.AddSchObject(obj);
            }

            foreach (LineSMB line in fileData.Lines)
            {
                // A polyline of n points gives n - 1 separate segments, e.g. 4 points give 3
                // lines; a single point gives none.
                for (int i = 1; i < line.Points.Count; i++)
                {
                    var schLine = (ISch_Line)SchematicsUtils.CreateSCHObject(TObjectId.eLine);
                    schLine.SetState_Location(line.Points[i - 1]);
                    schLine.SetState_Corner(line.Points[i]);
                    schLine.SetState_LineWidth(TSize.eSmall);
                    Add(schLine);
                }
                // Arcs belonging to a line are added after its segments.
                line.Arcs.ForEach(arc => Add(CreateArc(arc)));
            }

            fileData.Arcs.ForEach(arc => Add(CreateArc(arc)));

            foreach (CircleSMB circle in fileData.Circles)
            {
                // A circle becomes an ellipse with both radii equal, solid when the source fills
                // it.
                var ellipse = (ISch_Ellipse)SchematicsUtils.CreateSCHObject(TObjectId.eEllipse);
                ellipse.SetState_Location(circle.Center);
                ellipse.SetState_Radius(circle.Radius);
                ellipse.SetState_SecondaryRadius(circle.Radius);
                ellipse.SetState_IsSolid(circle.Filled);
                ellipse.SetState_LineWidth(TSize.eSmall);
                Add(ellipse);
            }

            foreach (PolygonSMB polygon in fileData.Polygons)
            {
                var schPolygon = (ISch_Polygon)SchematicsUtils.CreateSCHObject(TObjectId.ePolygon);
                // The vertex count is set before the vertices, which are numbered from 1, so point
                // 0 goes to vertex 1.
                schPolygon.SetState_VerticesCount(polygon.Points.Count);
                for (int i = 0; i < polygon.Points.Count; i++)
                {
                    schPolygon.SetState_Vertex(i + 1, polygon.Points[i]);
                }
                schPolygon.SetState_IsSolid(polygon.Filled);
                schPolygon.SetState_LineWidth(TSize.eSmall);
                schPolygon.SetState_AreaColor(16);
                Add(schPolygon);
            }

            foreach (TextSMB text in fileData.Texts)
            {
                var label = (ISch_Label)SchematicsUtils.CreateSCHObject(TObjectId.eLabel);
                label.SetState_Location(text.Position);
                // The text's lines are joined with newline characters into one label.
                label.SetState_Text(string.Join("\n", text.Text));
                Add(label);
            }
        }

        private static ISch_Arc CreateArc(ArcSMB arc)
        {
            var schArc = (ISch_Arc)SchematicsUtils.CreateSCHObject(TObjectId.eArc);
            schArc.SetState_Location(arc.Center);
            schArc.SetState_Radius(arc.Radius);
            schArc.SetState_StartAngle(arc.StartAngle);
            schArc.SetState_EndAngle(arc.EndAngle);
            schArc.SetState_LineWidth(TSize.eSmall);
            return schArc;
        }

        /// <summary>
        /// Each property becomes a parameter of part 1 on the given owner, component or pin, and
        /// its name is never shown.
        /// </summary>
        private void ImportProperties(ISch_BasicContainer schOwner, List<PropertySMB> properties)
        {
            foreach (var prop in properties)
            {
                var param = (ISch_Parameter)SchematicsUtils.CreateSCHObject(TObjectId.eParameter);
                param.SetState_OwnerPartId(OwnerId);
                schOwner.AddSchObject(param);
                param.SetState_Name(prop.Name);
                param.SetState_Text(prop.Value);
                param.SetState_ShowName(false);
                // A property shown in a box of the symbol is placed there; the others stay hidden.
                param.SetState_IsHidden(prop.Box == null);
                // The box gives both the parameter's location and its orientation.
                if (prop.Box != null)
                {
                    param.SetState_Location(prop.Box.Point);
                    param.SetState_Orientation(prop.Box.Rot);
                }
            }
        }

        protected override string FileFormat => "SCH Libary Files";

        protected override string DocKind => "SCHLIB";
    }
}
