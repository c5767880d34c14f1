/*
 * Presents a harness layout covering as a workspace object backed by a component bridge. The
 * descriptors, designator, its location and the handle come from the bridge. Annotation state
 * (designator lock, new and old designators, new and old part ids) lives in a
 * PartAnnotationOptions held only by this adapter and created on first access. A covering is
 * always treated as a single part: the part-id getters give fixed values and the lock setter does
 * nothing. AsPart exposes the same bridge as a pinless flattened component for part lists.
 */
using System;
using System.Collections.Generic;

using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.UDM.ExtraObjects.Interfaces;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.UDM.ExtraObjects;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Utils;


namespace Melnotro.Har.Core.UDM.Adapters
{
    public class LayoutCoveringAdapter : DMObjectAdapter, RT_Workspace.ILayoutCovering
    {
        private RT_Workspace.IDocument OwnerDocument { get; }
        private IHarnessComponentBridge ComponentBridge { get; }

        /// <summary>
        /// Both fields are filled on first use and then reused for the life of the adapter.
        /// </summary>
        private PartAnnotationOptions partAnnotationOptions;
        private FlattenedComponentAdapter partAdapter;

        public PartAnnotationOptions PartAnnotationOptions
        {
            get { return partAnnotationOptions ?? (partAnnotationOptions = CreatePartAnnotationOptions()); }
        }

        /// <summary>
        /// The base identity comes from the bridge's id, so the covering shares its component's
        /// layer-2 id.
        /// </summary>
        public LayoutCoveringAdapter(Guid id, IHarnessComponentBridge componentBridge,
            RT_Workspace.IDocument ownerDocument)
            : base(id, componentBridge.Id)
        {
            OwnerDocument = ownerDocument;
            ComponentBridge = componentBridge;
        }

        public RT_Workspace.IPart AsPart()
        {
            // Created once with a fresh GUID and no pins; later calls return the same instance.
            return partAdapter ?? (partAdapter = new FlattenedComponentAdapter(Guid.NewGuid(), ComponentBridge,
                AdapterUtils.EmptyPinAdapters, OwnerDocument));
        }

        protected override IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters()
        {
            // Passes this adapter as the owner of the parameter adapters the bridge builds.
            return ComponentBridge.CollectParameterAdapters(this);
        }

        public override string DM_LongDescriptorString()
        {
            // The long form wraps the designator with the covering descriptor text; the short form
            // is the bare designator.
            return ObjectsDescriptorsUtils.GetCoveringDescriptor(ComponentBridge.GetDesignator());
        }

        public override string DM_ShortDescriptorString()
        {
            return ComponentBridge.GetDesignator();
        }

        public override RT_Workspace.IDocument DM_OwnerDocument()
        {
            return OwnerDocument;
        }

        public override RT_Workspace.TWorkspaceObjectId DM_ObjectKind()
        {
            return RT_Workspace.TWorkspaceObjectId.eObjectKind_SchHarnessLayoutCovering;
        }

        /// <summary>
        /// Gets covering designator text X location value.
        /// </summary>
        public int DM_DesignatorLocationX()
        {
            return ComponentBridge.GetDesignatorLocationX();
        }

        /// <summary>
        /// Gets covering designator text Y location value.
        /// </summary>
        public int DM_DesignatorLocationY()
        {
            return ComponentBridge.GetDesignatorLocationY();
        }

        public override RT_SchDataModel.ISchDataObject GetSourceObject()
        {
            return ComponentBridge.DataObject;
        }

        #region IReferenceObjectInfo & partial IDDMAnnotationObject implementation
        public string GetSchHandle()
        {
            // Goes through the base DM_SchHandle. The SchHandle property below instead reads the
            // bridge's unique id name.
            return DM_SchHandle();
        }

        public string GetLogicalDesignator()
        {
            return ComponentBridge.GetDesignator();
        }

        #region IDDMAnnotationObject
        public bool IsDesignatorLocked()
        {
            return PartAnnotationOptions.DesignatorLocked;
        }

        public void SetDesignatorLocked(bool locked)
        {
            PartAnnotationOptions.DesignatorLocked = locked;
        }

        public string GetNewDesignator()
        {
            return PartAnnotationOptions.NewDesignator;
        }

        public void SetNewDesignator(string designator)
        {
            PartAnnotationOptions.NewDesignator = designator;
        }

        public string GetOldDesignator()
        {
            return PartAnnotationOptions.OldDesignator;
        }

        public void SetOldDesignator(string designator)
        {
            PartAnnotationOptions.OldDesignator = designator;
        }

        public int GetMaxPartCount()
        {
            return 1; // only 1 covering per design item
        }

        public int GetPartId()
        {
            return 1; // allways 1 because GetMaxPartCount returns 1
        }

        public bool IsPartIdLocked()
        {
            return true; // always true because there is only 1 covering per design item
        }

        public void SetPartIdLocked(bool locked)
        {
            // nothing to do - because there is always 1 covering per design item
        }

        public int GetNewPartId()
        {
            // Falls back to 1 when no new part id has been set, which matches the fixed GetPartId.
            return PartAnnotationOptions.NewPartId ?? /* default value */ 1;
        }

        public void SetNewPartId(int partId)
        {
            PartAnnotationOptions.NewPartId = partId;
        }

        public int GetOldPartId()
        {
            // Falls back to 0 when no old part id has been recorded.
            return PartAnnotationOptions.OldPartId ?? /* default value */ 0;
        }

        public void SetOldPartId(int partId)
        {
            PartAnnotationOptions.OldPartId = partId;
        }
        #endregion

        private PartAnnotationOptions CreatePartAnnotationOptions()
        {
            // New options start with no designator record and an unlocked designator. The
            // designators and part ids stay unset until a setter runs.
            return new PartAnnotationOptions { HasDesignatorRecord = false, DesignatorLocked = false, };
        }

        public string SchHandle
        {
            get { return ComponentBridge.GetUniqueIdName(); }
        }

        public string DisplayText
        {
            get { return ComponentBridge.GetDesignator(); }
        }

        public string CrossProbe
        {
            get { return ComponentBridge.GetDesignator(); }
        }
        #endregion

        /// <summary>
        /// Orders coverings by new designator, then by new part id. Anything that is not a
        /// LayoutCoveringAdapter gets 1.
        /// </summary>
        protected override int Compare(DMObjectAdapter obj)
        {
            LayoutCoveringAdapter other = obj as LayoutCoveringAdapter;
            if (other == null)
            {
                return 1;
            }

            int result = AlphaNumericComparatorFast.CompareStr(GetNewDesignator(), other.GetNewDesignator());
            // For example, equal designators with default part ids 1 and 1 give 0, while set ids 3
            // and 1 give 2.
            return result != 0 ? result : GetNewPartId() - other.GetNewPartId();
        }

        protected override string GetDesignator()
        {
            return ComponentBridge.GetDesignator();
        }

        protected override Point GetLocation()
        {
            return Point.Empty;
        }
    }
}
