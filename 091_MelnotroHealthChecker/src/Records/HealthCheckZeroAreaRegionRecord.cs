/*
 * Record for a zero-area region. Its Fix removes the region from the board that owns it.
 */
using System;

namespace Melnotro.HealthChecker.Records
{

    public class HealthCheckZeroAreaRegionRecord
        : HealthCheckPrimitiveRecord, RT_PCB.IPCB_HealthCheckRecordFixer
    {
        public HealthCheckZeroAreaRegionRecord(RT_PCB.THealthCheckId argCheckId, int argViolationsCount, RT_PCB.IPCB_Primitive argPrimitive)
            : base(argCheckId, argViolationsCount, argPrimitive)
        {}

        public int GetCount() => GetViolationsCount();

        public bool Fix()
        {
            var primitive = GetPrimitive();

            // Besides a missing object, any primitive that is not an IPCB_Region2 is refused, so
            // only regions are removed.
            if (null == primitive || primitive.I_ObjectAddress() == IntPtr.Zero || !(primitive is RT_PCB.IPCB_Region2))
            {
                return false;
            }

            (primitive.GetState_Board() as PCBInterfaces.IPCB_Board2)?.RemovePCBObject(primitive);

            return true;
        }

        /// <summary>
        /// Returning false leaves undo/redo to the caller.
        /// </summary>
        public bool IsUndoRedoHandledByImpl() => false;
    }
}
