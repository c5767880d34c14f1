/*
 * Runs the chosen check types over a project adapter and yields violations, using the given
 * reporting options and an optional limit.
 */
using System.Collections.Generic;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Sch.Interfaces.Validation;

namespace Melnotro.Har.Core.Validation;

public interface IHarnessViolationsChecker
{
    IEnumerable<IViolationBase> Run(
        ProjectAdapter projectAdapter,
        IReadOnlyList<HarnessViolationCheckType> checksTypes,
        IErrorReportingOptions errorReportingOptions,
        int? limitOfViolations);
}
