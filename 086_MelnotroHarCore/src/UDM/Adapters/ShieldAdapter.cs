/*
 * Exposes a wiring-diagram shield to the workspace data model, both as a shield object and as an
 * annotation target. Descriptor, designator and location calls read straight from the wrapped
 * HarnessShield. Annotation state (the locked flag, new and old designators, new and old part ids)
 * lives in one PartAnnotationOptions created on first use. A shield counts as a single part, so
 * the part-count and part-id calls return fixed values.
 */
using System;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.UDM.ExtraObjects;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;
using Rt_UnifiedDataModel;
using Melnotro.Sch.Base.UDM;
using Melnotro.Har.WiringDiagram.Utils;
using Melnotro.Sch.Layer2Base.UDM;


namespace Melnotro.Har.Core.UDM.Adapters
{
    public class ShieldAdapter : DMObjectAdapter, global::RT_Workspace.IShield, global::RT_Workspace.IDDMAnnotationObject, IReferenceObjectInfo
    {
        private global::RT_Workspace.IDocument OwnerDocument { get; }
        private HarnessShield Shield { get; }
        private PartAnnotationOptions partAnnotationOptions;

        /// <summary>
        /// Built on first read by ??=, so every annotation getter and setter on this adapter shares
        /// one instance. It starts unlocked and without a designator record.
        /// </summary>
        public PartAnnotationOptions PartAnnotationOptions => partAnnotationOptions ??= CreatePartAnnotationOptions();

        /// <summary>
        /// The base receives the shield's own id as its layer2 id.
        /// </summary>
        public ShieldAdapter(Guid id, HarnessShield shield, global::RT_Workspace.IDocument ownerDocument) : base(id, shield.Id)
        {
            OwnerDocument = ownerDocument;
            Shield = shield;
        }

        public override string DM_ShortDescriptorString() => Shield.Designator;

        public override string DM_LongDescriptorString() => ObjectsDescriptorsUtils.GetShieldDescriptor(Shield.Designator);

        public override global::RT_Workspace.TWorkspaceObjectId DM_ObjectKind() => global::RT_Workspace.TWorkspaceObjectId.eIdShield;

        public int DM_DesignatorLocationX() => Shield.DesignatorLocation.X;
        public int DM_DesignatorLocationY() => Shield.DesignatorLocation.Y;

        public override global::RT_Workspace.IDocument DM_OwnerDocument() => OwnerDocument;

        public override global::RT_SchDataModel.ISchDataObject GetSourceObject() => Shield.DataObject;
        
        public string GetSchHandle() => DM_SchHandle();
        
        public string GetLogicalDesignator() => Shield.Designator;

        public bool IsDesignatorLocked() => PartAnnotationOptions.DesignatorLocked;

        public void SetDesignatorLocked(bool locked) => PartAnnotationOptions.DesignatorLocked = locked;

        public string GetNewDesignator() => PartAnnotationOptions.NewDesignator;

        public void SetNewDesignator(string designator) => PartAnnotationOptions.NewDesignator = designator;

        public string GetOldDesignator() => PartAnnotationOptions.OldDesignator;

        public void SetOldDesignator(string designator) => PartAnnotationOptions.OldDesignator = designator;

        /// <summary>
        /// A shield is one part: both the maximum part count and the part id are 1, and the id is
        /// reported as locked.
        /// </summary>
        public int GetMaxPartCount() => 1;

        public int GetPartId() => 1;

        public bool IsPartIdLocked() => true;

        public void SetPartIdLocked(bool argLocked)
        {
            // ignore - part id is always locked
        }

        /// <summary>
        /// Unset ids fall back to 1 for the new value and 0 for the old one. For example, before
        /// any annotation has been set, GetNewPartId returns 1 and GetOldPartId returns 0.
        /// </summary>
        public int GetNewPartId() => PartAnnotationOptions.NewPartId ?? 1;

        public void SetNewPartId(int partId) => PartAnnotationOptions.NewPartId = partId;

        public int GetOldPartId() => PartAnnotationOptions.OldPartId ?? 0;

        public void SetOldPartId(int partId) => PartAnnotationOptions.OldPartId = partId;
        
        private PartAnnotationOptions CreatePartAnnotationOptions()
        {
            return new PartAnnotationOptions
            {
                HasDesignatorRecord = false,
                DesignatorLocked = false
            };
        }

        /// <summary>
        /// Uses the shield's unique id directly, whereas GetSchHandle goes through the base
        /// DM_SchHandle.
        /// </summary>
        public string SchHandle => Shield.GetUniqueId();
        public string DisplayText => Shield.Designator;
        public string CrossProbe => Shield.Designator;

        protected override int Compare(DMObjectAdapter obj)
        {
            // Any non-shield object compares as 1 regardless of its type; shields are ordered by
            // location.
            if (!(obj is ShieldAdapter shieldAdapter))
                return 1;

            return Shield.Location.CompareTo(shieldAdapter.Shield.Location);
        }

        protected override string GetDesignator() => GetLogicalDesignator();
        protected override Point GetLocation() => Shield.Location;
    }
}
