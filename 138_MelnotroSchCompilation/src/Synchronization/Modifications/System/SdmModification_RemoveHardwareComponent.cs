/*
 * Undoes a hardware link by removing the SDM_Ref_Designator parameter from the associated
 * schematic component and dropping its entry from the shared cache. Each early exit marks the
 * modification executed and failed. The removal itself runs between RobotManager begin and end
 * broadcasts.
 */
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Compilation.Adapters;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Sch.Compilation.Synchronization.Modifications.System
{
    public class SdmModification_RemoveHardwareComponent : SdmModification
    {
        public SdmModification_RemoveHardwareComponent(IDMObject baseObject, IDMObject associatedBaseObject)
            : base(Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationKind.eRemoveHardwareComponent, baseObject, associatedBaseObject)
        {
        }

        public override void Execute(SdmCacheData cacheData)
        {
            base.Execute(cacheData);

            if (AssociatedObject is not SdmModificationObject {BaseObject: ComponentAdapter sourceComponent})
            {
                Status = Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationStatus.eExecuted;
                ExecutionResult = false;
                return;
            }

            var document = sourceComponent.DM_SubParts(0).DM_OwnerDocument();
            if (!document.DM_DocumentIsLoaded() && !document.DM_LoadDocument())
            {
                Status = Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationStatus.eExecuted;
                ExecutionResult = false;
                return;
            }

            // A component without the parameter has no link to remove, so it is reported as
            // failed.
            if (sourceComponent.GetSourceObject().GetOwner() is not ISch_Component sourceComponentOwner ||
                sourceComponentOwner.GetState_SchParameterByName("SDM_Ref_Designator") is not ISch_Parameter refDesignatorParameter)
            {
                Status = Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationStatus.eExecuted;
                ExecutionResult = false;
                return;
            }

            RobotManager.BroadcastBeginModifyMessage(sourceComponentOwner);
            try
            {
                // The result is whatever Remove_Parameter returns.
                ExecutionResult = sourceComponentOwner.Remove_Parameter(refDesignatorParameter);
                // The entry is removed by the parameter's text even when Remove_Parameter returned
                // false. A key that is missing from the dictionary is simply ignored.
                cacheData.RefDesignatorToComponent.Remove(refDesignatorParameter.GetState_Text());

                Status = Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationStatus.eExecuted;
            }
            finally
            {
                RobotManager.BroadcastEndModifyMessage(sourceComponentOwner);
            }
        }
    }
}
