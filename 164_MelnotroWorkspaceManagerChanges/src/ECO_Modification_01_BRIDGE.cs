/*
 * Defines two engineering-change modifications: one changes a parameter variation's value or name,
 * and one removes a member object from a parent object. Each builds its display text from the
 * objects it holds. In ECO_Action, each passes the actual work to a DMObjectHelper call with the
 * mode it was given. The removal class picks its ModificationKind once, in the constructor, from
 * the parent's and member's object kinds. Every later call reads the MemberObject and ParentObject
 * stored there.
 */
using DXP;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Dxp.Classes;
using RT_Workspace;
using RT_SystemDesign.ECO;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Changes
{
    /// <summary>
    /// Passes every argument through to Modification_ChangeObject. It changes only the descriptor
    /// text for the two parameter-variation kinds and the object the ECO call runs against.
    /// </summary>
    internal class Modification_ChangeParameterVariation : Modification_ChangeObject
    {
        public Modification_ChangeParameterVariation(IDocument aTargetDocument, TModificationKind aModificationKind, IDMObject aObjectToChange, IDMObject aReferenceObject, IUpdateParameterOptions aUpdateParameterOptions = null)
            : base(aTargetDocument, aModificationKind, aObjectToChange, aReferenceObject, aUpdateParameterOptions)
        {
        }

        public override string GetAffectedObjectDescriptorString()
        {
            // For a value change the text reads reference, colon, parameter name, then old and new
            // values in brackets, e.g. R1:Tolerance [5% -> 1%]. For a name change it shows the
            // parameter name followed by the new varied value. Any other kind falls back to the
            // base descriptor.
            switch (ModificationKind)
            {
                // For these two kinds objectToChange must be an IParameterVariation, or the cast
                // throws InvalidCastException.
                case TModificationKind.DM_ParameterVariation_Change_Value:
                    IParameterVariation variationVarName = (IParameterVariation)objectToChange;
                    return referenceObject.DM_ShortDescriptorString() + ":" + variationVarName.DM_ParameterName() + " [" + variationVarName.DM_VariedValue() + " -> " + variationVarName.DM_NewVariedValue() + "]";
                case TModificationKind.DM_ParameterVariation_Change_Name:
                    IParameterVariation variation = (IParameterVariation)objectToChange;
                    return referenceObject.DM_ShortDescriptorString() + " Name: [" + variation.DM_ParameterName() + " -> " + variation.DM_NewVariedValue() + "]";
                default:
                    return base.GetAffectedObjectDescriptorString();
            }
        }

        public override bool ECO_Action(TECO_Mode aMode)
        {
            // Runs against the target document's project rather than the document, and returns
            // whatever the helper reports.
            return DMObjectHelper.ECO_ChangeObject(TargetDocument.DM_Project(), aMode, ModificationKind, objectToChange, referenceObject, updateParameterOptions);
        }
    }

    /// <summary>
    /// MemberObject and ParentObject are fixed at construction and read by every later call. The
    /// constructor dereferences both, so passing null for either throws.
    /// </summary>
    internal class Modification_RemoveMember : Modification
    {
        public IDMObject MemberObject { get; }
        public IDMObject ParentObject { get; }

        /// <summary>
        /// The base receives kind 0, which SetupModificationKind then overwrites for each
        /// recognised combination of parent and member kinds.
        /// </summary>
        public Modification_RemoveMember(IDocument aTargetDocument, IDMObject aMemberObject, IDMObject aParentObject) : base(aTargetDocument, 0)
        {
            MemberObject = aMemberObject;
            ParentObject = aParentObject;
            SetupModificationKind();

            // Built after the kind is chosen, in the form member, " from ", parent, " in ", file
            // name.
            ModificationDetails = MemberObject.DM_ShortDescriptorString() + " from " + ParentObject.DM_ShortDescriptorString() + " in " + TargetDocument.DM_FileName();
        }

        private void SetupModificationKind()
        {
            // A split-plane parent decides the kind whatever the member is. Otherwise the member's
            // kind selects it, and nets look at the parent again.
            if ((TWorkspaceObjectId)ParentObject.DM_ObjectKind() == TWorkspaceObjectId.DM_SPLIT_PLANE)
            {
                ModificationKind = TModificationKind.DM_DirectedSameSheetConnection;
            }
            else
            {
                switch (MemberObject.DM_ObjectKind())
                {
                    case TWorkspaceObjectId.DM_PARAMETER_VARIATION:
                        ModificationKind = TModificationKind.eModification_RemoveParameter;
                        break;
                    case TWorkspaceObjectId.DM_SCH_LIB_COMPONENT:
                        ModificationKind = TModificationKind.DM_Library_Symbol_Remove;
                        break;
                    case TWorkspaceObjectId.eIdNet:
                        ModificationKind = GetModificationKind_RemoveNet();
                        break;
                    case TWorkspaceObjectId.eIdNetClass:
                    case TWorkspaceObjectId.DM_NCL:
                        ModificationKind = TModificationKind.DM_Class_RemoveClass;
                        break;
                    case TWorkspaceObjectId.eIdPart:
                    case TWorkspaceObjectId.eIdComponentClass:
                    case TWorkspaceObjectId.DM_COMPONENT_SCOPE_CLASS:
                        ModificationKind = TModificationKind.DM_Class_RemoveModule;
                        break;
                    case TWorkspaceObjectId.DM_SHEET:
                        ModificationKind = TModificationKind.DM_SCH_Remove_Sheet;
                        break;
                    case TWorkspaceObjectId.DM_TEMPLATE:
                    case TWorkspaceObjectId.DM_VIA_STYLE:
                    case TWorkspaceObjectId.DM_PCB_LAYER_STACK:
                        ModificationKind = TModificationKind.DM_RuleSupportObject_Remove;
                        break;
                    case TWorkspaceObjectId.DM_BOARD_STRATEGY:
                        ModificationKind = TModificationKind.DM_Strategy_Remove;
                        break;
                    case TWorkspaceObjectId.DM_SPLIT_PLANE:
                        ModificationKind = TModificationKind.DM_SplitPlane_RemoveFromParent;
                        break;
                    case TWorkspaceObjectId.DM_NET_SCOPE_CLASS:
                        ModificationKind = TModificationKind.DM_NetScopeClass_RemoveFromParent;
                        break;
                    default:
                        // Catches parameter variations whose object kind is not
                        // DM_PARAMETER_VARIATION. Any other unlisted member leaves
                        // ModificationKind as the base constructor set it.
                        if (MemberObject is IParameterVariation)
                            ModificationKind = TModificationKind.eModification_RemoveParameter;
                        break;
                }
            }
        }

        private TModificationKind GetModificationKind_RemoveNet()
        {
            // A net is a class member only inside a net class or net scope class; otherwise the
            // plain net kind is used.
            TWorkspaceObjectId parentKind = (TWorkspaceObjectId)ParentObject.DM_ObjectKind();
            if (parentKind == TWorkspaceObjectId.DM_NET_SCOPE_CLASS
                || parentKind == TWorkspaceObjectId.eIdNetClass
                || parentKind == TWorkspaceObjectId.DM_NCL)
                return TModificationKind.DM_Class_RemoveNet;
            else
                return TModificationKind.DM_Net;
        }

        public override int ImageIndex()
        {
            // Uses the member's icon, falling back to the base icon when MemberObject is null.
            if (MemberObject != null)
                return MemberObject.DM_ImageIndex();
            else
                return base.ImageIndex();
        }

        public override string GetVerbString()
        {
            return "Remove";
        }


        public override string GetAffectedObjectDescriptorString()
        {
            return MemberObject.DM_ShortDescriptorString() + " from " + ParentObject.DM_ShortDescriptorString();
        }

        public override string GetAffectedDocumentDescriptorString()
        {
            // The source-module text is appended in parentheses only when GetAdvInfo returns a
            // non-empty string; otherwise the base descriptor is returned unchanged.
            string descriptor = base.GetAffectedDocumentDescriptorString();
            string advInfo = GetAdvInfo();

            if (!string.IsNullOrEmpty(advInfo))
                descriptor = descriptor + " (" + advInfo + ")";

            return descriptor;

            string GetAdvInfo()
            {
                string advInfo = string.Empty;

                // A system-design parent is itself the module. Otherwise the owning module is
                // looked up only when the parent's owner document is a schematic project or a
                // board-level project. Any other owner, or none, leaves the text empty.
                if ((TWorkspaceObjectId)ParentObject.DM_ObjectKind() == TWorkspaceObjectId.DM_SYSTEM_DESIGN)
                {
                    advInfo = ChangeManagerUtils.GetSourceStrFromSdModule((IDM_SystemDesignModule) ParentObject, "From ");
                }
                else
                {
                    IDocument doc = ParentObject.DM_OwnerDocument();
                    if (doc != null && ((TWorkspaceObjectId) doc.DM_ObjectKind() == TWorkspaceObjectId.DM_SCH_PROJECT
                        || (TWorkspaceObjectId) doc.DM_ObjectKind() == TWorkspaceObjectId.eIdProjectBoardLevel))
                    {
                        advInfo = ChangeManagerUtils.GetSourceStrFromSdModule(DMObjectHelper.FindOwnerModule(doc,ParentObject), "From ");
                    }
                }

                return advInfo;
            }

        }


        public override string GetDirectionDescriptorString()
        {
            return "In";
        }
        public override bool ECO_Action(TECO_Mode aMode)
        {
            // Loads for the mode and parent before removing. Modification_RemoveParameterVariation
            // overrides this method and skips the step.
            LoadDocument(aMode, ParentObject);

            return DMObjectHelper.ECO_RemoveMemberFromObject(TargetDocument, aMode, MemberObject, ParentObject);
        }

        /// <summary>
        /// Cross-probing pairs the member as the first object with its parent as the second, and
        /// the two descriptor methods below label them in the same order.
        /// </summary>
        public override IDMObject GetState_CrossProbeObject1()
        {
            return MemberObject;
        }

        public override IDMObject GetState_CrossProbeObject2()
        {
            return ParentObject;
        }

        public override string GetCrossProbeDescriptor1()
        {
            return MemberObject.DM_ObjectKindString() + " To Remove";
        }
        public override string GetCrossProbeDescriptor2()
        {
            return "Parent " + ParentObject.DM_ObjectKindString();
        }
    }
}
