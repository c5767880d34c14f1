/*
 * Holds the violations that one validation check reports through AddViolation. A caller such as
 * CollectCheckViolations reads them in order through GetViolations and then empties the list with
 * ClearViolations, so the check can run again.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Interfaces.Validation;
using RT_Workspace;

namespace Melnotro.Sch.Layer2Base.Validation
{
    public abstract class ViolationCheckBase
    {
        protected ViolationCheckBase(TErrorKind[] errorKinds)
        {
            this.ErrorKinds = errorKinds;
        }

        public TErrorKind[] ErrorKinds { get; }

        private readonly List<IViolationBase> violations = new List<IViolationBase>();

        public virtual void Finish()
        {
        }

        public IEnumerable<IViolationBase> GetViolations()
        {
            // The sort is deferred and runs when the result is enumerated. The violation itself is
            // the key, so ViolationBase.CompareTo orders them by OrderByValue. Enumerating after
            // ClearViolations yields nothing.
            return violations.OrderBy(v => v);
        }

        protected void AddViolation(ViolationBase violation)
        {
            violations.Add(violation);
        }

        public void ClearViolations()
        {
            violations.Clear();
        }
    }
}
