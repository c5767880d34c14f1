/*
 * Harness violation base: subclasses pick the error kind, and both connection codes are
 * CC_NoReport.
 */
using Melnotro.Sch.Layer2Base.Validation;
using RT_Workspace;

namespace Melnotro.Har.Validation.Violations
{
    public abstract class HarnessViolation(TErrorKind errorKind) : ViolationBase(errorKind, TConnectionCode.CC_NoReport, TConnectionCode.CC_NoReport)
    {
    }
}
