/*
 * Imports a KiCad footprint library document into a new PCB library. Run creates and saves the
 * destination document, registers it with the project, looks the library up by the destination
 * file name, sets layers and units, clears the current component, imports the container's
 * primitives, then saves again and closes. ImportPrimitive routes each primitive to a typed
 * importer; a footprint becomes a new library component whose own primitives are imported with
 * that component as their container. An ImporterException during Run is logged as a critical error
 * rather than rethrown.
 */
using System;
using SDKImporter.Common;
using SDKImporter.LogReport;
using static KiCadStringUtil.StringUtils;
using KiCadLib.PCB;
using PCB;
using Pt = KiCadLib.PCB.Pt;
using EDIF;
using TObjectId = RT_PCB.TObjectId;

namespace SDKImporter.KiCad.PCB
{
    class PCBLibraryImporter : PCBDocumentImporter
    {
        protected override string FileFormat
        {
            get { return "PCB Binary Files"; }
        }

        private IPCB_Library PcbLibrary { get; set; }

        /// <summary>
        /// Reads PcbLibrary, so it is usable only after Run has assigned the library.
        /// </summary>
        protected override IPCB_Board MelnotroBoard
        {
            get
            {
                return IPCB_LibraryHelper.GetState_Board(PcbLibrary);
            }
        }

        protected override string DocKind
        {
            get
            {
                return "PCBLIB";
            }
        }

        public PCBLibraryImporter(Project project, KiCadLib.PCB.PCBLibraryDocument libraryDocument, ImporterOptions options)
            : base(project, libraryDocument, options)
        {
        }

        public override void Run(IHandler_Status importStatus)
        {
            base.Run(importStatus);

            StartProgress(String.Format("Importing {0} ...", Document.SrcFileName));

            var logSection = Document.AddLogSection(String.Format("Import Document - {0}", GetDestFileName()));
            DXP.GlobalVars.AnalyticsMonitor.TrackFeatureStart("Importers", "KiCAD.PCB.ImportDuration");

            try
            {
                // The document is saved before the library is fetched by GetDestFileName, and
                // fetched before anything touches PcbLibrary or MelnotroBoard.
                var curDoc = CreateDocument();
                SaveDocument(curDoc);
                curDoc.GetFileName();
                if (this.Project.WSMProject != null)
                {
                    this.Project.WSMProject.DM_AddSourceDocument(curDoc.GetFileName());
                }
                PcbLibrary = IPCB_ServerInterfaceHelper.GetPCBLibraryByPath(GlobalVars.PCBServer, GetDestFileName());

                curDoc.Focus();
                // PreProcess here and PostProcess after the imports bracket every change made to
                // the library.
                GlobalVars.PCBServer.PreProcess();

                SetupLayers();

                // Layer colors are set only in viewer mode; layers and display units are set in
                // both modes.
                if (Options.InViewerMode)
                {
                    SetupLayerColors();
                }

                SetBoardDisplayUnits();

                // Whichever component is current after creation is removed, so the library holds
                // only the footprints imported below.
                IPCB_LibComponent pCurrentComponent = IPCB_LibraryHelper.GetState_CurrentComponent(PcbLibrary);
                if (pCurrentComponent != null)
                {
                    IPCB_LibraryHelper.RemoveComponent(PcbLibrary, ref pCurrentComponent);
                }

                ImportPrimitives(MelnotroBoard, Document.Container.Primitives, logSection);

                PcbLibrary.RefreshView();

                GlobalVars.Client.ShowDocument(curDoc);

                curDoc.Focus();
                GlobalVars.PCBServer.PostProcess();

                // The second save stores the imported content before the document is closed.
                SaveDocument(curDoc);

                GlobalVars.Client.CloseDocument(curDoc);

                StopProgress(String.Format("Imported {0}", Document.SrcFileName));
            }
            catch (ImporterException e)
            {
                // The failure is logged with the source file name and recorded in analytics, and
                // Run then returns normally.
                LogSectionHelper.AddError(logSection, string.Format("Document importing critical error\n File : {0}\n {1}", Document.SrcFileName, e.Message));
                DXP.GlobalVars.AnalyticsMonitor.TrackFeatureCancel("Importers", "KiCAD.PCB.ImportDuration");
                DXP.GlobalVars.AnalyticsMonitor.TrackFeatureBoolean("Importers", "KiCAD.PCB.Success", false);

            }
        }

        protected override void AddPrimitiveToContainer(IPCB_Primitive melnotroContainer, IPCB_Primitive melnotroPrimitive, PCBPrimitive kicadPrimitive)
        {
            // Accepts only a container with no object id and the viewable id checked here, adding
            // the primitive to it as a group member; any other container throws KiCadException.
            if (IPCB_PrimitiveHelper.GetState_ObjectID(melnotroContainer) == TObjectId.eNoObject
                && IPCB_PrimitiveHelper.GetState_ViewableObjectID(melnotroContainer) == (TViewableObjectID)85)
            {
                ((IPCB_Group)melnotroContainer).AddPCBObject(melnotroPrimitive);
                return;
            }
            throw new KiCadException($"Unknown container type: " + melnotroContainer.GetState_ObjectIDString());
        }

        protected override bool ImportPrimitive(IPCB_Primitive pcbContainer, PCBPrimitive primitive, ILogSection logSection)
        {
            bool res = false;
            // Type checks run in order and the first match handles the primitive; unsupported
            // types log an error and give false, and every call logs whether the primitive was
            // imported.
            if (primitive is PCBComponent) res = ImportComponent(pcbContainer, primitive as PCBComponent, logSection);
            else if (primitive is PCBLine) res = ImportLine(pcbContainer, primitive as PCBLine);
            else if (primitive is PCBText) res = ImportText(pcbContainer, primitive as PCBText);
            else if (primitive is PCBSymbolPad) res = ImportPad(pcbContainer, primitive as PCBSymbolPad, logSection);
            else if (primitive is PCBGrPolygone) res = ImportGraphicsPolygone(pcbContainer, primitive as PCBGrPolygone);
            else if (primitive is PCBRect) res = ImportRect(pcbContainer, primitive as PCBRect);
            else if (primitive is PCBCircle) res = ImportCircle(pcbContainer, primitive as PCBCircle);
            else LogSectionHelper.AddError(logSection, $"Import is not implemented for: " + primitive.GetType());

            if (res) LogSectionHelper.AddEvent(logSection, "{0} was successfully imported.", primitive);
            else LogSectionHelper.AddEvent(logSection, "{0} was not imported.", primitive);

            return res;
        }


        private bool ImportComponent(IPCB_Primitive pcbContainer, PCBComponent footprint, ILogSection logSection)
        {
            IPCB_LibComponent component = IPCB_LibraryHelper.CreateNewComponent(PcbLibrary);
            // Only the name part of the footprint reference is kept; GetUniqueCompName then alters
            // it if the library already uses that name.
            SplitComponentName(footprint.Footprint, out _, out var name);

            name = PcbLibrary.GetUniqueCompName(name);

            component.SetState_Pattern(name);

            var componentLogSection = LogSectionHelper.AddSubSection(logSection, "{0} importing.", footprint);

            return ImportPrimitives(component, footprint.Primitives, componentLogSection);
        }
    }
}
