/*
 * A ConstraintNet-derived constraint with no state of its own; Clone is overridden so copies keep
 * the ConstraintBus runtime type.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintBus : ConstraintNet, IConstraintBus
    {
        public ConstraintBus()
        {
        }

        private ConstraintBus(ConstraintBus constraintBus) : base(constraintBus)
        {
        }

        public override T Clone<T>()
        {
            return new ConstraintBus(this) as T;
        }
    }
}
