/*
 * Project-level difference records for room definitions, reuse blocks, rules, and component
 * revision and vault identifiers, all built on the changed-object difference. Most only forward
 * their constructor and add nothing. The revision and vault variants report a case-only difference
 * when SameText judges the two sides' identifiers equal. They also describe each side for display:
 * the revision variant looks up an item name from the vault and revision identifiers and falls
 * back to a fixed label when the lookup fails, while the vault variant shows the vault identifier
 * itself.
 */
using System;
using Melnotro.Edp.Interfaces.V1;
using Melnotro.WorkspaceManager.Core;
using EDPI = Melnotro.Edp.Interfaces.V1;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Differences
{
  #region Difference_RoomDefinition
    /// <summary>
    /// Only a constructor; everything else comes from the changed-object base.
    /// </summary>
    internal class Difference_RoomDefinition : ChangedObjectDifference
    {
        #region Constructors
        public Difference_RoomDefinition(IDocument aOwnerDocument,
            TDifferenceKind aDifferenceKind,
            IDocument aDocument1,
            IDocument aDocument2,
            IDMObject aObjectInDocument1,
            IDMObject aObjectInDocument2)
            : base(aOwnerDocument,
                aDifferenceKind,
                aDocument1,
                aDocument2,
                aObjectInDocument1,
                aObjectInDocument2)
        { }
        #endregion
    }
  #endregion

  #region Difference_ReuseBlockDissolved
    /// <summary>
    /// Only a constructor; no behaviour of its own.
    /// </summary>
    internal class Difference_ReuseBlockDissolved : ChangedObjectDifference
    {
        #region Constructors
        public Difference_ReuseBlockDissolved(IDocument aOwnerDocument,
            TDifferenceKind aDifferenceKind,
            IDocument aDocument1,
            IDocument aDocument2,
            IDMObject aObjectInDocument1,
            IDMObject aObjectInDocument2)
            : base(aOwnerDocument,
                aDifferenceKind,
                aDocument1,
                aDocument2,
                aObjectInDocument1,
                aObjectInDocument2)
        { }
        #endregion
    }
  #endregion

  #region Difference_ReuseBlockItemRevisionId
    /// <summary>
    /// Only a constructor, with unprefixed parameter names but the same argument order as its
    /// siblings.
    /// </summary>
    internal class Difference_ReuseBlockItemRevisionId : ChangedObjectDifference
    {
        #region Constructors
        public Difference_ReuseBlockItemRevisionId(IDocument ownerDocument,
                 TDifferenceKind differenceKind,
                 IDocument document1,
                 IDocument document2,
                 IDMObject objectInDocument1,
                 IDMObject objectInDocument2)
            : base(ownerDocument,
                differenceKind,
                document1,
                document2,
                objectInDocument1,
                objectInDocument2)
        { }
        #endregion
    }
  #endregion

  #region Difference_Rule
    /// <summary>
    /// Only a constructor; inherits all behaviour.
    /// </summary>
    internal class Difference_Rule : ChangedObjectDifference
    {
        #region Constructors
        public Difference_Rule(IDocument aOwnerDocument,
                 TDifferenceKind aDifferenceKind,
                 IDocument aDocument1,
                 IDocument aDocument2,
                 IDMObject aObjectInDocument1,
                 IDMObject aObjectInDocument2)
            : base(aOwnerDocument,
                aDifferenceKind,
                aDocument1,
                aDocument2,
                aObjectInDocument1,
                aObjectInDocument2)
        { }
        #endregion

    }
  #endregion

  #region Difference_RevisionGUID
    /// <summary>
    /// Describes each side by the item name found for its component revision.
    /// </summary>
    internal class Difference_RevisionGUID : ChangedObjectDifference
    {
        #region Constructors
        public Difference_RevisionGUID(IDocument aOwnerDocument,
                 TDifferenceKind aDifferenceKind,
                 IDocument aDocument1,
                 IDocument aDocument2,
                 IDMObject aObjectInDocument1,
                 IDMObject aObjectInDocument2)
            : base(aOwnerDocument,
                aDifferenceKind,
                aDocument1,
                aDocument2,
                aObjectInDocument1,
                aObjectInDocument2)
        { }
        #endregion

        /// <summary>
        /// Casts both sides without a null check, so it expects both objects to be present and both
        /// to be part properties.
        /// </summary>
        public override bool IsDifferenceInCaseOnly()
        {
            return DXP.StringUtils.SameText(((IPartProperties)ObjectInDocument1).DM_RevisionGUID(), ((IPartProperties)ObjectInDocument2).DM_RevisionGUID());
        }
        protected override string ObjectDescriptor1()
        {
            return GetObjectDescriptor(ObjectInDocument1);
        }
        protected override string ObjectDescriptor2()
        {
            return GetObjectDescriptor(ObjectInDocument2);
        }
        /// <summary>
        /// Used by both descriptor overrides; null gives an empty string, and any other object must
        /// be part properties.
        /// </summary>
        private string GetObjectDescriptor(IDMObject aObj)
        {
            if (aObj == null)
                return String.Empty;

            IPartProperties pp = (IPartProperties)aObj;
            string itemId, itemName, revisionId;
            // Only the item name is used from the lookup; when the lookup returns false the name
            // is replaced by a fixed label, so a failed lookup still yields readable text.
            if (!EDP.RtEdmsUtils.GetItemNamesFromGUIDs(pp.DM_VaultGUID(), pp.DM_RevisionGUID(), true, out itemId, out itemName, out revisionId))
                itemName = "Unavailable component";
            // The result is the item name followed by the short descriptor in brackets.
            return itemName + " [" + aObj.DM_ShortDescriptorString() + "]";
        }
    }
  #endregion

  #region Difference_VaultGUID
    /// <summary>
    /// Describes each side by its raw vault identifier rather than by a looked-up name.
    /// </summary>
    internal class Difference_VaultGUID : ChangedObjectDifference
    {
        #region Constructors
        public Difference_VaultGUID(IDocument aOwnerDocument,
                 TDifferenceKind aDifferenceKind,
                 IDocument aDocument1,
                 IDocument aDocument2,
                 IDMObject aObjectInDocument1,
                 IDMObject aObjectInDocument2)
            : base(aOwnerDocument,
                aDifferenceKind,
                aDocument1,
                aDocument2,
                aObjectInDocument1,
                aObjectInDocument2)
        { }
        #endregion

        /// <summary>
        /// Same precondition as the revision variant: both sides present and both part properties.
        /// </summary>
        public override bool IsDifferenceInCaseOnly()
        {
            return DXP.StringUtils.SameText(((IPartProperties)ObjectInDocument1).DM_VaultGUID(), ((IPartProperties)ObjectInDocument2).DM_VaultGUID());
        }
        /// <summary>
        /// A null side gives an empty string; otherwise the vault identifier plus bracketed short
        /// descriptor.
        /// </summary>
        protected override string ObjectDescriptor1()
        {
            if (ObjectInDocument1 != null)
                return ((IPartProperties)ObjectInDocument1).DM_VaultGUID() + " [" + ObjectInDocument1.DM_ShortDescriptorString() + "]";
            return String.Empty;
        }
        protected override string ObjectDescriptor2()
        {
            if (ObjectInDocument2 != null)
                return ((IPartProperties)ObjectInDocument2).DM_VaultGUID() + " [" + ObjectInDocument2.DM_ShortDescriptorString() + "]";
            return String.Empty;
        }
    }
  #endregion
}
