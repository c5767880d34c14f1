using System;

namespace Melnotro.Har.Core.Validation;

/// <summary>
/// Supplies the harness validation's rule checker (Melnotro.Har.Validation, which builds on this part,
/// so it is created by name); null when that part is not installed.
/// </summary>
public class HarnessViolationsCheckerProvider : IHarnessViolationsCheckerProvider
{
    private const string CheckerTypeName = "Melnotro.Har.Validation.CheckEngine.HarnessViolationsChecker, Melnotro.Har.Validation";

    public IHarnessViolationsChecker GetViolationsChecker()
    {
        var checkerType = Type.GetType(CheckerTypeName, false);
        return checkerType == null ? null : Activator.CreateInstance(checkerType) as IHarnessViolationsChecker;
    }
}
