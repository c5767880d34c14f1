namespace Melnotro.Sch.Validation.Checks
{
    /// <summary>
    /// A schematic design check; the violations checker takes the check classes of this
    /// interface's namespace and below.
    /// </summary>
    public interface ISchViolationCheck
    {
    }

    /// <summary>
    /// A check that takes long (the vault's revisions): run in the checker's long checks, apart
    /// from the schematic checks.
    /// </summary>
    public interface ILongRunningCheck
    {
    }
}
