/*
 * Builds and merges filter expression text with DevExpress criteria operators, OR-joining equality
 * tests on one property, or OR-joining whole expressions.
 */
using ConstraintsManager.Contracts.Filters;
using DevExpress.Data.Filtering;

namespace ConstraintsManager.Module.Filters;

/// <summary>
/// An <see cref="IFilterExpressionBuilder"/> implementation using DevExpress's CriteriaOperator for building filter expressions.
/// </summary>
public class FilterExpressionBuilder : IFilterExpressionBuilder
{
    /// <inheritdoc />
    public string Create(string propertyName, IEnumerable<string> values)
    {
        // One equality test per value; for example, property Scope with values A and B gives two
        // tests, OR-joined below.
        List<BinaryOperator> operators = values
            .Select(v => new BinaryOperator(propertyName, v))
            .ToList();

        // No values give an empty string, not an empty group.
        if (operators.Count == 0)
            return string.Empty;

        return GroupOperator.Combine(GroupOperatorType.Or, operators).ToString();
    }

    /// <inheritdoc />
    public string Combine(IEnumerable<string> expressions)
    {
        // Empty entries are skipped, and text that fails to parse becomes null instead of aborting
        // the merge.
        List<CriteriaOperator?> parsedCriteria = expressions
            .Where(e => !string.IsNullOrEmpty(e))
            .Select(e => 
            {
                try
                {
                    return CriteriaOperator.Parse(e);
                }
                catch (Exception)
                {
                    return null;
                }
            })
            .ToList();

        List<CriteriaOperator> validCriteria = parsedCriteria.Where(o => o != null).Cast<CriteriaOperator>().ToList();

        // If nothing parsed, the result is empty.
        if (validCriteria.Count == 0)
            return string.Empty;

        return GroupOperator.Combine(GroupOperatorType.Or, validCriteria).ToString();
    }
}
