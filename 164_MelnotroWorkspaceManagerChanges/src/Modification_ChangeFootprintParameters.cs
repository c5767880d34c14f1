/*
 * Describes a change to footprint parameters, keeping an adapter of the affected PCB parameters.
 * Applying the change is left to Modification_ChangeObject. This class overrides only the icon and
 * the description, and the description names each parameter found in the adapter.
 */
using RT_InterfaceListAdapter;
using RT_Workspace;
using Melnotro.Dxp.Classes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.WorkspaceManager.Changes
{
    class Modification_ChangeFootprintParameters : Modification_ChangeObject
    {
        /// <summary>
        /// Adapter over the affected parameters; entries that are not IPCB_Parameter are skipped
        /// when names are collected, and a null adapter gives the base description.
        /// </summary>
        private IInterfaceListAdapter affectedParameters;

        public Modification_ChangeFootprintParameters(
            IDocument aTargetDocument,
            TModificationKind aModificationKind,
            IDMObject aObjectToChange,
            IDMObject aReferenceObject,
            IInterfaceListAdapter aAffectedParameters,
            IUpdateParameterOptions aUpdateParameterOptions) : base(aTargetDocument, aModificationKind, aObjectToChange, aReferenceObject, aUpdateParameterOptions)
        {
            affectedParameters = aAffectedParameters;

            // Must run after affectedParameters is stored, since the description reads it;
            // otherwise the base text would be used.
            ModificationDetails = GetAffectedObjectDescriptorString();
        }

        public override int ImageIndex()
        {
            if (ModificationKind == TModificationKind.eModification_ChangeFootprintParameters)
                return Core.WMBasicTypes.ImageIndicesForObjects[(int)(TWorkspaceObjectId.eIdParameter)];
            else
                return base.ImageIndex();
        }

        public override string GetAffectedObjectDescriptorString()
        {
            // for now only parameters get changed within this modifications. 
            // however, there are different modifications using this class. if the class really needs to change 
            // for different objects these lines need to get refactored to support those additions
            if (ModificationKind != TModificationKind.eModification_ChangeFootprintParameters || affectedParameters == null)
                return base.GetAffectedObjectDescriptorString();

            List<string> parameterNames = new List<string>();

            for (int i = 0, count = affectedParameters.GetCount(); i < count; ++i)
            {
                // The as-cast yields null for entries of other types, which are then left out of
                // the name list.
                RT_PCB.IPCB_Parameter pParameter = affectedParameters.Get(i) as RT_PCB.IPCB_Parameter;
                if (pParameter != null)
                {
                    // DXP.StringUtils.Unnull is applied to each name before it is inserted with
                    // the case-insensitive comparer.
                    parameterNames.AddToSortedIgnoreDuplicate(DXP.StringUtils.Unnull(pParameter.GetName()), StringComparer.OrdinalIgnoreCase);
                }
            }

            // The count comes from the adapter, not from parameterNames, so skipped entries and
            // repeated names still count; for example, three entries of which one is not a
            // parameter give "3 parameter change(s)" with at most two names listed.
            return String.Format("{0} parameter change(s) ({1}) In {2}", affectedParameters.GetCount(), String.Join(", ", parameterNames), objectToChange.DM_ShortDescriptorString());
        }
    }
}
