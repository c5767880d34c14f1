namespace Melnotro.HealthChecker.HealthChecks.Common
{
    /// <summary>
    /// What a check shares over all the objects it checks on a board (the rules, the layer stacks'
    /// drill pairs, the fixer ...); each check reads its own kind.
    /// </summary>
    public interface IHealthCheckCommonContext
    {
    }

    /// <summary>
    /// What a check found on one object beyond its count (the microsegments, the fonts, the
    /// intersections), which the check's record shows.
    /// </summary>
    public interface IHealthCheckUniqueContext
    {
    }

    /// <summary>
    /// A check that finds a board either healthy or not (one violation at most), reported so.
    /// </summary>
    public interface IBoolHealthCheck
    {
    }
}
