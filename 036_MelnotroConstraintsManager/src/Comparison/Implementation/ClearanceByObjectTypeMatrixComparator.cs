/*
 * Reports differences between two clearance matrices keyed by object-type pair. It walks the first
 * matrix and asks a caller-supplied filter about each key. A key absent from the second matrix
 * yields one NotFound difference holding the whole entry; otherwise only the Minimum lengths are
 * compared under the requested pattern. Keys present only in the second matrix produce nothing.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Comparison.Engine.Comparators;
using Melnotro.ConstraintsManager.Comparison.Engine.Differences;
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Comparison.Implementation;

public class ClearanceByObjectTypeMatrixComparator : ObjectComparator<Dictionary<ClearanceKey, ClearanceByTypeData>>
{
    /// <summary>
    /// Filter called with the first matrix, its parent and a key; returning false skips that key
    /// entirely, so it yields neither a NotFound nor a value difference.
    /// </summary>
    public delegate bool NeedsComparison(Dictionary<ClearanceKey, ClearanceByTypeData> obj, object parent, ClearanceKey key);

    private const string PropertyName = "ClearanceByObjectTypeMatrix";
    private readonly NeedsComparison needsComparison;
    
    private ValueComparator<LengthValue> lengthValueComparator = new();

    /// <summary>
    /// Property names passed to the base are null, and Compare below ignores its own propertyNames
    /// argument.
    /// </summary>
    public ClearanceByObjectTypeMatrixComparator(ComparatorsFactory factory, NeedsComparison needsComparison)
        : base(factory, null)
    {
        this.needsComparison = needsComparison;
    }

    public override IEnumerable<IDifference> Compare(Dictionary<ClearanceKey, ClearanceByTypeData> obj1, Dictionary<ClearanceKey, ClearanceByTypeData> obj2,
        IEnumerable<string> propertyNames = null, ComparisonPattern pattern = ComparisonPattern.NotEqual, object parent1 = null, object parent2 = null)
    {
        foreach (var item in obj1)
        {
            var key = item.Key;
            if (!needsComparison(obj1, parent1, key))
                continue;
            if (!obj2.ContainsKey(key))
            {
                yield return
                    new PropertiesDifference<ClearanceKey, ClearanceByTypeData>(PropertyName, key, key, item.Value, null, ComparisonPattern.NotFound);
                continue;
            }
            
            //Value1
            var valueCurrent = item.Value;
            //Value2
            var valueOther = obj2[key];

                // Minimum is the only field of each entry examined, and the difference is named
                // after that field rather than after the matrix.
                if (lengthValueComparator.IsValuesDiffer(valueCurrent.Minimum, valueOther.Minimum, pattern))
                    yield return new PropertiesDifference<ClearanceKey, LengthValue>(nameof(valueCurrent.Minimum),
                        key, key, valueCurrent.Minimum, valueOther.Minimum, pattern);
        }
    }
}
