/*
 * Declares running the chosen check types over compiled data with reporting options and a
 * connection matrix. Results come back either as a full list or as a sequence capped by a limit
 * and ordered by relevance.
 */
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Interfaces.Validation;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Validation;
public interface ISchViolationsChecker
{
    List<IViolationBase> Run(
        ICompiledData compiledData,
        IReadOnlyList<SchViolationCheckType> checksTypes,
        IErrorReportingOptions errorReportingOptions,
        IERCConnectionMatrix ercConnectionMatrix);

    IEnumerable<IViolationBase> RunLimitAndOrderByRelevance(
        ICompiledData compiledData,
        IReadOnlyList<SchViolationCheckType> checksTypes,
        IErrorReportingOptions errorReportingOptions,
        IERCConnectionMatrix ercConnectionMatrix,
        int limit);
}
