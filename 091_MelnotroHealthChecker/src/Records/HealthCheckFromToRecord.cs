/*
 * Record for a from-to connection. It captures the connection's identifier at construction, and
 * its Fix cancels the connection's primary warehouse registration on the board.
 */
using System.Diagnostics.CodeAnalysis;
using System;

namespace Melnotro.HealthChecker.Records
{

    [ExcludeFromCodeCoverage]
    public class HealthCheckFromToRecord
        : HealthCheckPrimitiveRecord, RT_PCB.IPCB_HealthCheckFromToRecord, RT_PCB.IPCB_HealthCheckRecordFixer
    {
        private readonly string identifier;
        private readonly PCBInterfaces.IPCB_Board2 board;

        public HealthCheckFromToRecord(RT_PCB.THealthCheckId argCheckId, int argViolationsCount, RT_PCB.IPCB_FromTo argFromTo,
            PCBInterfaces.IPCB_Board2 argBoard = null) : base(argCheckId, argViolationsCount, argFromTo)
        {
            identifier = argFromTo.GetState_Identifier();
            board = argBoard;
        }

        public string GetIdentifier() => identifier;

        /// <summary>
        /// Returns false when the from-to is gone (a null primitive or a zero native address).
        /// Otherwise it cancels the registration on the board given at construction and returns
        /// true.
        /// </summary>
        public bool Fix()
        {
            var fromTo = GetPrimitive() as RT_PCB.IPCB_FromTo;

            if (null == fromTo || fromTo.I_ObjectAddress() == IntPtr.Zero)
            {
                return false;
            }

            board.CancelPrimaryWarehouseRegistration(fromTo);

            return true;
        }

        /// <summary>
        /// Returning false leaves undo/redo to the caller.
        /// </summary>
        public bool IsUndoRedoHandledByImpl() => false;
    }
}
