using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Comparison.Interfaces
{
    /// <summary>
    /// Describes difference between objects
    /// </summary>
    public interface IDifference
    {
        /// <summary>
        /// Description of difference
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Value structure to check
        /// </summary>
        object Object1 { get; }

        /// <summary>
        /// Pattern value structure
        /// </summary>
        object Object2 { get; }

        /// <summary>
        /// Pattern for comparison operation
        /// </summary>
        ComparisonPattern ComparisonPattern { get; }
        /// <summary>
        /// Nested differences found inside Object1 and Object2, for structured values.
        /// </summary>
        IEnumerable<IDifference> InternalDifferences { get; }
    }
}
