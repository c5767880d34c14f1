/*
 * A lightweight data-model object describing something a violation refers to. It is built entirely
 * from constructor values rather than from a wrapped design object. It reports a null owner
 * document but still gives a document name and path from the stored full path. An empty descriptor
 * and a missing image index fall back to base behaviour. Compare orders by primary, then secondary
 * cross-probe string using alphanumeric comparison, then by image index.
 */
using System;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Design;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public class ViolationObjectAdapter : DMObjectAdapter
    {
        #region Additional Fields

        private readonly string longDescriptorString;

        private readonly string primaryCrossProbeString;

        private readonly string secondaryCrossProbeString;

        private readonly int? imageIndex;

        private readonly string ownerDocumentFullPath;

        private readonly string schHandle;

        private readonly TWorkspaceObjectId objectKind;

        #endregion

        /// <summary>
        /// Only the owner path and object kind are required; the other values default to null, and
        /// the base receives Layer2Id.Empty as the id.
        /// </summary>
        public ViolationObjectAdapter(Guid id, string ownerDocumentFullPath, TWorkspaceObjectId objectKind, string schHandle = null,
            string longDescriptorString = null, string primaryCrossProbeString = null, string secondaryCrossProbeString = null, int? imageIndex = null)
            : base(id, Layer2Id.Empty)
        {
            this.longDescriptorString = longDescriptorString;
            this.primaryCrossProbeString = primaryCrossProbeString;
            this.secondaryCrossProbeString = secondaryCrossProbeString;
            this.imageIndex = imageIndex;
            this.ownerDocumentFullPath = ownerDocumentFullPath;
            this.schHandle = schHandle;
            this.objectKind = objectKind;
        }

        #region Overrides

        public override string DM_LongDescriptorString()
        {
            // A null or empty stored descriptor falls back to the object kind string.
            return string.IsNullOrEmpty(longDescriptorString) ? DM_ObjectKindString() : longDescriptorString;
        }

        public override string DM_PrimaryCrossProbeString()
        {
            return primaryCrossProbeString;
        }

        public override string DM_SecondaryCrossProbeString()
        {
            return secondaryCrossProbeString;
        }

        public override int DM_ImageIndex()
        {
            // Without a stored image index the base class value is used.
            return imageIndex ?? base.DM_ImageIndex();
        }

        public override IDocument DM_OwnerDocument()
        {
            // Returns null even though name and path are available; callers that need the document
            // must go through DM_OwnerDocumentFullPath.
            return null;
        }

        public override string DM_OwnerDocumentName()
        {
            // The name is the file-name part of the stored path, obtained through PathHelper.
            return PathHelper.GetFileName(ownerDocumentFullPath);
        }

        public override string DM_OwnerDocumentFullPath()
        {
            return ownerDocumentFullPath;
        }

        public override string DM_SchHandle()
        {
            return schHandle;
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return objectKind;
        }

        #endregion

        protected override int Compare(DMObjectAdapter obj)
        {
            // Any object that is not a ViolationObjectAdapter makes this one compare as greater.
            if (obj is not ViolationObjectAdapter cmpObj)
            {
                return 1;
            }

            var result = AlphaNumericComparatorFast.CompareStr(DM_PrimaryCrossProbeString(), cmpObj.DM_PrimaryCrossProbeString());
            if (result != 0)
            {
                return result;
            }

            result = AlphaNumericComparatorFast.CompareStr(DM_SecondaryCrossProbeString(), cmpObj.DM_SecondaryCrossProbeString());
            if (result != 0)
            {
                return result;
            }

            // Reached only when both cross-probe strings compare equal; a missing index takes the
            // base value before the subtraction.
            result = DM_ImageIndex() - cmpObj.DM_ImageIndex();

            return result;
        }

        protected override string GetDesignator()
        {
            // The designator inherits the long descriptor's fallback to the object kind string.
            return DM_LongDescriptorString();
        }

        protected override Point GetLocation()
        {
            return Point.Empty;
        }
    }
}
