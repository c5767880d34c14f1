namespace Melnotro.Har.Validation.Checks
{
    /// <summary>
    /// A harness check; its namespace is where the checker looks for the check classes (this one and
    /// the wiring diagram's and layout drawing's nested ones).
    /// </summary>
    public interface IHarnessViolationCheck
    {
    }
}
