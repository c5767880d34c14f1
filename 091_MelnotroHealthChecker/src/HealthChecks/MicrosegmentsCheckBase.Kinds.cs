namespace Melnotro.HealthChecker.HealthChecks
{
    /// <summary>
    /// The microsegment checks' common part stands for the board, copper and graphics checks, which
    /// each say which regions they check (the part the class's other file calls).
    /// </summary>
    public abstract partial class MicrosegmentsCheckBase
    {
        protected abstract bool IsRegionTypeForCheck(IAgileObject argPrimitive);
    }
}
