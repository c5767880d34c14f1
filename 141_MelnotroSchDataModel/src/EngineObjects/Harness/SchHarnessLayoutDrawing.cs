/*
 * Wraps a harness layout drawing document: it keeps a typed handle to its data object, answers
 * bundle content queries and supplies the drawing's popup menu ID. Bundle content comes from an
 * extended data provider that is resolved on the first request and then reused. Before a
 * non-template export, the code records file version compatibility data. That data keeps only
 * entries for this document type or any type. The covering length entry is kept only when a
 * first-level covering has a nonzero physical start or end distance.
 */
using rt_basic;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.SelectionFilter;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Core.CompatibilityData;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.EdpUtils;
using Melnotro.Sch.Base.Utils;
using Basic;
using Melnotro.Sch.Interfaces.Compilation;
using RT_Component.Engine.Interfaces;
using RT_ComponentSearch;
using RT_Library;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public class SchHarnessLayoutDrawing : SchHarnessDocument, ISchHarnessLayoutDrawing, ISch_HarnessLayoutDrawing
    {
        /// <summary>
        /// Null until the first GetBundleContent call with a non-null bundle, then cached for the
        /// object's lifetime.
        /// </summary>
        private IHarnessExtendedDataProvider? harnessExtendedDataProvider;

        /// <summary>
        /// Typed copy of the base data object. SetDataObject must update both this and the base so
        /// that they stay in sync.
        /// </summary>
        SchDataHarnessLayoutDrawing DataObject { get; set; }

        protected SchHarnessLayoutDrawing(SchDataHarnessLayoutDrawing dataObject) : base(dataObject)
        {
            // When a null data object is passed, this falls back to the base's DataObject cast
            // with `as`, so it can still end up null.
            DataObject = dataObject ?? base.DataObject as SchDataHarnessLayoutDrawing;
        }

        /// <summary>
        /// Init runs only after construction has finished, so callers should create instances
        /// through this method rather than the protected constructor.
        /// </summary>
        public static SchHarnessLayoutDrawing Create(SchDataHarnessLayoutDrawing dataObject)
        {
            SchHarnessLayoutDrawing ret = new(dataObject);
            ret.Init();
            return ret;
        }

        public void SetDataObject(SchDataHarnessLayoutDrawing dataObject)
        {
            base.SetDataObject(dataObject);
            DataObject = dataObject;
        }

        /// <summary>
        /// Routing through Create means cloned instances are also initialised. A data object of
        /// another type becomes null through `as`.
        /// </summary>
        protected override SchBasicContainer CreateInstance(object dataObject) => Create(dataObject as SchDataHarnessLayoutDrawing);

        protected override ISch_SelectionFilter CreateSelectionFilter()
        {
            return new SchHarnessLayoutDrawingSelectionFilter();
        }

        /// <summary>
        /// Import-active state is not stored for this document: the setter ignores its value and
        /// the getter always reports false.
        /// </summary>
        public override void SetState_Layer1EngineImportActive(bool value) { }

        public override bool GetState_Layer1EngineImportActive()
        {
            return false;
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHarnessLayoutDrawing;
        }
        
        public IHarnessBundleContent GetBundleContent(ISchHarnessBundle bundle)
        {
            // A null bundle returns null before any provider lookup happens.
            if (bundle == null)
            {
                return null;
            }
            
            if (harnessExtendedDataProvider == null)
            {
                // Resolve is not the optional variant, so the provider must be registered by the
                // time of the first real request.
                harnessExtendedDataProvider = IoCProvider.Resolve<IHarnessExtendedDataProvider>();
            }
            
            return harnessExtendedDataProvider.GetBundleContent(bundle);
        }

        public Rt_Schematic.ISch_HarnessBundleContent GetBundleContent(Rt_Schematic.ISch_HarnessBundle bundle)
        {
            // Bridges the Rt_Schematic interfaces. If the bundle does not implement
            // ISchHarnessBundle, or the content lacks the target interface, the result is null.
            return GetBundleContent(bundle as ISchHarnessBundle) as Rt_Schematic.ISch_HarnessBundleContent;
        }

        public override void HandleBeforeExportEvent(ISchDataImportExportEvent schDataEvent)
        {
            // Template exports carry no file version info.
            if (schDataEvent.GetAsTemplate())
            {
                return;
            }
            
            // Optional resolution; when no version info service is registered, the export goes
            // ahead without writing compatibility data.
            IImplementedFileVersionInfo implementedFileVersionInfo = IoCProvider.ResolveOptional<IImplementedFileVersionInfo>();
            
            if (implementedFileVersionInfo != null)
            {
                AddFileVersionInfo(implementedFileVersionInfo);
            }
        }

        private void AddFileVersionInfo(IImplementedFileVersionInfo implementedFileVersionInfo)
        {
            // The scan runs before the filter is built, so the lambda below captures a fixed
            // result instead of iterating once per entry.
            CheckHarnessObjects(out bool coveringLengthUsed);
            // Keeps compatibility entries meant for harness layout drawings or for any document
            // type. The covering length entry is dropped unless some covering uses a physical
            // length, so that entry is recorded only when the feature is actually present.
            DataObject.SetFileVersionInfo(implementedFileVersionInfo.ImplementedFileVersionInfo(compatibilityData =>
            {
                if (compatibilityData.DocumentType != FileVersionDocumentType.HarnessLayoutDrawing &&
                    compatibilityData.DocumentType != FileVersionDocumentType.FileVersionDocumentType_Any)
                {
                    return false;
                }
                
                if (compatibilityData is IHarnessCompatibilityData harnessCompatibilityData &&
                    harnessCompatibilityData.HarnessProperty == HarnessProperty.CoveringLengthMetricDefinition && !coveringLengthUsed)
                {
                    return false;
                }
                
                return true;
            }));
        }

        private void CheckHarnessObjects(out bool coveringLengthUsed)
        {
            // Only first-level children are visited, and only those with the covering object ID,
            // so nested coverings are not counted.
            SchIterator iterator = new(DataObject, TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(new TObjectSet(TObjectId.eHarnessCovering));
            
            coveringLengthUsed = false;
            
            foreach (SchBasicContainer item in iterator)
            {
                if (item is ISchHarnessLayoutCovering harnessLayoutCovering)
                {
                    // A nonzero start or end distance is enough. The loop stops at the first match
                    // because one use decides the flag.
                    if (harnessLayoutCovering.GetState_PhysicalStartPointDistance() != 0 ||
                        harnessLayoutCovering.GetState_PhysicalEndPointDistance() != 0)
                    {
                        coveringLengthUsed = true;
                        break;
                    }
                }
            }
        }
        
        public override string GetPopupMenuID()
        {
            // Either the server or its preferences may be absent. In that case the wrapper holds
            // null and the method returns an empty string. The using declaration disposes the
            // wrapper on return.
            var server = IoCProvider.ResolveOptional<ISch_ServerInterface>();
            using ComWrapperExt<ISch_Preferences> sch_preferences = new(server?.GetState_SchPreferences(), server);
            if (sch_preferences.Value != null)
            {
                return sch_preferences.Value.Get_HarnessLayoutMenuID();
            }
            return string.Empty;
        }
    }
}
