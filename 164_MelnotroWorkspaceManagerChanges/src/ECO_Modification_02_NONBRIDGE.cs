/*
 * Defines a modification that removes a whole object from a document, plus a parameter-variation
 * form of member removal. Modification_RemoveObject maps the object's kind to a ModificationKind
 * in its constructor and decides whether a rule removal is enabled. It then computes and caches
 * every display string and the icon index, so later getters just return stored fields. Its
 * ECO_Action loads the document for the object and hands removal to DMObjectHelper.
 * Modification_RemoveParameterVariation reuses the member-removal display logic but applies its
 * removal at project level.
 */
using DXP;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Classes;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Changes
{
    internal class Modification_RemoveObject : Modification
    {
        /// <summary>
        /// Filled once by StoreModificationInfo during construction and never recomputed. They
        /// describe the object as it was when the modification was created.
        /// </summary>
        private string affectedObjectDescriptorString;
        private int imageIndex;
        private string crossProbeDescriptor1;

        public IDMObject ObjectToRemove { get; }

        public Modification_RemoveObject(IDocument aTargetDocument, IDMObject aObjectToRemove) : base(aTargetDocument, 0)
        {
            ObjectToRemove = aObjectToRemove;

            // Kinds not listed leave ModificationKind as the base constructor set it from 0.
            // StoreModificationInfo then uses the plain short descriptor for them.
            switch (ObjectToRemove.DM_ObjectKind())
            {
                case TWorkspaceObjectId.DM_NCL:
                    ModificationKind = TModificationKind.DM_RemoveClass;
                    break;
                case TWorkspaceObjectId.eIdNet:
                    ModificationKind = TModificationKind.eModification_RemoveNet;
                    break;
                case TWorkspaceObjectId.DM_TEMPLATE:
                    ModificationKind = TModificationKind.DM_Template_Remove;
                    break;
                case TWorkspaceObjectId.DM_VIA_STYLE:
                    ModificationKind = TModificationKind.DM_ViaStyle_Remove;
                    break;
                case TWorkspaceObjectId.DM_PLACEMENT_SET:
                    ModificationKind = TModificationKind.DM_PlacementSet_Remove;
                    break;
                case TWorkspaceObjectId.DM_BOARD_STRATEGY:
                    ModificationKind = TModificationKind.DM_BoardStrategy_Remove;
                    break;
                case TWorkspaceObjectId.DM_CUSTOM_ECO:
                    ModificationKind = TModificationKind.DM_CustomECO_Remove;
                    break;
                case TWorkspaceObjectId.eIdRule:
                    ModificationKind = TModificationKind.eModification_RemoveRule;
                    break;
                case TWorkspaceObjectId.DM_ENGINEERING_CHANGE_ORDER:
                    ModificationKind = TModificationKind.DM_EngineeringChangeOrder_Remove;
                    break;
                case TWorkspaceObjectId.DM_RELEASE:
                    ModificationKind = TModificationKind.DM_Release_Remove;
                    break;
                case TWorkspaceObjectId.DM_INFORMATION_CATEGORY:
                    ModificationKind = TModificationKind.DM_InformationCategory_Remove;
                    break;
                case TWorkspaceObjectId.DM_PCB_LAYER_STACK:
                    ModificationKind = TModificationKind.DM_LayerStack_Remove;
                    break;
                case TWorkspaceObjectId.DM_SPLIT_PLANE:
                    ModificationKind = TModificationKind.DM_SplitPlane_Remove;
                    break;
                case TWorkspaceObjectId.DM_INFORMATION_OBJECT:
                    ModificationKind = TModificationKind.DM_Information_Remove;
                    break;
                case TWorkspaceObjectId.DM_NET_SCOPE_CLASS:
                    ModificationKind = TModificationKind.DM_NetScopeClass_Remove;
                    break;
                case TWorkspaceObjectId.DM_MANUFACTURER_PART_ORDER:
                    ModificationKind = TModificationKind.DM_ManufacturerPartOrder_Remove;
                    break;
                case TWorkspaceObjectId.DM_SDPORT_CLASS:
                    ModificationKind = TModificationKind.DM_ModuleClass_RemoveItem;
                    break;
                case TWorkspaceObjectId.DM_SDENTRY_CLASS:
                    ModificationKind = TModificationKind.DM_ModuleClass_RemoveEntry;
                    break;
                case TWorkspaceObjectId.DM_SYSTEM_DESIGN:
                case TWorkspaceObjectId.DM_BOARD:
                    ModificationKind = TModificationKind.DM_Remove_TopicDocument;
                    break;
                case TWorkspaceObjectId.DM_SYSTEM_DESIGN_OPTION:
                    ModificationKind = TModificationKind.DM_SystemDesignOption_Remove;
                    break;
                case TWorkspaceObjectId.DM_LIB_PACKAGE_SRC:
                    ModificationKind = TModificationKind.DM_DuplicatedLibraryPackage_Remove;
                    break;
                case TWorkspaceObjectId.DM_RS_STACKUP_OBJECT:
                    ModificationKind = TModificationKind.DM_RS_StackupObject_Remove;
                    break;
                case TWorkspaceObjectId.eIdSDConnectionDefinition:
                    ModificationKind = TModificationKind.DM_ModuleDefinition_RemoveConnection;
                    break;
                case TWorkspaceObjectId.eIdSDComponentDefinition:
                    ModificationKind = TModificationKind.DM_ModuleDefinition_RemoveEntry;
                    break;
            }

            // A rule removal is enabled only if the rule is defined by a logical document or is
            // supported by the constraint manager. Other kinds keep the base Enabled value.
            if (ObjectToRemove.DM_ObjectKind() == TWorkspaceObjectId.eIdRule)
            {
                IRule rule = (IRule) ObjectToRemove;
                Enabled = (DMObjectHelper.GetDefinedByLogicalDocument(rule) || IsRuleSupportedByConstraintManager(rule));
            }

            // Must run after the kind is chosen, because the descriptor format branches on
            // ModificationKind.
            StoreModificationInfo();
        }

        private void StoreModificationInfo()
        {
            if (ModificationKind == TModificationKind.eModification_RemoveRule)
            {
                IRule rule = (IRule)ObjectToRemove;
                // Rule text is the description, a space, then the scope expression, e.g.
                // "Clearance InNet('GND')".
                affectedObjectDescriptorString = rule.DM_Description() + " " + rule.DM_Scope1Expression();
            }
            else if(ModificationKind == TModificationKind.DM_ModuleDefinition_RemoveConnection)
            {
                RT_SystemDesign.ECO.IDM_SystemDesignConnectionDefinition removeDef = (RT_SystemDesign.ECO.IDM_SystemDesignConnectionDefinition) ObjectToRemove;
                // Connection text is the short descriptor followed by both entry names, e.g.
                // "Conn1 [J1 <-> J2]".
                affectedObjectDescriptorString =
                    removeDef.DM_ShortDescriptorString() +
                    $" [{removeDef.DM_GetEntry1Name()} <-> {removeDef.DM_GetEntry2Name()}]";
            }
            else if (ModificationKind == TModificationKind.DM_ModuleDefinition_RemoveEntry)
            {
                RT_SystemDesign.ECO.IDM_SystemDesignComponentDefinition removeDef = (RT_SystemDesign.ECO.IDM_SystemDesignComponentDefinition)ObjectToRemove;

                var link = removeDef as ILinkObject;
                // Uses the link comment when the definition is an ILinkObject with a non-null
                // comment, and otherwise the design item id.
                string designItemName = link?.DM_Comment() ?? removeDef.DM_GetDesignItemId();

                // Produces designator, colon, name, " for ", descriptor, then the project file in
                // parentheses, e.g. "U1: Amp for Module1 (Main.PrjPcb)". The definition needs an
                // owner document with a project, or this throws.
                affectedObjectDescriptorString =
                    $"{removeDef.DM_GetEntryDesignator()}: {designItemName}" +
                    $" for {removeDef.DM_ShortDescriptorString()}" +
                    $" ({removeDef.DM_OwnerDocument().DM_Project().DM_ProjectFileName()})";
            }
            else
            {
                affectedObjectDescriptorString = ObjectToRemove.DM_ShortDescriptorString();
            }

            if (ObjectToRemove != null)
                imageIndex = ObjectToRemove.DM_ImageIndex();
            else
                imageIndex = base.ImageIndex();

            // Details use the target document's file name, e.g. "Net1 from Board.PcbDoc".
            ModificationDetails = ObjectToRemove.DM_ShortDescriptorString() + " from " + TargetDocument.DM_FileName();

            crossProbeDescriptor1 = ObjectToRemove.DM_ObjectKindString() + " To Remove";
        }

        public override int ImageIndex()
        {
            return imageIndex;
        }

        public override string GetVerbString()
        {
            return "Remove";
        }

        public override string GetAffectedObjectDescriptorString()
        {
            return affectedObjectDescriptorString;
        }

        public override string GetDirectionDescriptorString()
        {
            return "From";
        }
        public override bool ECO_Action(TECO_Mode aMode)
        {

            // Loads for the mode and the object before removing, the same order
            // Modification_RemoveMember uses with its parent.
            LoadDocument(aMode, ObjectToRemove);

            return DMObjectHelper.ECO_RemoveObject(TargetDocument, aMode, ObjectToRemove);
        }

        public override IDMObject GetState_CrossProbeObject1()
        {
            return ObjectToRemove;
        }

        public override string GetCrossProbeDescriptor1()
        {
            return crossProbeDescriptor1;
        }
    }

    /// <summary>
    /// Keeps the member-removal constructor, kind selection, descriptors and cross-probe objects;
    /// only the ECO action differs.
    /// </summary>
    internal class Modification_RemoveParameterVariation : Modification_RemoveMember
    {
        public Modification_RemoveParameterVariation(IDocument aTargetDocument, IDMObject aMemberObject, IDMObject aParentObject)
        : base(aTargetDocument, aMemberObject, aParentObject)
        {
        }

        public override bool ECO_Action(TECO_Mode aMode)
        {
            // Passes the project instead of the document and does not call LoadDocument, so no
            // document is loaded for the parent before the removal.
            return DMObjectHelper.ECO_RemoveMemberFromObject(TargetDocument.DM_Project(), aMode, MemberObject, ParentObject);
        }
    }
}
