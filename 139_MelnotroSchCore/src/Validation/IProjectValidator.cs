/*
 * Declares three ways to start validating a project. Each takes the project data, reporting
 * options, an ERC connection matrix, compiled data and a violations manager. Start and
 * StartLongRunning share one parameter list. StartIfNeeded adds a flag saying whether error levels
 * were modified.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Validation;
using Melnotro.Sch.Interfaces.Validation;

namespace Melnotro.Sch.Core.Validation;
public interface IProjectValidator
{
    void Start(
        ProjectData project,
        IErrorReportingOptions errorReportingOptions,
        IERCConnectionMatrix ercConnectionMatrix,
        ICompiledData compiledData,
        IViolationsManager violationsManager);

    void StartIfNeeded(
        ProjectData project,
        IErrorReportingOptions errorReportingOptions,
        IERCConnectionMatrix ercConnectionMatrix,
        bool wereErrorLevelsModified,
        ICompiledData compiledData,
        IViolationsManager violationsManager);

    void StartLongRunning(
        ProjectData project,
        IErrorReportingOptions errorReportingOptions,
        IERCConnectionMatrix ercConnectionMatrix,
        ICompiledData compiledData,
        IViolationsManager violationsManager);
}
