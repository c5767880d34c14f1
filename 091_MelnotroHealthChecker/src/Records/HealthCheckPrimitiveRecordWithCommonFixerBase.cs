/*
 * Base for records whose repair is delegated to a shared CommonFixer rather than done per record.
 * Subclasses add only their constructors.
 */
using System;
using Melnotro.HealthChecker.HealthChecks.Common;

using static System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute;

namespace Melnotro.HealthChecker.Records
{

    internal class HealthCheckPrimitiveRecordWithCommonFixerBase
        : HealthCheckPrimitiveRecord, RT_PCB.IPCB_HealthCheckRecordFixer
    {
        private readonly CommonFixer commonFixer;

        /// <summary>
        /// A null fixer throws ArgumentNullException, so Fix always has a fixer to call.
        /// </summary>
        public HealthCheckPrimitiveRecordWithCommonFixerBase(RT_PCB.THealthCheckId argCheckId, int argViolationsCount,
            RT_PCB.IPCB_Primitive argPrimitive, CommonFixer argCommonFixer) : base(argCheckId, argViolationsCount, argPrimitive)
            => commonFixer = argCommonFixer ?? throw new ArgumentNullException(nameof(commonFixer));
        
        /// <summary>
        /// Always returns true after delegating to the shared fixer.
        /// </summary>
        public bool Fix()
        {
            commonFixer.Fix();
            return true;
        }

        /// <summary>
        /// Returns true, whereas the records that edit or remove primitives themselves return
        /// false.
        /// </summary>
        public bool IsUndoRedoHandledByImpl() => true;
    }
}
