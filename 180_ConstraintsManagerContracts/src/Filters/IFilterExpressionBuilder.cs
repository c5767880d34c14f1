/*
 * Builds a filter expression string from a property and its values, and combines several
 * expressions.
 */
using System.Collections.Generic;

namespace ConstraintsManager.Contracts.Filters;

public interface IFilterExpressionBuilder
{
    string Create(string propertyName, IEnumerable<string> values);
    string Combine(IEnumerable<string> expressions);
}
