/*
 * Presents a harness layout label as a workspace object backed by a component bridge. The long
 * descriptor, designator, its location and the handle come from the bridge. Annotation state
 * (designator lock, new and old designators, new and old part ids) is kept in a
 * PartAnnotationOptions owned by this adapter and created on first access. A label counts as
 * exactly one part, so the part-id getters give fixed values and the lock setter does nothing.
 * AsPart exposes the bridge as a pinless flattened component.
 */
using System;
using System.Collections.Generic;

using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.UDM.ExtraObjects.Interfaces;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.UDM.ExtraObjects;
using Melnotro.Sch.DataModel.Utils;


namespace Melnotro.Har.Core.UDM.Adapters
{
    public class LayoutLabelAdapter : DMObjectAdapter, RT_Workspace.ILayoutLabel
    {
        private HarnessLayoutLabel LayoutLabel { get; }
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
        /// The base identity is the bridge's id, not an id taken from the label object.
        /// </summary>
        public LayoutLabelAdapter(Guid id, HarnessLayoutLabel layoutLabel, IHarnessComponentBridge componentBridge, 
            RT_Workspace.IDocument ownerDocument)
            : base(id, componentBridge.Id)
        {
            LayoutLabel = layoutLabel;
            OwnerDocument = ownerDocument;
            ComponentBridge = componentBridge;
        }

        public RT_Workspace.IPart AsPart()
        {
            // Built once with a fresh GUID and no pins; later calls return the same instance.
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
            // Only the long descriptor is overridden here, and it is the bare designator with no
            // descriptor wrapping.
            return ComponentBridge.GetDesignator();
        }

        public override RT_Workspace.IDocument DM_OwnerDocument()
        {
            return OwnerDocument;
        }

        public override RT_Workspace.TWorkspaceObjectId DM_ObjectKind()
        {
            return RT_Workspace.TWorkspaceObjectId.eIdLayoutLabel;
        }

        /// <summary>
        /// Gets label designator text X location value.
        /// </summary>
        public int DM_DesignatorLocationX()
        {
            return ComponentBridge.GetDesignatorLocationX();
        }

        /// <summary>
        /// Gets label designator text Y location value.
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
            // Uses the base DM_SchHandle, while the SchHandle property below reads the bridge's
            // unique id name.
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
            return 1; // only 1 label per design item
        }

        public int GetPartId()
        {
            return 1; // allways 1 because GetMaxPartCount returns 1
        }

        public bool IsPartIdLocked()
        {
            return true; // always true because there is only 1 label per design item
        }

        public void SetPartIdLocked(bool locked)
        {
            // nothing to do - because there is always 1 label per design item
        }

        public int GetNewPartId()
        {
            // Defaults to 1 when unset, in line with GetPartId.
            return PartAnnotationOptions.NewPartId ?? /* default value */ 1;
        }

        public void SetNewPartId(int partId)
        {
            PartAnnotationOptions.NewPartId = partId;
        }

        public int GetOldPartId()
        {
            // Defaults to 0 when no old part id has been recorded.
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
            // designators and part ids stay unset until set.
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
        /// Returns 0 for any object, including other kinds, so this comparison never puts one label
        /// ahead of another.
        /// </summary>
        protected override int Compare(DMObjectAdapter obj)
        {
            return 0;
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
