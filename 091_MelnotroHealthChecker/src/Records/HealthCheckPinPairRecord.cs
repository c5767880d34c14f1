/*
 * Record for a pin pair. It keeps the pair's name as its description, and its Fix deletes the pair
 * through an optional pin-pair manager.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.HealthChecker.Records
{

    [ExcludeFromCodeCoverage]
    public class HealthCheckPinPairRecord
        : HealthCheckPrimitiveRecord, RT_PCB.IPCB_HealthCheckPinPairRecord, RT_PCB.IPCB_HealthCheckRecordFixer
    {
        private readonly string description;
        private readonly RT_PCB.IPCB_PinPairsManager pinPairManager;

        public HealthCheckPinPairRecord(RT_PCB.THealthCheckId argCheckId, int argViolationsCount, 
            RT_PCB.IPCB_PinPair argPinPair, RT_PCB.IPCB_PinPairsManager argPinPairManager = null)
            : base(argCheckId, argViolationsCount, argPinPair as RT_PCB.IPCB_Primitive)
        {
            description = argPinPair.GetState_Name();
            pinPairManager = argPinPairManager;
        }

        public string GetDescription() => description;

        public bool Fix()
        {
            var primitive = GetPrimitive();

            if (null == primitive || primitive.I_ObjectAddress() == IntPtr.Zero)
            {
                return false;
            }
            else
            {
                // With no manager nothing is deleted, yet Fix still returns true.
                pinPairManager?.Delete(primitive as RT_PCB.IPCB_PinPair);
            }

            return true;
        }

        public bool IsUndoRedoHandledByImpl() => false;
    }
}
