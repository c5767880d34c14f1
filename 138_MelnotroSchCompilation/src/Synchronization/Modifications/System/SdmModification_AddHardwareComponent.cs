/*
 * Links a system hardware component to the schematic component chosen for it. It adds a hidden,
 * system-read-only SDM_Ref_Designator parameter holding the hardware designator and records the
 * link in the shared cache. It then clears selected pin functions, in one modify bracket for a
 * single-part component or in one bracket per sub-part otherwise. Each edit sits between
 * RobotManager begin and end broadcasts, and the end is sent from a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Compilation.Adapters;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Sch.Compilation.Synchronization.Modifications.System
{
    public class SdmModification_AddHardwareComponent : SdmModification
    {
        public SdmModification_AddHardwareComponent(IDMObject baseObject, IDMObject suggestedBaseObject, Func<IEnumerable<IDMObject>> baseObjectsAllowedForAssociationFunc)
            : base(Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationKind.eAddHardwareComponent, baseObject, suggestedBaseObject, baseObjectsAllowedForAssociationFunc)
        {
        }

        public override void Execute(SdmCacheData cacheData)
        {
            base.Execute(cacheData);

            // A target that is not a hardware component ends as executed and failed, with no
            // message.
            if (Object.BaseObject is not ISystemHardwareComponent hardwareComponent)
            {
                Status = Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationStatus.eExecuted;
                ExecutionResult = false;
                return;
            }

            // With no chosen component, Status is left unchanged, so a pending modification stays
            // pending and can run again after a component is picked. The message names the
            // hardware designator.
            if (AssociatedObject is not SdmModificationObject {BaseObject: ComponentAdapter sourceComponent})
            {
                ExecutionResult = false;
                ExecutionMessage = string.Format(Resources.ChooseComponentThatShouldImplementHardwareComponentMsg, hardwareComponent.DM_Designator());
                return;
            }

            // The owner document of sub-part 0 is loaded if needed. If loading fails, the
            // modification ends as executed and failed.
            var document = sourceComponent.DM_SubParts(0).DM_OwnerDocument();
            if (!document.DM_DocumentIsLoaded() && !document.DM_LoadDocument())
            {
                Status = Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationStatus.eExecuted;
                ExecutionResult = false;
                return;
            }

            // The parameter is added to the schematic component that owns the adapter's source
            // object.
            if (sourceComponent.GetSourceObject().GetOwner() is not ISch_Component sourceComponentOwner)
            {
                Status = Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationStatus.eExecuted;
                ExecutionResult = false;
                return;
            }

            RobotManager.BroadcastBeginModifyMessage(sourceComponentOwner);
            try
            {
                // Success is taken from Add_Parameter's return value. On failure no cache entry is
                // written and the result is false.
                if (sourceComponentOwner.Add_Parameter("SDM_Ref_Designator", hardwareComponent.DM_Designator(), out var parameter))
                {
                    parameter.SetState_IsHidden(true);
                    parameter.SetState_ReadOnlyState(TParameter_ReadOnlyState.proREADONLYSTATE_SYSTEM);
                    // Keeps the cache in step with the new parameter, so later pin-function
                    // modifications that use this cache can find the component by designator.
                    cacheData.RefDesignatorToComponent[hardwareComponent.DM_Designator()] = sourceComponent;

                    // A single-part component is handled inside the bracket already open on its
                    // owner, using sub-part 1.
                    if (sourceComponent.DM_SubPartCount() == 1)
                        // After adding an HCP selection should be empty.
                        DeselectPinFunctionsForSubPart(sourceComponent.Pins, subPartId: 1);

                    ExecutionResult = true;
                }
                else
                {
                    ExecutionResult = false;
                }

                Status = Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationStatus.eExecuted;
            }
            finally 
            {
                RobotManager.BroadcastEndModifyMessage(sourceComponentOwner);
            }

            // After adding an HCP selection should be empty.
            if (ExecutionResult == true && sourceComponent.DM_SubPartCount() > 1)
            {
                // Each sub-part's schematic component gets its own modify bracket, and its pins
                // are picked by that part's current part ID, so each pass touches only one
                // sub-part's pins.
                var parts = sourceComponent.SubParts.Select(part => part.GetSourceObject().GetOwner()).OfType<ISch_Component>();
                foreach (var part in parts)
                {
                    RobotManager.BroadcastBeginModifyMessage(part);
                    try
                    {
                        DeselectPinFunctionsForSubPart(sourceComponent.Pins, part.GetState_CurrentPartID());
                    }
                    finally
                    {
                        RobotManager.BroadcastEndModifyMessage(part);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the pins whose part ID equals subPartId (for example, 2 keeps only the second
        /// part's pins) and maps them to schematic pins, skipping any whose owner is not an
        /// ISchPin. For each one it clears the selected functions and turns off hiding the pin name
        /// as function.
        /// </summary>
        private static void DeselectPinFunctionsForSubPart(List<NetItemPinAdapter> allPins, int subPartId)
        {
            var pins = allPins
                .Where(pin => pin.DM_PartID() == subPartId)
                .Select(pin => pin.GetSourceObject().GetOwner())
                .OfType<SCHInterfaces.ISchPin>();
            foreach (var pin in pins)
            {
                pin.ClearSelectedFunctions();
                pin.SetState_HidePinNameAsFunction(false);
            }
        }
    }
}
