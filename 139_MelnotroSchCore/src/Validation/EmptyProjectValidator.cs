/*
 * A validator that does nothing: all three IProjectValidator entry points accept the project,
 * options, compiled data and violations manager and return at once, without running any check or
 * touching any violation.
 */
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Interfaces.Validation;

namespace Melnotro.Sch.Core.Validation
{
    /// <summary>
    /// Usable wherever an IProjectValidator is required but no electrical rule checks should run.
    /// </summary>
    public class EmptyProjectValidator : IProjectValidator
    {
        public void Start(ProjectData project, IErrorReportingOptions errorReportingOptions, IERCConnectionMatrix ercConnectionMatrix, ICompiledData compiledData, IViolationsManager violationsManager)
        {
        }

        public void StartIfNeeded(ProjectData project, IErrorReportingOptions errorReportingOptions, IERCConnectionMatrix ercConnectionMatrix, bool wereErrorLevelsModified, ICompiledData compiledData, IViolationsManager violationsManager)
        {
        }

        public void StartLongRunning(ProjectData project, IErrorReportingOptions errorReportingOptions, IERCConnectionMatrix ercConnectionMatrix, ICompiledData compiledData, IViolationsManager violationsManager)
        {
        }
    }
}
