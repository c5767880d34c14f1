/*
 * Changes a component implementation through the three ECO modes, and the only modification kind
 * it accepts is a parameter change. Check-support looks at the kind alone. Validate and perform
 * resolve the data-model objects to schematic implementations through the project's unified data
 * model. Perform has a fallback that searches the owning part's schematic component by model name.
 * It then copies the reference implementation onto the target between begin and end modify
 * messages sent to the target's owner component.
 */
using System;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using RT_Workspace;
using Rt_UnifiedDataModel;
using SCHInterfaces;
using static Rt_Schematic.Consts;
using static RT_Workspace.TECO_Mode;
using static RT_Workspace.TModificationKind;

namespace Melnotro.Har.Base.ECO
{
    public class HarnessImplementationECOBase : HarnessObjectECOBase
    {
        private const ushort BeginModifyMessage = 2;
        private const ushort EndModifyMessage = 3;

        public HarnessImplementationECOBase(ISchDocument document, IRobotManager robotManager, Action<string, RT_ClientServerInterface.TErrorLevel> addMessage)
            : base(document, robotManager, addMessage)
        {
        }

        /// <summary>
        /// The mode picks the step; any value other than check-support, validate or perform throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public bool ChangeObject(TECO_Mode mode, TModificationKind kind, IComponentImplementation implementationToChange, IComponentImplementation referenceImplementation)
        {
            switch (mode)
            {
                case eCO_CheckSupport:
                    return ChangeHarnessImplementation_CheckSupport(kind);
                case eCO_Validate:
                    return ChangeHarnessImplementation_Validate(kind, implementationToChange, referenceImplementation);
                case eCO_Perform:
                    return ChangeHarnessImplementation_Perform(kind, implementationToChange, referenceImplementation);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Only mk_ChangeParameters is reported as supported; every other modification kind returns
        /// false, so validate and perform also reject it.
        /// </summary>
        private bool ChangeHarnessImplementation_CheckSupport(TModificationKind kind)
        {
            // supported modifications
            if (kind == mk_ChangeParameters)
            {
                return true;
            }

            return false;
        }

        private bool ChangeHarnessImplementation_Validate(TModificationKind kind, IComponentImplementation implementationToChange, IComponentImplementation referenceImplementation)
        {
            return kind == mk_ChangeParameters
                   && ChangeHarnessImplementation_Validate_UpdateImplementationValues(implementationToChange, referenceImplementation);
        }

        /// <summary>
        /// Both implementations must resolve directly to schematic IImplementation objects; this
        /// check has no fallback through the owning part. When the project or its data model is
        /// missing, the wrapper's Value is null and the result is false.
        /// </summary>
        private bool ChangeHarnessImplementation_Validate_UpdateImplementationValues(IComponentImplementation implementationToChange, IComponentImplementation referenceImplementation)
        {
            using (var wrapper = GetUnifiedDataModelWrapper(implementationToChange))
            {
                IUnifiedDataModel unifiedDataModel = wrapper.Value;
                return unifiedDataModel != null
                       && unifiedDataModel.SupportsInterface(implementationToChange.DM_SchHandle(), out var schObject) && schObject is IImplementation
                       && unifiedDataModel.SupportsInterface(referenceImplementation.DM_SchHandle(), out var refSchObject) && refSchObject is IImplementation;
            }
        }

        private bool ChangeHarnessImplementation_Perform(TModificationKind kind, IComponentImplementation implementationToChange, IComponentImplementation referenceImplementation)
        {
            return kind == mk_ChangeParameters
                   && ChangeHarnessImplementation_Perform_UpdateImplementationValues(implementationToChange, referenceImplementation);
        }

        private bool ChangeHarnessImplementation_Perform_UpdateImplementationValues(IComponentImplementation implementationToChange, IComponentImplementation referenceImplementation)
        {
            using (var wrapper = GetUnifiedDataModelWrapper(implementationToChange))
            {
                IUnifiedDataModel unifiedDataModel = wrapper.Value;
                // The reference has to resolve directly, because its schematic object is the
                // source of the copy.
                if (unifiedDataModel == null
                    || !unifiedDataModel.SupportsInterface(referenceImplementation.DM_SchHandle(), out var refSchObject)
                    || refSchObject is not IImplementation referenceSchImplementation)
                {
                    return false;
                }

                IImplementation schImplementationToChange;
                if (unifiedDataModel.SupportsInterface(implementationToChange.DM_SchHandle(), out var schObject)
                    && schObject is IImplementation intferfaceSchImplementationToChange)
                {
                    schImplementationToChange = intferfaceSchImplementationToChange;
                }
                else
                {
                    // Fallback when the target's handle does not resolve: take its part, resolve
                    // that to a schematic component, and look among the component's
                    // implementations for the target's model name. Any missing step returns false.
                    IPart part = implementationToChange.DM_Part();
                    if (part == null
                        || !unifiedDataModel.SupportsInterface(part.DM_SchHandle(), out var schPartObject)
                        || schPartObject is not ISchComponent ownerSchComponent
                        || (schImplementationToChange = FindSchImplementation(ownerSchComponent, implementationToChange.DM_ModelName())) == null)
                    {
                        return false;
                    }
                }

                return UpdateSchImplementation(schImplementationToChange, referenceSchImplementation);
            }
        }

        /// <summary>
        /// Scans only the component's immediate implementations and returns the first whose model
        /// name matches ignoring case, for example "res_0603" against "RES_0603", or null when none
        /// matches.
        /// </summary>
        private IImplementation FindSchImplementation(ISchComponent ownerSchComponent, string implementationModelName)
        {
            foreach (IImplementation schImplementation in SchIterator.GetObjects<IImplementation>(ownerSchComponent, RT_SchDataModel.TLookupDepth.eLD_Immediate, Rt_Schematic.TObjectId.eImplementation))
            {
                if (String.Equals(schImplementation.GetState_ModelName(), implementationModelName, StringComparison.OrdinalIgnoreCase))
                {
                    return schImplementation;
                }
            }

            return null;
        }

        private bool UpdateSchImplementation(IImplementation schImplementationToChange, IImplementation referenceSchImplementation)
        {
            // Both implementations must be held directly by schematic components; the target's
            // owner gets the modify messages and the reference's owner drives the locking
            // decision.
            if (schImplementationToChange.GetState_Container() is not ISchComponent ownerSchComponent
                || referenceSchImplementation.GetState_Container() is not ISchComponent referenceSchImplementationOwnerSchComponent)
            {
                return false;
            }

            // The finally block sends the end message even when locking or copying throws, so
            // every begin message is paired with an end message.
            RobotManager.SendMessage(ownerSchComponent, IntPtr.Zero, BeginModifyMessage, IntPtr.Zero);
            try
            {
                LockSchImplementationIfRequired(schImplementationToChange, referenceSchImplementationOwnerSchComponent, ownerSchComponent);

                // The copy from the reference also overwrites the current flag, so the target's
                // flag is saved first and restored afterwards; which implementation is current
                // does not change.
                bool lIsCurrent = schImplementationToChange.GetState_IsCurrent();
                referenceSchImplementation.I_CopyTo_ForgetOriginal(schImplementationToChange);
                schImplementationToChange.SetState_IsCurrent(lIsCurrent);

                // The rebuild comes after the flag is restored, so the component's list of current
                // implementations matches the final flags.
                ownerSchComponent.RebuildCurrentImplementationsList();
            }
            finally
            {
                RobotManager.SendMessage(ownerSchComponent, IntPtr.Zero, EndModifyMessage, IntPtr.Zero);
            }

            return true;
        }
    }
}
