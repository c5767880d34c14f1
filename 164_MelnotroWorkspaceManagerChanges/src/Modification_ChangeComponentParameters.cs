/*
 * Describes a change to component parameters built from a list of parameter differences. Applying
 * the change is left to Modification_ChangeObject. This class overrides only the icon and the
 * description, and the description lists the affected parameter names.
 */
using System.Collections.Generic;
using Melnotro.Dxp.Classes;
using DMObjectInteraction.Interfaces;
using IComponentParametersChange = Differences.Interfaces.IComponentParametersChange;
using RT_Workspace;
using System;
using System.Linq;

namespace Melnotro.WorkspaceManager.Changes
{
    class Modification_ChangeComponentParameters : Modification_ChangeObject
    {
        /// <summary>
        /// Parameter differences behind this modification; it may be null, in which case the base
        /// description is used.
        /// </summary>
        private List<IComponentParametersChange> changes;

        public Modification_ChangeComponentParameters(IDocument aTargetDocument, TModificationKind aModificationKind, IDMObject aObjectToChange, IDMObject aReferenceObject, List<IComponentParametersChange> aChanges, IUpdateParameterOptions aUpdateParameterOptions)
            : base(aTargetDocument, aModificationKind, aObjectToChange, aReferenceObject, aUpdateParameterOptions)
        {
            changes = aChanges;

            // Must follow the assignment of changes, because the description reads that list; if
            // the order were swapped, the details would fall back to the base text.
            ModificationDetails = GetAffectedObjectDescriptorString();

        }

        public override int ImageIndex()
        {
            // The parameter icon is used only for eModification_ChangeComponentParameters; other
            // kinds sharing this class keep the base image.
            if (this.ModificationKind == TModificationKind.eModification_ChangeComponentParameters)
                return Core.WMBasicTypes.ImageIndicesForObjects[(int)(TWorkspaceObjectId.eIdParameter)];
            else
                return base.ImageIndex();
        }

        public override string GetAffectedObjectDescriptorString()
        {
            // for now only parameters get changed within this modifications. 
            // however, there are different modifications using this class. if the class really needs to change 
            // for different objects these lines need to get refactored to support those additions
            if (ModificationKind != TModificationKind.eModification_ChangeComponentParameters || changes == null)
                return base.GetAffectedObjectDescriptorString();

            List<string> parameterNames = new List<string>();

            // Gives "Name" when the configuration name is null or empty, otherwise "Name:Config",
            // for example "Voltage:Alt".
            string BuildParameterFullName(IParameter aParameter)
            {
                string configName = aParameter.DM_ConfigurationName();
                if (string.IsNullOrEmpty(configName))
                {
                    return aParameter.DM_Name();
                }
                return aParameter.DM_Name() + ":" + configName;
            }

            // Names from both the target and the reference side are collected;
            // AddToSortedIgnoreDuplicate is given StringComparer.OrdinalIgnoreCase, so names
            // differing only in case compare equal.
            foreach (IComponentParametersChange c in changes)
            {
                if (c.GetTargetParameter() != null)
                    parameterNames.AddToSortedIgnoreDuplicate(BuildParameterFullName(c.GetTargetParameter()), StringComparer.OrdinalIgnoreCase);

                if (c.GetReferenceParameter() != null)
                    parameterNames.AddToSortedIgnoreDuplicate(BuildParameterFullName(c.GetReferenceParameter()), StringComparer.OrdinalIgnoreCase);
            }

            // The count is changes.Count rather than the number of names, so two changes to
            // "Value" on "C1" give "2 parameter change(s) (Value) In C1".
            return String.Format("{0} parameter change(s) ({1}) In {2}", changes.Count, String.Join(", ", parameterNames), objectToChange.DM_ShortDescriptorString());
        }
    }
}
