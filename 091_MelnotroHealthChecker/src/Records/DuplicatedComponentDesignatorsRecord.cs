/*
 * Record for a component with a duplicated designator. Its repair is delegated to the
 * DynamicContext shared from DuplicatedComponentDesignatorsCheck.
 */
using System;

using static System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute;

namespace Melnotro.HealthChecker.Records
{

    internal class DuplicatedComponentDesignatorsRecord
        : HealthCheckPrimitiveRecord, RT_PCB.IPCB_HealthCheckRecordFixer
    {
        private readonly HealthChecks.DuplicatedComponentDesignatorsCheck.DynamicContext commonFixer;

        /// <summary>
        /// A null fixer throws ArgumentNullException, so Fix never runs without one.
        /// </summary>
        public DuplicatedComponentDesignatorsRecord(RT_PCB.THealthCheckId argCheckId, int argViolationsCount, 
            RT_PCB.IPCB_Component argComponent, HealthChecks.DuplicatedComponentDesignatorsCheck.DynamicContext argCommonFixer) 
            : base(argCheckId, argViolationsCount, argComponent) =>
            commonFixer = argCommonFixer ?? throw new ArgumentNullException(nameof(commonFixer));

        /// <summary>
        /// Always returns true once the shared fixer has run.
        /// </summary>
        public bool Fix()
        {
            commonFixer.Fix();
            return true;
        }

        /// <summary>
        /// Returns true, unlike the primitive-removing records, which return false.
        /// </summary>
        public bool IsUndoRedoHandledByImpl() => true;
    }
}
