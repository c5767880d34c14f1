/*
 * Describes adding a member object to a parent object in a target document. The constructor picks
 * the modification kind from the object kinds of the reference parent and member. It also
 * precomputes the object and document descriptors and the details text. ECO_Action loads the
 * document using the target parent as the reference object and hands the actual add to
 * DMObjectHelper. The three cross-probe slots expose the member, the reference parent and the
 * target parent, in that order.
 */
using RT_Workspace;
using RT_SystemDesign.ECO;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Changes
{
	internal class Modification_AddMember : Modification
	{
		private string affectedDocumentDescriptorString;
		private string affectedObjectDescriptorString;
		public IDMObject TargetParent { get; }
		public IDMObject ReferenceParent { get; }
		public IDMObject ReferenceMember { get; }
		public Modification_AddMember(IDocument aTargetDocument, IDMObject aReferenceMember, IDMObject aReferenceParent, IDMObject aTargetParent)
			: base(aTargetDocument, TModificationKind.eModification_Unknown)
		{
			ReferenceMember = aReferenceMember;
			ReferenceParent = aReferenceParent;
			TargetParent = aTargetParent;
			SetupModificationKind();
			StoreModificationInfo();
			// Example: a member "GND", a target parent "PowerNets" and the file "Board.PcbDoc"
			// give "GND to PowerNets in Board.PcbDoc".
			ModificationDetails = $"{ReferenceMember.DM_ShortDescriptorString()} to {TargetParent.DM_ShortDescriptorString()} in {TargetDocument.DM_FileName()}";
		}
		private void SetupModificationKind()
		{
			// A net added under a net class reference parent counts as net-class membership; any
			// other parent counts as adding a net.
			TModificationKind GetModificationKind_AddNet()
			{
				if (ReferenceParent.DM_ObjectKind() == TWorkspaceObjectId.eIdNetClass)
				{
					return TModificationKind.eModification_MemberOfNetClass;
				}
				return TModificationKind.eModification_AddNet;
			}
			// A component-mapping reference parent decides the kind before the member's own kind
			// is looked at.
			if (ReferenceParent.DM_ObjectKind() == TWorkspaceObjectId.eComponentMapping)
			{
				ModificationKind = TModificationKind.eModification_AddVariationComp;
				return;
			}
			switch (ReferenceMember.DM_ObjectKind())
			{
				case TWorkspaceObjectId.eIdNetLabel:
					ModificationKind = TModificationKind.eModification_AddLabelToSch;
					break;
				case TWorkspaceObjectId.eIdPowerObject:
					ModificationKind = TModificationKind.eModification_AddGlobalPower;
					break;
				case TWorkspaceObjectId.eIdNet:
					ModificationKind = GetModificationKind_AddNet();
					break;
				case TWorkspaceObjectId.ePCBObject_RuleClear:
				case TWorkspaceObjectId.ePCBObject_RuleWidth:
					ModificationKind = TModificationKind.eModification_AddRule;
					break;
				case TWorkspaceObjectId.eIdRoom:
				case TWorkspaceObjectId.ePCBObject_RoomComponentClass:
				case TWorkspaceObjectId.ePCBObject_RoomChannel:
					ModificationKind = TModificationKind.eModification_AddRoom;
					break;
				case TWorkspaceObjectId.ePCBObject_RoomMember:
					ModificationKind = TModificationKind.eModification_AddRoomMember;
					break;
				// A rule sub-part, scope or SMD-to-corner object is treated as changing an
				// existing rule, not as adding one.
				case TWorkspaceObjectId.ePCBObject_RuleSetSubRule:
				case TWorkspaceObjectId.ePCBObject_RuleScope:
				case TWorkspaceObjectId.ePCBObject_RuleSmdToCornerObj:
					ModificationKind = TModificationKind.eModification_ChangeRule;
					break;
				case TWorkspaceObjectId.ePCBObject_ConstraintSet:
					ModificationKind = TModificationKind.eModification_ChangeConstraintSet;
					break;
				case TWorkspaceObjectId.eComponentMapping:
					ModificationKind = TModificationKind.eModification_AddModuleMemberComp;
					break;
				case TWorkspaceObjectId.eIdNetClass:
					ModificationKind = TModificationKind.eModification_AddModuleMemberNetClass;
					break;
				// Any other member kind stays unknown, except parameter variations, which are
				// filed as label additions.
				default:
					if (ReferenceMember is IParameterVariation)
					{
						ModificationKind = TModificationKind.eModification_AddLabelToSch;
					}
					break;
			}
		}
		private void StoreModificationInfo()
		{
			// For example, "GND to PowerNets", which is the details text without the file part.
			affectedObjectDescriptorString = ReferenceMember.DM_ShortDescriptorString() + " to " + TargetParent.DM_ShortDescriptorString();
			// Called on base explicitly because this class's override returns the field still
			// being built, which is null at this point.
			affectedDocumentDescriptorString = base.GetAffectedDocumentDescriptorString();
			string GetAffectedDocumentAdvInfo()
			{
				// A target parent that is a system-design module supplies its source text
				// directly, prefixed with "From ".
				if (TargetParent.DM_ObjectKind() == TWorkspaceObjectId.eSystemDesignObject_Module)
				{
					return ChangeManagerUtils.GetSourceStrFromSdModule((IDM_SystemDesignModule)TargetParent, "From ");
				}
				IDocument targetParentDoc = TargetParent.DM_OwnerDocument();
				// When the parent sits in a system or system project document, the module that
				// owns the parent is looked up first.
				if (targetParentDoc != null && (targetParentDoc.DM_ObjectKind() == TWorkspaceObjectId.eSystemDesignObject_System || targetParentDoc.DM_ObjectKind() == TWorkspaceObjectId.eSystemDesignObject_Project))
				{
					return ChangeManagerUtils.GetSourceStrFromSdModule(DMObjectHelper.FindOwnerModule(targetParentDoc, TargetParent), "From ");
				}
				return string.Empty;
			}
			string advInfo = GetAffectedDocumentAdvInfo();
			if (!string.IsNullOrEmpty(advInfo))
			{
				// Example: "Board.PcbDoc" with the source text "From X" becomes "Board.PcbDoc
				// (From X)".
				affectedDocumentDescriptorString = affectedDocumentDescriptorString + " (" + advInfo + ")";
			}
		}
		public override int ImageIndex()
		{
			// Uses the member's own icon when there is a member, and falls back to the base slot
			// otherwise.
			if (ReferenceMember != null)
			{
				return ReferenceMember.DM_ImageIndex();
			}
			return base.ImageIndex();
		}
		public override string GetVerbString()
		{
			return "Add";
		}
		public override string GetAffectedObjectDescriptorString()
		{
			return affectedObjectDescriptorString;
		}
		public override string GetAffectedDocumentDescriptorString()
		{
			return affectedDocumentDescriptorString;
		}
		public override string GetDirectionDescriptorString()
		{
			return "In";
		}
		public override bool ECO_Action(TECO_Mode aMode)
		{
			// Passing TargetParent means the schematic handle is resolved from the parent, so the
			// document that holds the parent gets loaded.
			LoadDocument(aMode, TargetParent);
			return DMObjectHelper.ECO_AddMemberToObject(TargetDocument, aMode, ReferenceMember, ReferenceParent, TargetParent);
		}
		public override IDMObject GetState_CrossProbeObject1()
		{
			return ReferenceMember;
		}
		public override IDMObject GetState_CrossProbeObject2()
		{
			return ReferenceParent;
		}
		public override IDMObject GetState_CrossProbeObject3()
		{
			return TargetParent;
		}
		public override string GetCrossProbeDescriptor1()
		{
			return "Reference " + ReferenceMember.DM_ObjectKindString() + " To Add";
		}
		public override string GetCrossProbeDescriptor2()
		{
			return "Reference Parent " + ReferenceParent.DM_ObjectKindString();
		}
		public override string GetCrossProbeDescriptor3()
		{
			return "Target " + TargetParent.DM_ObjectKindString();
		}
	}
}
