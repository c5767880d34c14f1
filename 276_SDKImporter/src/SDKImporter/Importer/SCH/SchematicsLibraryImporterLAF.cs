/*
 * Imports one LAF part description into a schematic library document as a single component. Run
 * opens the destination library, or creates, saves and registers a new one. It then locks view
 * updates while ImportComponent builds the component from the parsed LAF data and adds it to the
 * library. ImportComponent calls ImportGraphics, ImportPins and ImportProperties in turn, each
 * attaching child objects under owner part 1, and each pin receives its own properties through
 * ImportProperties. The library is then saved and closed; only ImporterException is caught and
 * logged, so any other exception leaves Run.
 */
using SCH;
using DXP;
using SDKImporter.Zuken.CR5000;
using SDKImporter.Zuken.CR5000.SCH;
using SDKImporter.LogReport;
using SDKImporter.LAF;
using System;
using System.Collections.Generic;
using System.IO;
using EDP;
using SDKImporter.Common;
using TObjectId = Rt_Schematic.TObjectId;
using Utils = EDP.Utils;

namespace SDKImporter.Importer.SCH
{
    class SchematicsLibraryImporterLAF : DocumentImporter
    {
        /// <summary>
        /// Every object created in this importer uses owner part 1, so the resulting component has
        /// a single part.
        /// </summary>
        const int OwnerId = 1;

        private ISch_Lib Library { get; set; }
        private CRLib.SCH.SCHLibraryDocument Document { get { return (CRLib.SCH.SCHLibraryDocument)base.Document; } }

        public SchematicsLibraryImporterLAF(Project project, CRLib.Document document, ImporterOptions options) : base(project, document, options)
        {
            // Backing value for DocKind, which OpenDocument receives when the destination file
            // already exists.
            docKind = "SCHLIB";
        }

        public override void Run(RT_Importer.IHandler_Status importStatus)
        {
            base.Run(importStatus);

            var destFilename = GetDestFileName();

            // Set only when the document is created here; it decides below whether the component
            // already current in the library is removed.
            bool newDoc = false;

            var mainSection = Document.AddLogSection($"Import Document - {destFilename}");
            try
            {
                IServerDocument servDoc = null;
                if (File.Exists(destFilename))
                {
                    servDoc = IClientHelper.OpenDocument(GlobalVars.Client, DocKind, destFilename);
                }
                else
                {
                    servDoc = CreateDocument();
                    // The new document is saved before registration so that GetFileName gives its
                    // path on disk; without a workspace project it is created but added to none.
                    SaveDocument(servDoc);
                    if (Project.WSMProject != null)
                    {
                        Project.WSMProject.DM_AddSourceDocument(servDoc.GetFileName());
                    }

                    newDoc = true;
                }

                servDoc.Focus();

                // The library is fetched by path from the schematic server once the document is
                // open; the as-cast gives null if that document is not a library.
                Library = ISch_ServerInterfaceHelper.GetSchDocumentByPath(GlobalVars.SCHServer, destFilename) as ISch_Lib;
                // View updates stay locked while objects are added; the finally block unlocks them
                // even when the import throws, so the view is not left locked.
                Library.LockViewUpdate();
                try
                {
                    var oldComponent = ISch_LibHelper.GetState_Current_SchComponent(Library);
                    // Only a freshly created library has its current component removed, so it ends
                    // up holding just the imported one; an existing file keeps its components and
                    // gets the new one added.
                    if (oldComponent != null && newDoc)
                    {
                        Library.RemoveSchComponent(oldComponent);
                    }

                    var component = ImportComponent(Document.FileData as LAFData);
                    if (component != null)
                    {
                        Library.AddSchComponent(component);
                    }
                }
                finally
                {
                    Library.UnLockViewUpdate();
                }

                // The document is shown and focused before saving and then closed, so the client
                // does not keep the library open after the run.
                GlobalVars.Client.ShowDocument(servDoc);
                servDoc.Focus();
                SaveDocument(servDoc);

                GlobalVars.Client.CloseDocument(servDoc);
            }
            catch (ImporterException e)
            {
                // Only ImporterException is reported to the log section; any other exception
                // propagates to the caller of Run.
                var message = $"Document importing critical error" +
                    $"\n File : {Document.SrcFileName}" +
                    $"\n {e.Message}";
                LogSectionHelper.AddError(mainSection, message);
            }
        }

        /// <summary>
        /// Importing part component
        /// </summary>
        private ISch_Component ImportComponent(LAFData fileData)
        {
            // Builds the component shell, then fills it; an empty part name leaves design item id
            // and symbol reference unset, and graphics, pins and component-level properties follow
            // in that order.
            var schComp = (ISch_Component)SchematicsUtils.CreateSCHObject(TObjectId.eSchComponent);

            schComp.SetState_OwnerPartId(OwnerId);

            if (fileData.PartName() != "")
            {
                schComp.SetState_DesignItemId(fileData.PartName());
                schComp.SetState_SymbolReference(fileData.PartName());
            }

            ImportGraphics(schComp, fileData);
            ImportPins(schComp, fileData);
            ImportProperties(schComp, fileData.Properties);

            return schComp;
        }

        private void ImportGraphics(ISch_Component schComp, LAFData fileData)
        {
            // Each LAF line is drawn as a closed outline: segment i joins point i and point i+1,
            // and the last wraps back to point 0, so points A, B, C give AB, BC and CA and the
            // segment count equals the point count.
            foreach (LineLAF line in fileData.Lines)
            {
                for (int i = 0; i < line.Points.Count; i++)
                {
                    var schLine = (ISch_Line)SchematicsUtils.CreateSCHObject(TObjectId.eLine);
                    schLine.SetState_Corner(line.Points[i]);
                    var j = i + 1;
                    if (j == line.Points.Count)
                    {
                        j = 0;
                    }

                    schLine.SetState_Location(line.Points[j]);
                    schLine.SetState_Color(16);
                    schLine.SetState_LineWidth(TSize.eSmall);
                    schLine.SetState_OwnerPartId(OwnerId);

                    schComp.AddSchObject(schLine);
                }
            }

            foreach (CircleLAF circle in fileData.Circles)
            {
                var ellipse = (ISch_Ellipse)SchematicsUtils.CreateSCHObject(TObjectId.eEllipse);
                ellipse.SetState_OwnerPartId(OwnerId);
                ellipse.SetState_Location(circle.Center);
                // The radius is converted to an integer and used for both axes, so the ellipse is
                // drawn as a circle.
                var radius = Convert.ToInt32(circle.Radius);
                ellipse.SetState_Radius(radius);
                ellipse.SetState_SecondaryRadius(radius);

                ellipse.SetState_Color(16);
                ellipse.SetState_IsSolid(false);
                ellipse.SetState_LineWidth(TSize.eSmall);

                schComp.AddSchObject(ellipse);
            }

            foreach (PolygonLAF polygon in fileData.Polygons)
            {
                var schPolygon = (ISch_Polygon)SchematicsUtils.CreateSCHObject(TObjectId.ePolygon);

                // The vertex count is set before the vertices, which are numbered from 1: a
                // four-point polygon fills vertices 1 to 4.
                schPolygon.SetState_VerticesCount(polygon.Points.Count);
                for (int i = 0; i < polygon.Points.Count; i++)
                {
                    schPolygon.SetState_Vertex(i + 1, polygon.Points[i]);
                }

                schPolygon.SetState_OwnerPartId(OwnerId);
                // Polygons are solid and filled with the same colour as their outline.
                schPolygon.SetState_IsSolid(true);
                schPolygon.SetState_LineWidth(TSize.eSmall);

                schPolygon.SetState_Color(16);
                schPolygon.SetState_AreaColor(16);


                schComp.AddSchObject(schPolygon);
            }
        }

        /// <summary>
        /// Importing component part pins
        /// </summary>
        private void ImportPins(ISch_Component schComp, LAFData fileData)
        {


            // Each LAF pin becomes a zero-length pin at its position, so only the pin point marks
            // its place; its name sits at a custom 200 mil margin converted to internal
            // coordinates.
            foreach (PinLAF pinLAF in fileData.Pins)
            {
                var schPin = (ISch_Pin)SchematicsUtils.CreateSCHObject(TObjectId.ePin);

                schPin.SetState_Designator(pinLAF.PinDes);
                schPin.SetState_Name(pinLAF.PinName);
                schPin.SetState_Location(pinLAF.Position);
                schPin.SetState_PinLength(0);
                schPin.SetState_Orientation(pinLAF.Rot);
                schPin.SetState_Electrical(pinLAF.PinElectrical);
                schPin.SetState_OwnerPartId(OwnerId);

                schPin.SetState_Name_PositionMode(TPinItemMode.ePinItemMode_Custom);
                schPin.SetState_Name_CustomPosition_Margin(Utils.MilsToCoord(200));

                schComp.AddSchObject(schPin);

                // Pin properties become children of the pin, added after the pin has joined the
                // component.
                ImportProperties(schPin, pinLAF.Properties);

            }
        }

        private void ImportProperties(ISch_BasicContainer schOwner, List<PropertyLAF> propList)
        {
            // Each property becomes a parameter whose name is not shown; it starts hidden and
            // stays hidden unless it has a View, which places it and makes it visible except for
            // PinLabel, PinNumber and PartName, compared case-insensitively.
            foreach (var prop in propList)
            {
                var param = (ISch_Parameter)SchematicsUtils.CreateSCHObject(TObjectId.eParameter);
                param.SetState_OwnerPartId(OwnerId);

                // The parameter is attached to its owner before its text and name are set.
                schOwner.AddSchObject(param);
                param.SetState_Text(prop.Value);
                param.SetState_Name(prop.Name);
                param.SetState_ShowName(false);
                param.SetState_IsHidden(true);

                if (prop.View != null)
                {
                    param.SetState_Location(prop.View.Point);
                    param.SetState_Orientation(prop.View.Rot);
                    if (prop.Name.Equals("PinLabel", StringComparison.OrdinalIgnoreCase)
                        || prop.Name.Equals("PinNumber", StringComparison.OrdinalIgnoreCase)
                        || prop.Name.Equals("PartName", StringComparison.OrdinalIgnoreCase))
                    {
                        param.SetState_IsHidden(true);
                    }
                    else
                    {
                        param.SetState_IsHidden(false);
                    }
                }
            }
        }

        protected override string FileFormat
        {
            get
            {
                return "SCH Libary Files";
            }
        }

        protected override string DocKind
        {
            get
            {
                return docKind;
            }
        }
        private string docKind;
    }
}
