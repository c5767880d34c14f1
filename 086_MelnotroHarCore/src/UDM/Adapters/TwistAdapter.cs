/*
 * Wraps a harness twist as a data-model object, taking designator, designator location, location
 * and data object from the wrapped HarnessTwist. It handles designator and part annotation the
 * same way SpliceAdapter does. Designator lock, new and old designators, and new and old part ids
 * live in lazily created PartAnnotationOptions, while part count and part id are fixed at 1. The
 * owner document is stored at construction rather than derived from an owner object.
 */
using System;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.UDM.ExtraObjects;
using Melnotro.Sch.Layer2Base.Design;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public class TwistAdapter : DMObjectAdapter, ITwist
    {
        #region Additional fields

        private IDocument OwnerDocument { get; }

        /// <summary>
        /// The wrapped twist; descriptors, cross-probe strings and positions all read its
        /// Designator or location fields.
        /// </summary>
        private HarnessTwist Twist { get; }

        private PartAnnotationOptions partAnnotationOptions = null;

        public PartAnnotationOptions PartAnnotationOptions
        {
            get
            {
                // Built once on first access and reused, so values set through the annotation
                // setters are seen by later getters.
                return partAnnotationOptions ?? (partAnnotationOptions = CreatePartAnnotationOptions());
            }
        }

        #endregion

        public TwistAdapter(Guid id, HarnessTwist twist, IDocument ownerDocument)
            : base(id, twist.Id)
        {
            OwnerDocument = ownerDocument;
            Twist = twist;
        }

        #region Overrides

        public override string DM_ShortDescriptorString()
        {
            return Twist.Designator;
        }

        /// <summary>
        /// The long form is produced by ObjectsDescriptorsUtils from the designator, while the
        /// short form is the bare designator.
        /// </summary>
        public override string DM_LongDescriptorString()
        {
            return ObjectsDescriptorsUtils.GetTwistDescriptor(Twist.Designator);
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdTwist;
        }

        #endregion

        #region IDM_HarnessTwist

        public int DM_DesignatorLocationX()
        {
            return Twist.DesignatorLocation.X;
        }

        public int DM_DesignatorLocationY()
        {
            return Twist.DesignatorLocation.Y;
        }

        /// <summary>
        /// Returns the document given to the constructor.
        /// </summary>
        public override IDocument DM_OwnerDocument()
        {
            return OwnerDocument;
        }

        #endregion

        public override RT_SchDataModel.ISchDataObject GetSourceObject()
        {
            return Twist.DataObject;
        }
        #region IDM_DesignatorManager

        /// <summary>
        /// Forwards to the base DM_SchHandle.
        /// </summary>
        public string GetSchHandle()
        {
            return DM_SchHandle();
        }

        public string GetLogicalDesignator()
        {
            return Twist.Designator;
        }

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

        #endregion

        #region IPartAnnotationManager

        /// <summary>
        /// Part count and part id are constants; only the new and old part ids are actually stored.
        /// </summary>
        public int GetMaxPartCount()
        {
            // Twists can not have multiple parts.
            return 1;
        }

        public int GetPartId()
        {
            // Twists can not have multiple parts.
            return 1;
        }

        public bool IsPartIdLocked()
        {
            // Twists part id is always locked.
            return true;
        }

        public void SetPartIdLocked(bool locked)
        {
            // Do nothing. Twists part id is always locked.
        }

        public int GetNewPartId()
        {
            // Defaults to 1 when no new part id has been set.
            return PartAnnotationOptions.NewPartId ?? 1;
        }

        public void SetNewPartId(int partId)
        {
            PartAnnotationOptions.NewPartId = partId;
        }

        public int GetOldPartId()
        {
            // Defaults to 0 when no old part id has been set.
            return PartAnnotationOptions.OldPartId ?? 0;
        }

        public void SetOldPartId(int partId)
        {
            PartAnnotationOptions.OldPartId = partId;
        }

        /// <summary>
        /// Starts with no designator record and an unlocked designator; every other option keeps
        /// its type default.
        /// </summary>
        private PartAnnotationOptions CreatePartAnnotationOptions()
        {
            return new PartAnnotationOptions
            {
                HasDesignatorRecord = false,
                DesignatorLocked = false
            };
        }

        #endregion

        #region ISchCrossProbable

        public string SchHandle
        {
            // The handle is the twist's unique id, reached through the IdentifiableObject cast.
            get { return ((IdentifiableObject)Twist).GetUniqueId(); }
        }

        #endregion

        #region ISchLogicalDesignatable

        public string DisplayText
        {
            get { return Twist.Designator; }
        }

        #endregion

        #region ISchListProbable

        public string CrossProbe
        {
            get { return Twist.Designator; }
        }

        #endregion

        /// <summary>
        /// All objects compare as equal with a twist, so twists are not ordered among themselves.
        /// </summary>
        protected override int Compare(DMObjectAdapter obj)
        {
            return 0;
        }

        /// <summary>
        /// Routes through DM_ShortDescriptorString, so the designator and the short descriptor
        /// always match.
        /// </summary>
        protected override string GetDesignator()
        {
            return DM_ShortDescriptorString();
        }

        protected override Point GetLocation()
        {
            return Twist.Location;
        }
    }
}
