/*
 * Represents adding a reference object to a target document as one entry in a change list. The
 * constructor derives the modification kind from the reference object's kind. For rules it also
 * sets Enabled, and it builds the details text. The descriptor overrides build the display text,
 * adding extra detail for rules, connection definitions and component definitions. ECO_Action
 * loads the reference object's document for the given mode and then hands the addition to
 * DMObjectHelper.ECO_AddObject, returning its result.
 */
using DMObjectInteraction.Interfaces;
using RT_Workspace;
using RT_SystemDesign.ECO;
using Melnotro.WorkspaceManager.Core;
using System;

namespace Melnotro.WorkspaceManager.Changes
{
    internal class Modification_AddObject : Modification
    {
        /// <summary>
        /// Object whose addition this modification performs; the constructor reads its kind,
        /// descriptor and, for rules, its definition source.
        /// </summary>
        public IDMObject
                   ReferenceObject { get; }

        /// <summary>
        /// The base receives eModification_Unknown and the switch below replaces it;
        /// aReferenceObject is dereferenced immediately, so it must not be null here.
        /// </summary>
        public Modification_AddObject(IDocument aTargetDocument, IDMObject aReferenceObject)
                                  : base(aTargetDocument, TModificationKind.eModification_Unknown)
        {
            ReferenceObject = aReferenceObject;

            // A kind that matches no case keeps the kind given to the base constructor, and the
            // descriptor methods then use the plain short descriptor.
            switch(ReferenceObject.DM_ObjectKind())
            {
                case TWorkspaceObjectId.eIdPart:                     ModificationKind = TModificationKind.eModification_AddComponent;                      break;
                case TWorkspaceObjectId.DMObjectKind_Class:                         ModificationKind = TModificationKind.DMMK_CLASS;                          break;
                case TWorkspaceObjectId.eIdRule:                          ModificationKind = TModificationKind.eModification_AddRule;                           break;
                case TWorkspaceObjectId.DMObjectKind_UserSignal:                    ModificationKind = TModificationKind.DMMK_USERSIGNAL;                     break;
                case TWorkspaceObjectId.DMObjectKind_ConstraintReturn:              ModificationKind = TModificationKind.DMMK_CONSTRAINTRETURN;               break;
                case TWorkspaceObjectId.DMObjectKind_ConstraintSet:                 ModificationKind = TModificationKind.DMMK_CONSTRAINTSET;                  break;
                case TWorkspaceObjectId.DMObjectKind_DataSheetLink:                 ModificationKind = TModificationKind.DMMK_DATA_SHEET_LINK;                break;
                case TWorkspaceObjectId.DMObjectKind_SupplierLink:                  ModificationKind = TModificationKind.DMMK_SUPLLIER_LINK;                  break;
                case TWorkspaceObjectId.DMObjectKind_Footprint:                     ModificationKind = TModificationKind.ADD_FOOTPRINT;                       break;
                case TWorkspaceObjectId.DMObjectKind_ComponentModel:                ModificationKind = TModificationKind.FOOTPRINT_COMPONENT_LINK_ADD;        break;
                case TWorkspaceObjectId.DMObjectKind_GenericComponentModel:         ModificationKind = TModificationKind.GENERIC_COMPONENT_ADD;               break;
                case TWorkspaceObjectId.DMObjectKind_ComponentType:                 ModificationKind = TModificationKind.COMPONENT_TYPE_ADD;                  break;
                case TWorkspaceObjectId.DMObjectKind_GenericComponentModelFile:     ModificationKind = TModificationKind.ADD_GENERIC_COMPONENT_MODEL_FILE;    break;
                case TWorkspaceObjectId.DMObjectKind_ItemRevisionChange:            ModificationKind = TModificationKind.ITEM_REVISION_HISTORY_CHANGE_ADD;    break;
                case TWorkspaceObjectId.DMObjectKind_AutoComponentComponentLink:    ModificationKind = TModificationKind.AUTOMATION_DESIGN_COMPONENT_LINK_ADD; break;
                case TWorkspaceObjectId.DMObjectKind_AutoComponentNetLink:          ModificationKind = TModificationKind.AUTOMATION_DESIGN_NET_LINK_ADD;       break;
                case TWorkspaceObjectId.DMObjectKind_AutoComponentPinLink:          ModificationKind = TModificationKind.AUTOMATION_DESIGN_PIN_LINK_ADD;       break;
                case TWorkspaceObjectId.DMObjectKind_AutoSupplyNetLink:             ModificationKind = TModificationKind.AUTOMATION_DESIGN_SUPPLY_NET_LINK_ADD;break;
                case TWorkspaceObjectId.DMObjectKind_AutoSupplyPinLink:             ModificationKind = TModificationKind.SUPPLY_PIN_LINK_ADD;                  break;
                // Extendable members and parameter variations share one kind, so both are reported
                // and handled as VARIATION_PARAMETER_ADD.
                case TWorkspaceObjectId.DMObjectKind_ExtendableMember:
                case TWorkspaceObjectId.DMObjectKind_ParameterVariation:            ModificationKind = TModificationKind.VARIATION_PARAMETER_ADD;              break;
                case TWorkspaceObjectId.DMObjectKind_Path:                          ModificationKind = TModificationKind.DESIGNATESPACE_PATH_ADD;              break;
                case TWorkspaceObjectId.DMObjectKind_Flavour:                       ModificationKind = TModificationKind.PARAMETER_FLAVOUR_ADD;                break;
                case TWorkspaceObjectId.DMObjectKind_COEconnectionDefinition:       ModificationKind = TModificationKind.CONNECTION_DEFINITION_ADD;            break;
                case TWorkspaceObjectId.DMObjectKind_COEcomponentDefinition:        ModificationKind = TModificationKind.COE_COMPDEF_ADD;                      break;

            }

            // Only rules have Enabled adjusted here; every other kind keeps whatever the base
            // constructor set.
            if( ReferenceObject.DM_ObjectKind() == TWorkspaceObjectId.eIdRule)
            {
                IRule r = (IRule)ReferenceObject;

                // Enabled is true when the rule comes from a logical document or the constraint
                // manager supports it; because of short-circuiting, the support check runs only
                // when the first test is false.
                Enabled = DMObjectHelper.GetDefinedByLogicalDocument(r) || IsRuleSupportedByConstraintManager(r);
            }
            // For example, a short descriptor "R1" and file name "Board1" give the details "R1 to
            // Board1".
            ModificationDetails = ReferenceObject.DM_ShortDescriptorString() + " to " + TargetDocument.DM_FileName();

        }

        public override int ImageIndex()
        {
            // Without a reference object the base class image is used.
            if (ReferenceObject != null)
                return ReferenceObject.DM_ImageIndex();

            return base.ImageIndex();
        }

        public override string GetVerbString()
        {
            return "Add";
        }

        public override string GetAffectedObjectDescriptorString()
        {
            // The constructor sets this kind only for rule objects, which keeps the IRule cast
            // valid; the rule is shown by its description and first scope expression.
            if(ModificationKind == TModificationKind.eModification_AddRule)
            {
                IRule r = (IRule)ReferenceObject;
                return r.DM_Description() + " " + r.DM_Scope1Expression();

            }
            else if (this.ModificationKind == TModificationKind.CONNECTION_DEFINITION_ADD)
            {
                IDM_SystemDesignConnectionDefinition aConnectionDef = (IDM_SystemDesignConnectionDefinition)this.ReferenceObject;
                // For example, 3 connections on "Harness" between entries "A" and "B" in project
                // "Sys" give "3 connections for Harness [A <-> B] (Sys)".
                String description = aConnectionDef.DM_GetConnectionCount() + " connections for " + aConnectionDef.DM_ShortDescriptorString()
                    + " [" + aConnectionDef.DM_GetEntry1Name() + " <-> " + aConnectionDef.DM_GetEntry2Name() + "]"
                    + " (" + this.ReferenceObject.DM_OwnerDocument().DM_Project().DM_ProjectFileName() + ")";
                return description;
            }
            else if (this.ModificationKind == TModificationKind.COE_COMPDEF_ADD)
            {
                IDM_SystemDesignComponentDefinition aComponentDef = (IDM_SystemDesignComponentDefinition)this.ReferenceObject;
                // The comment is used when the definition is an ILinkObject and the comment is not
                // null; otherwise the design item id fills that slot.
                String strDescriptor = aComponentDef.DM_GetDisplayName() + ": " + ((aComponentDef as ILinkObject)?.DM_Comment() ?? aComponentDef.DM_GetDesignItemId());
                String description = strDescriptor + " for " + aComponentDef.DM_ShortDescriptorString()
                    + " (" + aComponentDef.DM_OwnerDocument().DM_Project().DM_ProjectFileName() + ")";
                return description;
            }

            // All other kinds are described only by the reference object's short descriptor.
            return ReferenceObject.DM_ShortDescriptorString();
        }

        public override string GetDirectionDescriptorString()
        {
            return "To";
        }

        public override bool ECO_Action(TECO_Mode aMode)
        {
            // The document is loaded with the same mode before the helper adds the object to
            // TargetDocument; the helper's boolean is passed back to the caller.
            LoadDocument(aMode, ReferenceObject);
            return DMObjectHelper.ECO_AddObject(TargetDocument, aMode, ReferenceObject);
        }

        public override IDMObject GetState_CrossProbeObject1()
        {
            return ReferenceObject;
        }

        public override string GetCrossProbeDescriptor1()
        {
            // For example, an object kind string "Rule" yields "Reference Rule To Add".
            return "Reference " + ReferenceObject.DM_ObjectKindString() + " To Add";
        }
    }
}
