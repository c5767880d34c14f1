using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Validation
{
    /// <summary>
    /// Hands the violations a check found to a violations manager.
    /// </summary>
    public interface IViolationsConsumer
    {
        void Consume(IEnumerable<IViolationBase> violations, IViolationsManager violationsManager, bool deleteExisting);
    }
}
