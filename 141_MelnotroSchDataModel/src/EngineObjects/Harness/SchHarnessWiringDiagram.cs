/*
 * Harness document subclass for wiring diagrams. It uses its own selection filter and reports
 * Layer1 engine import as always off. It can optionally collect every container registered in the
 * document between EnableCollectRegisteredObjects and DisableCollectRegisteredObjects. It reads
 * its popup menu id from the schematic preferences, and stamps file version info on exports that
 * are not templates.
 */
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Base.Services;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.SelectionFilter;
using Melnotro.Sch.Interfaces.Core;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public class SchHarnessWiringDiagram : SchHarnessDocument, ISch_HarnessWiringDiagram
    {
        /// <summary>
        /// Null unless collection is enabled. While it is non-null, every registered container is
        /// appended here.
        /// </summary>
        private List<IBasicContainer> registeredObjects;
        /// <summary>
        /// Settable, because SetDataObject replaces the data object after construction.
        /// </summary>
        private new Objects.Harness.SchDataHarnessWiringDiagram DataObject { get; set; }

        protected SchHarnessWiringDiagram(Objects.Harness.SchDataHarnessWiringDiagram dataObject)
            : base(dataObject)
        {
            DataObject = dataObject ?? base.DataObject as Objects.Harness.SchDataHarnessWiringDiagram;
        }

        public static SchHarnessWiringDiagram Create(Objects.Harness.SchDataHarnessWiringDiagram dataObject)
        {
            var result = new SchHarnessWiringDiagram(dataObject);
            result.Init();
            return result;
        }

        public void SetDataObject(Objects.Harness.SchDataHarnessWiringDiagram dataObject)
        {
            // Updates the base and this typed copy together, so both refer to the same data
            // object.
            base.SetDataObject(dataObject);
            DataObject = dataObject;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as Objects.Harness.SchDataHarnessWiringDiagram);
        }
        
        protected override Rt_Schematic.ISch_SelectionFilter CreateSelectionFilter()
        {
            return new SchHarnessWiringDiagramSelectionFilter();
        }

        public override void SetState_Layer1EngineImportActive(bool value)
        {
        }

        public override bool GetState_Layer1EngineImportActive()
        {
            return false;
        }

        public override void I_RegisterInDocument(IBasicContainer container)
        {
            base.I_RegisterInDocument(container);
            
            // Registration always goes to the base class first; collecting happens only while the
            // list exists.
            registeredObjects?.Add(container);
        }

        public void EnableCollectRegisteredObjects()
        {
            // Starts a fresh list and discards any list collected since an earlier enable call.
            registeredObjects = new ();
        }
        
        public List<IBasicContainer> DisableCollectRegisteredObjects()
        {
            // Hands the list to the caller and stops collecting. Without a prior enable call, this
            // returns null.
            var result = registeredObjects;
            registeredObjects = null;
            return result;
        }
        
        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHarnessWiringDiagram;
        }

        public override string GetPopupMenuID()
        {
            ISch_ServerInterface server = IoCProvider.ResolveOptional<ISch_ServerInterface>();
            // The server may be absent, in which case a null preferences value is wrapped and the
            // menu id falls back to an empty string.
            using var schPreferences = new ComWrapperExt<ISch_Preferences>(server?.GetState_SchPreferences(), server, false);
            return schPreferences.Value != null ? schPreferences.Value.Get_HarnessWiringMenuID() : string.Empty;
        }

        public override void HandleBeforeExportEvent(ISchDataImportExportEvent schDataEvent)
        {
            // Template exports are left without version info.
            if (schDataEvent.GetAsTemplate())
            {
                return;
            }

            // Version info is set only when the version service is registered.
            if (IoCProvider.ResolveOptional<IImplementedFileVersionInfo>() is { } implementedFileVersionInfo)
            {
                DataObject.SetFileVersionInfo(implementedFileVersionInfo.ImplementedFileVersionInfo(FileVersionDocumentType.eDocument_Harness));
            }
        }
    }
}
