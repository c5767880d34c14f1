/*
 * Supplies the checker that runs harness violation checks.
 */
namespace Melnotro.Har.Core.Validation;

public interface IHarnessViolationsCheckerProvider
{
    IHarnessViolationsChecker GetViolationsChecker();
}
