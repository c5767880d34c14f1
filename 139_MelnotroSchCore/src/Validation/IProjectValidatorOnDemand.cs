/*
 * Declares a single on-demand validation start with the same parameters as
 * IProjectValidator.Start, in a separate interface not derived from it.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Validation;
using Melnotro.Sch.Interfaces.Validation;

namespace Melnotro.Sch.Core.Validation;
public interface IProjectValidatorOnDemand
{
    void Start(
        ProjectData project,
        IErrorReportingOptions errorReportingOptions,
        IERCConnectionMatrix ercConnectionMatrix,
        ICompiledData compiledData,
        IViolationsManager violationsManager);
}
