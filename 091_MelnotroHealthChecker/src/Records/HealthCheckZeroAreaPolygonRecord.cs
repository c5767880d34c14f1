/*
 * Record for a zero-area polygon. Its Fix removes the polygon from the board that owns it.
 */
using System;

namespace Melnotro.HealthChecker.Records
{

    public class HealthCheckZeroAreaPolygonRecord
        : HealthCheckPrimitiveRecord, RT_PCB.IPCB_HealthCheckRecordFixer
    {
        public HealthCheckZeroAreaPolygonRecord(RT_PCB.THealthCheckId argCheckId, int argViolationsCount, 
            RT_PCB.IPCB_Primitive argPrimitive) : base(argCheckId, argViolationsCount, argPrimitive)
        {}

        public int GetCount() => GetViolationsCount();

        /// <summary>
        /// Returns false when the primitive is gone. If the owning board is not an IPCB_Board2,
        /// nothing is removed but Fix still returns true.
        /// </summary>
        public bool Fix()
        {
            var primitive = GetPrimitive();

            if (null == primitive || primitive.I_ObjectAddress() == IntPtr.Zero)
            {
                return false;
            }
            else
            {
                (primitive.GetState_Board() as PCBInterfaces.IPCB_Board2)?.RemovePCBObject(primitive);
            }

            return true;
        }

        /// <summary>
        /// Returning false leaves undo/redo to the caller.
        /// </summary>
        public bool IsUndoRedoHandledByImpl() => false;
    }
}
