/*
 * Clears the selected functions of the schematic pin that corresponds to a system pin and stops
 * the pin name from being hidden as its function. It locates the pin through the cache by owner
 * reference designator and pin designator, and records a false result when the object is not a pin
 * adapter or no pin is found. The change is bracketed by begin and end modify broadcasts.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Interfaces.SystemDataModelInterfaces;
using Melnotro.Sch.Compilation.Adapters.System;
using Melnotro.Sch.Interfaces;

namespace Melnotro.Sch.Compilation.Synchronization.Modifications.System
{
    public class SdmModification_RemovePinFunction : SdmModification_PinFunction
    {
        public SdmModification_RemovePinFunction(RT_Workspace.IDMObject baseObject, RT_Workspace.IDMObject associatedBaseObject = null, Func<IEnumerable<RT_Workspace.IDMObject>> baseObjectsAllowedForAssociationFunc = null) : base(Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationKind.eRemovePinFunction, baseObject, associatedBaseObject, baseObjectsAllowedForAssociationFunc)
        {
        }

        public override void Execute(SdmCacheData cacheData)
        {
            base.Execute(cacheData);

            // A non-adapter object ends as executed with a false result and no message.
            if (!(Object.BaseObject is SystemPinAdapter systemPinAdapter))
            {
                Status = SdmModificationStatus.eExecuted;
                ExecutionResult = false;
                return;
            }

            // On failure the lookup returns null and supplies the message stored as
            // ExecutionMessage.
            var schPin = FindPinByComponentRefDesAndPinDesignator(systemPinAdapter.OwnerRefDesignator, systemPinAdapter.Designator, cacheData, out var errorMsg);
            if (schPin == null)
            {
                ExecutionMessage = errorMsg;
                Status = SdmModificationStatus.eExecuted;
                ExecutionResult = false;
                return;
            }

            // The end broadcast sits in finally so it is sent even if clearing throws; in that
            // case Status and ExecutionResult keep their earlier values.
            RobotManager.BroadcastBeginModifyMessage(schPin);

            try
            {
                schPin.ClearSelectedFunctions();
                schPin.SetState_HidePinNameAsFunction(false);

                ExecutionResult = true;
                Status = SdmModificationStatus.eExecuted;
            }
            finally
            {
                RobotManager.BroadcastEndModifyMessage(schPin);                
            }
        }
    }
}
