/*
 * Represents a member that sits under a parent object on one side and is missing from the
 * corresponding parent on the other. Which side holds the member decides the related objects, the
 * detail text and whether a synchronize decision becomes an add-member or a remove-member action;
 * CreateECO turns that action into a change order. Parents are described by their object-kind
 * label followed by their short descriptor.
 */
using System;
using Melnotro.WorkspaceManager.Core;
using EDPI = Melnotro.Edp.Interfaces.V1;
using EDP = Melnotro.Edp.Classes.V1;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Differences
{
    internal class ExtraMemberDifference : Difference
    {
        #region Constructors
        public ExtraMemberDifference(IDocument aOwnerDocument1,
                              TDifferenceKind aDifferenceKind,
                              IDocument aDocument11,
                              IDocument aDocument21,
                              IDMObject aObjectInDocument11,
                              IDMObject aObjectInDocument21,
                              IDMObject aParentOfObject11,
                              IDMObject aParentOfObject21) :
            base(aOwnerDocument1, aDifferenceKind,
            aDocument11, aDocument21,
            aObjectInDocument11, aObjectInDocument21,
            aParentOfObject11, aParentOfObject21)
        {
            // Related objects are listed as the present member, then its own parent, then the
            // other side's parent.
            if (ObjectInDocument1 != null)
            {
                RelatedObjects.Add(ObjectInDocument1);
                RelatedObjects.Add(aParentOfObject11);
                RelatedObjects.Add(aParentOfObject21);
            }
            else
            {
                RelatedObjects.Add(ObjectInDocument2);
                RelatedObjects.Add(aParentOfObject21);
                RelatedObjects.Add(aParentOfObject11);
            }
        } 
        #endregion

        /// <summary>
        /// Adding places the present member into the document that lacks it, passing its own parent
        /// before the other side's parent; removing deletes it from the document that holds it. No
        /// action creates no change order.
        /// </summary>
        public override void CreateECO(IChangeManager aChangeManager)
        {
            switch (SynchronizeAction())
            {
                case DifferenceManagerTypes.SynchronizeAction.eAddMemberToObject:
                    if (ObjectInDocument1 == null)
                        aChangeManager.CreateECO_AddMember(Document1, ObjectInDocument2, ParentOfObject2, ParentOfObject1);
                    else
                        aChangeManager.CreateECO_AddMember(Document2, ObjectInDocument1, ParentOfObject1, ParentOfObject2);
                    break;
                case DifferenceManagerTypes.SynchronizeAction.eRemoveMemberFromObject:
                    if (ObjectInDocument1 == null)
                        aChangeManager.CreateECO_RemoveMember(Document2, ObjectInDocument2, ParentOfObject2);
                    else
                        aChangeManager.CreateECO_RemoveMember(Document1, ObjectInDocument1, ParentOfObject1);
                    break;
            }
        }

        /// <summary>
        /// Reads as the present side having the member and the other side missing it.
        /// </summary>
        public override string GetState_DifferenceDetails()
        {
            // A member only in document 2 reads as "member in parent 2 missing in parent 1"; every
            // other case uses the document 1 form.
            if (ObjectInDocument1 == null && ObjectInDocument2 != null)
                return ObjectDescriptor2() + " in " + ParentDescriptor2() + " missing in " + ParentDescriptor1();
            return ObjectDescriptor1() + " in " + ParentDescriptor1() + " missing in " + ParentDescriptor2();
        }
        /// <summary>
        /// Updating document 1 while it holds the member means removing it to match document 2,
        /// otherwise adding it; updating document 2 is the mirror case. Any other decision gives no
        /// action.
        /// </summary>
        public override DifferenceManagerTypes.SynchronizeAction SynchronizeAction()
        {
            switch (SynchronizeDecision)
            {
                case global::Differences.Interfaces.TSynchronizeDecision.eUpdateDocument1:
                    if (ObjectInDocument1 != null)
                        return DifferenceManagerTypes.SynchronizeAction.eRemoveMemberFromObject;
                    else return DifferenceManagerTypes.SynchronizeAction.eAddMemberToObject;
                case global::Differences.Interfaces.TSynchronizeDecision.eUpdateDocument2:
                    if (ObjectInDocument1 != null)
                        return DifferenceManagerTypes.SynchronizeAction.eAddMemberToObject;
                    else return DifferenceManagerTypes.SynchronizeAction.eRemoveMemberFromObject;
            }
            return DifferenceManagerTypes.SynchronizeAction.eNoAction;
        }
        protected override string ParentDescriptor1()
        {
            // The object kind, cast to int, indexes the label table; a null parent gives an empty
            // string.
            if (ParentOfObject1 != null)
                return WMBasicTypes.StringsForObjects[(int)ParentOfObject1.DM_ObjectKind()] + " " + ParentOfObject1.DM_ShortDescriptorString();
            return String.Empty;
        }
        protected override string ParentDescriptor2()
        {
            if (ParentOfObject2 != null)
                return WMBasicTypes.StringsForObjects[(int)ParentOfObject2.DM_ObjectKind()] + " " + ParentOfObject2.DM_ShortDescriptorString();
            return String.Empty;
        }
    }
}
