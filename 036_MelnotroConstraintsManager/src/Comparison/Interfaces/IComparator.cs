using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Comparison.Interfaces
{
    /// <summary>
    /// Implements comparison method
    /// </summary>
    public interface IComparator
    {
        /// <summary>
        /// Compares object with pattern.
        /// </summary>
        /// <param name="obj1">Actual object to validate</param>
        /// <param name="obj2">Pattern object for validation</param>
        /// <param name="pattern">Pattern to check</param>
        /// <returns>differences between objects in the form of collection<see cref="IDifference"/></returns>
        IEnumerable<IDifference> Compare(object obj1, object obj2, ComparisonPattern pattern = ComparisonPattern.NotEqual);

        /// <summary>
        /// Method to compare if objects are equals.
        /// </summary>
        /// <param name="obj1">first object to compare</param>
        /// <param name="obj2">second object to compare</param>
        /// <returns>Yes if they are equals, No otherwise.</returns>
        bool IsEquals(object obj1, object obj2);
    }
}
