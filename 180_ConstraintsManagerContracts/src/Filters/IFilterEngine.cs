/*
 * Filters a sequence of scopes, returning those that match a filter expression string.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;
using System.Collections.Generic;

namespace ConstraintsManager.Contracts.Filters;

public interface IFilterEngine
{
    IEnumerable<IScopeData> Match(IEnumerable<IScopeData> input, string filterExpression);
}
