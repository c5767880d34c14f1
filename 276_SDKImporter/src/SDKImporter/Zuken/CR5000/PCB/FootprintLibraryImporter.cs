/*
 * Imports a CR5000 footprint library into a PCB library document, creating or reopening the
 * destination file and filling it with one library component per footprint. Run drives the
 * sequence: it opens the library, brackets the work with PreProcess and PostProcess, sets up
 * layers and then feeds the document's top-level primitives into the shared primitive import loop.
 * ImportPrimitive is the per-item dispatcher that loop calls back into, and footprints recurse
 * through ImportFootprint so that their children land inside the new component.
 * AddPrimitiveToContainer and MelnotroBoard adapt the shared importer to a library, where the only
 * valid container is a library component.
 */
using PCB;
using System;
using DXP;
using CRLib.PCB.Primitive;
using SDKImporter.LogReport;
using SDKImporter.Common;
using System.Linq;
using System.Collections.Generic;
using CRLib.PCB;
using Melnotro.SDK.PCB.Primitives;
using System.IO;
using SDKImporter.Zuken.CR5000.Schematic;
using TObjectCreationMode = RT_PCB.TObjectCreationMode;
using TObjectId = RT_PCB.TObjectId;

namespace SDKImporter.Zuken.CR5000.PCB
{
    class FootprintLibraryImporter : PCBDocumentImporter
    {
        /// <summary>
        /// Set in Run from the destination path, so every member that uses it (MelnotroBoard,
        /// ImportFootprint) only works after Run has reached that point.
        /// </summary>
        private IPCB_Library PcbLibrary { get; set; }

        public FootprintLibraryImporter(Project project, PCBFootprintLibrary footprintLibrary, ImporterOptions options)
            : base(project, footprintLibrary, options)
        { }

        protected override string FileFormat
        {
            get
            {
                return "PCB Library Binary Files";
            }
        }

        protected PCBFootprintLibrary FootprintLibrary
        {
            get
            {
                return (PCBFootprintLibrary)Document;
            }
        }

        protected override string DocKind
        {
            get
            {
                return "PCBLIB";
            }
        }

        public override void Run(IHandler_Status importStatus)
        {
            base.Run(importStatus);
            // Tracks whether the destination file had to be created, which decides below whether
            // the library's initial component is removed.
            bool isNewLibrary = false;

            StartProgress(string.Format("Importing {0} ...", Document.SrcFileName));
            ILogSection logSection = Document.AddLogSection(string.Format("Import Document - {0}", GetDestFileName()));

            string destFilePath = GetDestFileName();
            try
            {
                IServerDocument serverDocument;
                // An existing library file is reopened and added to, so a rerun keeps the
                // components already in it; otherwise a new file is created, saved to disk and
                // registered with the project when one exists.
                if (File.Exists(destFilePath))
                {
                    serverDocument = GlobalVars.Client.OpenDocument(DocKind, destFilePath);
                }
                else
                {
                    serverDocument = CreateDocument();
                    SaveDocument(serverDocument);
                    if (Project.WSMProject != null)
                    {
                        Project.WSMProject.DM_AddSourceDocument(serverDocument.GetFileName());
                    }
                    isNewLibrary = true;
                }
                // The library is looked up by path, so the document must already exist on disk,
                // which is why the new document is saved first.
                PcbLibrary = GlobalVars.PCBServer.GetPCBLibraryByPath(destFilePath);
                serverDocument.Focus();
                // PreProcess here is paired with PostProcess after all primitives are added;
                // everything created in between happens inside that bracket.
                GlobalVars.PCBServer.PreProcess();
                SetBoardDisplayUnits();
                IPCB_LibComponent component = PcbLibrary.GetState_CurrentComponent();
                // A freshly created library starts with a current component; it is removed only
                // for new files so that only imported footprints remain, while a reopened library
                // keeps its current component.
                if (component != null && isNewLibrary)
                {
                    PcbLibrary.RemoveComponent(ref component);
                }
                SetupLayers();
                // The board of the library is the top container, so top-level footprints reach
                // ImportFootprint and their children are then placed into their own library
                // component.
                ImportPrimitives(MelnotroBoard, Document.Container.Primitives, logSection);
                PcbLibrary.RefreshView();
                GlobalVars.Client.ShowDocument(serverDocument);
                serverDocument.Focus();
                GlobalVars.PCBServer.PostProcess();
                SaveDocument(serverDocument);
                GlobalVars.Client.CloseDocument(serverDocument);
                
                StopProgress(string.Format("Imported {0}", Document.SrcFileName));
            }
            catch (ImporterException imporerException)
            {
                logSection.AddError(string.Format("Document importing critical error\n File : {0}\n {1}", Document.SrcFileName, imporerException.Message));
            }
        }

        protected override bool ImportPrimitive(IPCB_Primitive pcbContainer, CRLib.PCB.PCBPrimitive primitive, ILogSection logSection)
        {
            // Dispatches on the runtime type, and the first matching branch wins, so a type that
            // passes more than one test is handled by the earlier branch.
            bool isImported = false;
            if (primitive is PCBFootprint)
            {
                isImported = ImportFootprint(pcbContainer, (PCBFootprint)primitive, logSection);
            }
            else if (primitive is PCBFootprintPin)
            {
                isImported = ImportPin(pcbContainer, (PCBFootprintPin)primitive, logSection);
            }
            else if (primitive is PCBLine)
            {
                isImported = ImportLine(pcbContainer, (PCBLine)primitive);
            }
            else if (primitive is PCBFootprintFpad)
            {
                isImported = ImportPad(pcbContainer, (PCBFootprintFpad)primitive, logSection);
            }
            else if (primitive is PCBArea)
            {
                isImported = ImportArea(pcbContainer, (PCBArea)primitive);
            }
            else if (primitive is PCBText)
            {
                isImported = ImportText(pcbContainer, (PCBText)primitive);
            }
            else if (primitive is PCBSurface)
            {
                isImported = ImportSurface(pcbContainer, (PCBSurface)primitive);
            }
            else if (primitive is PCBDimension)
            {
                isImported = ImportDimension(pcbContainer, (PCBDimension)primitive);
            }
            else if (primitive is PCBHole)
            {
                isImported = ImportHole(pcbContainer, (PCBHole)primitive);
            }
            else if (primitive is PCBFootprintFpadstack)
            {
                isImported = ImportPadstack(pcbContainer, (PCBFootprintFpadstack)primitive, logSection);
            }
            else
            {
                // Unknown types are logged as errors and fall through with isImported false, so
                // they also get the "was not imported" event.
                logSection.AddError("Cannot import primitive: {0}.", primitive);
            }

            if (isImported)
            {
                logSection.AddEvent("{0} was successfully imported.", primitive);
            }
            else
            {
                logSection.AddEvent("{0} was not imported.", primitive);
            }

            return isImported;
        }

        protected void Create3DBody(IPCB_LibComponent pcbComponent, PCBFootprint footprint, ILogSection logSection)
        {
            // Starts at int.MinValue so any area sets the maximum; if no component-area layer
            // carries a height, the Math.Max at the end clamps the component height to 0.
            int maxOverallHeight = int.MinValue;
            foreach (PCBPrimitive primitive in footprint.Primitives)
            {
                if (primitive is PCBArea)
                {
                    PCBFootprintLayer cLayer = primitive.Layer as PCBFootprintLayer;
                    if (cLayer != null && cLayer.LayerType == FootprintLayerType.COMPAREA)
                    {
                        PCBArea area = (PCBArea)primitive;
                        // Areas with both heights zero carry no 3D data and are skipped; for
                        // example, lower 0 and upper 0 is skipped, while lower 0 and upper 1.2
                        // produces a body with standoff 0.
                        if (area.LowerHeight == 0 && area.UpperHeight == 0)
                            continue;
                        int standoffHeight = MelnotroCoord(area.LowerHeight.Value);
                        int overallHeight = MelnotroCoord(area.UpperHeight.Value);
                        // The tallest body's overall height becomes the component height; with
                        // areas of converted heights 500 and 800, the component height ends at
                        // 800.
                        if (overallHeight > maxOverallHeight)
                        {
                            maxOverallHeight = overallHeight;
                        }
                        IPCB_ComponentBody ComponentBody = (IPCB_ComponentBody)GlobalVars.PCBServer.PCBObjectFactory(TObjectId.eComponentBodyObject, TDimensionKind.eNoDimension, TObjectCreationMode.eCreate_Default);

                        IPCB_RegionShape region = ComponentBody as IPCB_RegionShape;
                        if (region == null)
                        {
                            continue;
                        }

                        ComponentBody.SetStandoffHeight(standoffHeight);
                        ComponentBody.SetOverallHeight(overallHeight);
                        V7_Layer layer;
                        if (MelnotroLayerByZukenLayer(area.Layer, out layer))
                        {
                            IPCB_ComponentBodyHelper.SetBodyProjection(ComponentBody, TBoardSide.eBoardSide_Top);
                            ComponentBody.SetState_V7Layer(layer);
                        }
                        else
                        {
                            // A missing layer mapping stops the whole method, so any remaining
                            // areas get no bodies and SetState_Height at the end is not reached
                            // for this footprint.
                            LogSectionHelper.AddWarning(logSection, "Cannot create 3D body for {0} because layer is undefined.", footprint);
                            return;
                        }

                        // Only surface geometry gives a body outline and gets added to the
                        // component; a body created for any other geometry is not added.
                        if (area.Geometry is Surface)
                        {
                            Surface geometry = (Surface)area.Geometry;

                            List<PolySegment> segments = new List<PolySegment>();
                            GetPolySegments(geometry.Shape.Vertices, segments);

                            if (segments.Count > 0)
                            {
                                region.SetState_ShapeSegmentCount(segments.Count);
                                for (int i = 0; i < segments.Count; i++)
                                {
                                    region.SetState_ShapeSegment(i, segments.ElementAt(i));
                                }
                                // After the segments are copied, the first segment is written
                                // again at index Count before the contour is rebuilt from the
                                // shape.
                                region.SetState_ShapeSegment(segments.Count, segments.ElementAt(0));
                                region.UpdateContourFromShape(true);
                            }

                            ((IPCB_Group)pcbComponent).AddPCBObject(ComponentBody);
                        }
                    }
                }
            }
            pcbComponent.SetState_Height(Math.Max(0, maxOverallHeight));
        }

        private bool ImportFootprint(IPCB_Primitive pcbContainer, PCBFootprint footprint, ILogSection logSection)
        {
            // Each footprint becomes a new library component whose name is made unique within the
            // library, so a duplicate footprint name gets another name instead of replacing an
            // existing component.
            IPCB_LibComponent pcbComponent = PcbLibrary.CreateNewComponent();
            string name = PcbLibrary.GetUniqueCompName(footprint.Name);
            pcbComponent.SetState_Pattern(name);
            ILogSection footprintLogSection = LogSectionHelper.AddSubSection(logSection, "{0} importing.", footprint);
            try
            {
                // Child primitives are imported first with the component as their container, then
                // 3D bodies are built from the footprint's component-area layers.
                bool isImported = ImportPrimitives(pcbComponent, footprint.Primitives, footprintLogSection);
                Create3DBody(pcbComponent, footprint, footprintLogSection);
                return isImported;
            }
            catch
            {
                LogSectionHelper.AddError(logSection, "Cannot create footprint for {0}.", footprint.Name);
                return false;
            }
        }

        protected override bool IsPadstackIsVia(PCBPadstack padstack)
        {
            // The direct cast throws InvalidCastException for any padstack that is not a footprint
            // padstack.
            PCBFootprintFpadstack footprintPadstack = (PCBFootprintFpadstack)padstack;
            // Returns true only when the footprint padstack is present and its buildup-via flag is
            // set and true; an unset flag counts as not a via.
            if (footprintPadstack.FootprintPadstack != null)
            {
                if (footprintPadstack.FootprintPadstack.IsBuildupVia != null)
                {
                    if (padstack.FootprintPadstack.IsBuildupVia.Value)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        protected override IPCB_Board MelnotroBoard
        {
            get 
            {
                return PcbLibrary.GetState_Board();
            }
        }

        protected override void AddPrimitiveToContainer(IPCB_Primitive melnotroContainer, IPCB_Primitive melnotroPrimitive, PCBPrimitive zukenPrimitive, PCBNet primitiveNet = null)
        {
            // A library component reports no object ID and the component-body viewable ID; only
            // such a container accepts children here, so anything else, including the library
            // board itself, raises ZukenException.
            if (melnotroContainer.GetState_ObjectID() == TObjectId.eNoObject
                                         && melnotroContainer.GetState_ViewableObjectID() == TViewableObjectID.eViewableObject_ComponentBody)
            {
                ((IPCB_Group)melnotroContainer).AddPCBObject(melnotroPrimitive);
            }
            else
            {
                throw new ZukenException("Unknown container type: " + melnotroContainer.GetState_ObjectIDString());
            }
        }
    }
}
