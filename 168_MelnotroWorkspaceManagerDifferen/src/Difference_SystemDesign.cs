/*
 * Difference records for system design definitions: changed or one-sided components and
 * connections, changed entries, and pins. Changed variants derive from the changed-object
 * difference and one-sided variants from the extra-object difference, so they inherit that base's
 * add-or-remove handling. The extra-pin variant replaces change-order creation with the change
 * manager's _2 calls, which take an explicit modification kind, and chooses the document and
 * parents by which side lacks the pin. The pin variant describes each side as net item id plus
 * bracketed short descriptor.
 */
using System;
using Melnotro.WorkspaceManager.Core;
using EDPI = Melnotro.Edp.Interfaces.V1;
using EDP = Melnotro.Edp.Classes.V1;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Differences
{
  #region Difference_SystemDesignDefinitionComponent
    /// <summary>
    /// Only a constructor; a changed component uses the changed-object base unchanged.
    /// </summary>
    internal class Difference_SystemDesignDefinitionComponent : ChangedObjectDifference
    {
        #region Constructors
        public Difference_SystemDesignDefinitionComponent(IDocument aOwnerDocument,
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

  #region Difference_ExtraSystemDesignDefinitionComponent
    /// <summary>
    /// A component present on one side only; adding or removing it follows the extra-object base's
    /// mapping of the synchronize decision.
    /// </summary>
    internal class Difference_ExtraSystemDesignDefinitionComponent : ExtraObjectDifference
    {
        #region Constructors
        public Difference_ExtraSystemDesignDefinitionComponent(IDocument aOwnerDocument,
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

  #region Difference_SystemDesignDefinitionConnection
    /// <summary>
    /// Only a constructor; inherits changed-object behaviour.
    /// </summary>
    internal class Difference_SystemDesignDefinitionConnection : ChangedObjectDifference
    {
        #region Constructors
        public Difference_SystemDesignDefinitionConnection(IDocument aOwnerDocument,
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

  #region Difference_ExtraSystemDesignDefinitionConnection
    /// <summary>
    /// A one-sided connection; it gets the same extra-object handling as the one-sided component.
    /// </summary>
    internal class Difference_ExtraSystemDesignDefinitionConnection : ExtraObjectDifference
    {
        #region Constructors
        public Difference_ExtraSystemDesignDefinitionConnection(IDocument aOwnerDocument,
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

  #region Difference_SystemDesignDefinitionEntry
    /// <summary>
    /// Only a constructor; inherits changed-object behaviour.
    /// </summary>
    internal class Difference_SystemDesignDefinitionEntry : ChangedObjectDifference
    {
        #region Constructors
        public Difference_SystemDesignDefinitionEntry(IDocument aOwnerDocument,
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

  #region Difference_SystemDesignExtraPin
    /// <summary>
    /// A one-sided pin that also carries the parent object on each side, passed through to
    /// Difference_ExtraPin.
    /// </summary>
    internal class Difference_SystemDesignExtraPin : Difference_ExtraPin
    {

        public Difference_SystemDesignExtraPin(IDocument aOwnerDocument,
                TDifferenceKind aDifferenceKind,
                IDocument aDocument1,
                IDocument aDocument2,
                IDMObject aObjectInDocument1,
                IDMObject aObjectInDocument2,
                IDMObject aParentOfObject1,
                IDMObject aParentOfObject2):
                base(aOwnerDocument,
                    aDifferenceKind,
                    aDocument1,
                    aDocument2,
                    aObjectInDocument1,
                    aObjectInDocument2,
                    aParentOfObject1,
                    aParentOfObject2)            
        {                       
        }

        /// <summary>
        /// The action comes from SynchronizeAction; any action other than add-member or
        /// remove-member creates no change order.
        /// </summary>
        public override void CreateECO(IChangeManager aChangeManager)
        {
            switch (SynchronizeAction())
            {
                case DifferenceManagerTypes.SynchronizeAction.eAddMemberToObject:
                    // With no pin in document 1, document 2's pin is added to Document1, passing
                    // its own parent before document 1's parent; otherwise the mirror case adds
                    // document 1's pin to Document2.
                    if (ObjectInDocument1 == null)
                        aChangeManager.CreateECO_AddMember_2(Document1, ObjectInDocument2, ParentOfObject2, ParentOfObject1, TModificationKind.eModificationKind_AddMember);
                    else
                        aChangeManager.CreateECO_AddMember_2(Document2, ObjectInDocument1, ParentOfObject1, ParentOfObject2, TModificationKind.eModificationKind_AddMember);
                    break;
                case DifferenceManagerTypes.SynchronizeAction.eRemoveMemberFromObject:
                    // Removal targets the document that holds the pin, together with that pin's
                    // own parent.
                    if (ObjectInDocument1 == null)
                        aChangeManager.CreateECO_RemoveMember_2(Document2, ObjectInDocument2, ParentOfObject2, TModificationKind.eModificationKind_RemoveMember);
                    else
                        aChangeManager.CreateECO_RemoveMember_2(Document1, ObjectInDocument1, ParentOfObject1, TModificationKind.eModificationKind_RemoveMember);
                    break;
            }
        }
    }
  #endregion

  #region Difference_SystemDesignPin
    /// <summary>
    /// Describes each side like the plain pin difference: id plus bracketed short descriptor.
    /// </summary>
    internal class Difference_SystemDesignPin : ChangedObjectDifference
    {
        #region Constructors
        public Difference_SystemDesignPin(IDocument aOwnerDocument,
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

        protected override string ObjectDescriptor1()
        {
            // A null side gives an empty string; a present object must be a net item or the cast
            // throws.
            if (ObjectInDocument1 != null)
                return ((INetItem)ObjectInDocument1).DM_Id() + " [" + ((IDMObject)ObjectInDocument1).DM_ShortDescriptorString() + "]";
            return String.Empty;
        }
        protected override string ObjectDescriptor2()
        {
            if (ObjectInDocument2 != null)
                return ((INetItem)ObjectInDocument2).DM_Id() + " [" + ((IDMObject)ObjectInDocument2).DM_ShortDescriptorString() + "]";
            return String.Empty;
        }
    }
  #endregion

  #region Difference_SystemDesignPinNetName
    /// <summary>
    /// Reuses the plain pin's id-based descriptors; nothing is overridden.
    /// </summary>
    internal class Difference_SystemDesignPinNetName : Difference_Pin
    {
        #region Constructors
        public Difference_SystemDesignPinNetName(IDocument aOwnerDocument,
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

}
