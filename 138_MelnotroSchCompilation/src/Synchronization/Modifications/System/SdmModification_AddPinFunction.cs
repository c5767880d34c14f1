/*
 * Assigns a system pin's function to the matching schematic pin. The pin is found through the
 * cache by the associated pin's owner designator and pin designator. The function is added to the
 * pin's defined functions unless it is already there, and then it becomes the only selected
 * function. All edits to the pin sit inside one RobotManager begin/end bracket.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.System;
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Compilation.Synchronization.Modifications.System
{
    public class SdmModification_AddPinFunction : SdmModification_PinFunction
    {
        public SdmModification_AddPinFunction(IDMObject baseObject, IDMObject associatedBaseObject, Func<IEnumerable<IDMObject>>? baseObjectsAllowedForAssociationFunc = null)
            : base(Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationKind.eAddPinFunction, baseObject, associatedBaseObject, baseObjectsAllowedForAssociationFunc)
        {
        }

        public override void Execute(SdmCacheData cacheData)
        {
            base.Execute(cacheData);

            // The target must be a system pin and the associated object must wrap a
            // SystemPinAdapter. Otherwise the modification ends as executed and failed, with no
            // message.
            if (Object.BaseObject is not ISystemPin systemPin || AssociatedObject is not SdmModificationObject {BaseObject: SystemPinAdapter associatedPin})
            {
                Status = Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationStatus.eExecuted;
                ExecutionResult = false;
                return;
            }

            ISchPin? matchingPin;
            // On a failed lookup the helper's message is copied; it names either the missing
            // component designator or the missing pin, or it is null when the document or pin
            // could not be used.
            if ((matchingPin = FindPinByComponentRefDesAndPinDesignator(
                    associatedPin.OwnerRefDesignator,
                    associatedPin.Designator,
                    cacheData,
                    out string? errorMessage)) == null)
            {
                ExecutionMessage = errorMessage;
                Status = Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationStatus.eExecuted;
                ExecutionResult = false;
                return;
            }

            RobotManager.BroadcastBeginModifyMessage(matchingPin);
            try
            {
                int definedFunctionsCount = matchingPin.GetDefinedFunctionsCount();
                bool addFunction = true;
                // Defined functions are indexed from 1 up to the count inclusive. The comparison
                // ignores case, so "SPI_CLK" and "spi_clk" count as the same and no duplicate is
                // added.
                for (int i = 1; i <= definedFunctionsCount; ++i)
                {
                    if (matchingPin.GetDefinedFunction(i).EqualsIgnoreCase(systemPin.DM_Function()))
                    {
                        addFunction = false;
                        break;
                    }
                }

                if (addFunction)
                    matchingPin.AddDefinedFunction(systemPin.DM_Function());

                // After resolution activity selecting function defined by author should hide pin name as function (whether or not it was defined by component author or user).
                matchingPin.SetState_HidePinNameAsFunction(true);

                // Clearing first leaves the new function as the single selection, whatever was
                // selected before.
                matchingPin.ClearSelectedFunctions();
                matchingPin.AddSelectedFunction(systemPin.DM_Function());
                ExecutionResult = true;
                Status = Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationStatus.eExecuted;
            }
            finally
            {
                RobotManager.BroadcastEndModifyMessage(matchingPin);
            }
        }
    }
}
