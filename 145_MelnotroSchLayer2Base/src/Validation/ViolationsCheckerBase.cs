/*
 * Turns check results into reportable violations and ranks them. CollectCheckViolations gives each
 * violation its error level, drops those at NoReport and empties the check.
 * LimitAndOrderByRelevance then sorts a combined list by level and suppression and keeps the first
 * count entries.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Interfaces.Validation;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Sch.Layer2Base.Validation
{
    public class ViolationsCheckerBase
    {
        protected static void CollectCheckViolations(ViolationCheckBase check, List<IViolationBase> violations, IErrorReportingOptions reportingOptions, IERCConnectionMatrix ercConnectionMatrix)
        {
            foreach (var violation in check.GetViolations())
            {
                // Kinds in the connection-matrix set take their level from the Code1/Code2 pair.
                // All other kinds use the reporting options. The level is written onto the
                // violation itself, which is what the later ranking reads.
                violation.ErrorLevel = RT_Workspace.Consts.cErrorKindSetUseConnectionMatrix.Contains(violation.ErrorKind)
                    ? ercConnectionMatrix.ErrorLevel(violation.Code1, violation.Code2)
                    : reportingOptions.GetErrorLevelByErrorKind(violation.ErrorKind);
                if (violation.ErrorLevel != TErrorLevel.eErrorLevelNoReport)
                {
                    violations.Add(violation);
                }
            }
            check.ClearViolations();
        }

        /// <summary>
        /// Order violations by importance.
        /// Order criteria are following (descending):<br /> 
        /// 1. error level (assuming violations with error level None are removed)<br /> 
        /// 2. not suppressed violations
        /// </summary>
        public static IEnumerable<IViolationBase> LimitAndOrderByRelevance(IEnumerable<IViolationBase> violations, int count)
        {
            return violations.OrderByDescending(
                v =>
                {
                    if (v.ErrorLevel == TErrorLevel.eErrorLevelNoReport)
                        return v.IsSuppressed ? 0 : 1;

                    // The score is the level times two, plus one if the violation is not
                    // suppressed. A suppressed violation therefore ranks just below an
                    // unsuppressed one of the same level, yet above any lower level: 2L beats
                    // 2(L−1)+1. Ties keep their input order.
                    var result = (int)v.ErrorLevel * 2;
                    if (!v.IsSuppressed)
                    {
                        result += 1;
                    }
                    return result;
                }).Take(count);
        }
    }
}
