/*
 * Base for records tied to one primitive. It requires a non-null primitive and exposes it to
 * subclasses and callers through GetPrimitive.
 */
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.HealthChecker.Records
{
    using System;

    [ExcludeFromCodeCoverage]
    public class HealthCheckPrimitiveRecord
        : HealthCheckRecord, RT_PCB.IPCB_HealthCheckPrimitiveRecord
    {
        private readonly RT_PCB.IPCB_Primitive primitive;

        /// <summary>
        /// A null primitive throws ArgumentNullException, so GetPrimitive never returns null.
        /// </summary>
        public HealthCheckPrimitiveRecord(RT_PCB.THealthCheckId argCheckId, int argViolationsCount, RT_PCB.IPCB_Primitive argPrimitive)
            : base(argCheckId, argViolationsCount) =>
            primitive = argPrimitive ?? throw new ArgumentNullException(nameof(argPrimitive));

        public RT_PCB.IPCB_Primitive GetPrimitive() => primitive;
    }
}
