/*
 * Base for all harness checks: it passes its error kinds to ViolationCheckBase and keeps the
 * project from the last Visit(HarnessProject) for subclasses to read.
 */
using Melnotro.Har.Core.Design;
using Melnotro.Har.Validation.Checks;
using Melnotro.Sch.Layer2Base.Validation;
using RT_Workspace;

namespace Melnotro.Har.Validation.CheckEngine
{
    public abstract class HarnessViolationCheck : ViolationCheckBase, IHarnessViolationCheck
    {
        /// <summary>
        /// Null until Visit(HarnessProject) has been called.
        /// </summary>
        protected HarnessProject? Project { get; private set; }

        protected HarnessViolationCheck(params TErrorKind[] errorKinds) : base(errorKinds)
        {
        }

        public virtual void Visit(HarnessProject project)
        {
            Project = project;
        }
    }
}
