/*
 * Filters scope data by a text expression that is parsed and compiled into a predicate over
 * IClearanceFilterable, with each scope wrapped in the adapter.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Filters;
using DevExpress.Data.Filtering;

namespace ConstraintsManager.Module.Filters;

/// <summary>
/// An <see cref="IFilterEngine"/> implementation using DevExpress's CriteriaOperator for expression parsing and compilation.
/// </summary>
public class FilterEngine : IFilterEngine
{
    /// <inheritdoc />
    public IEnumerable<IScopeData> Match(IEnumerable<IScopeData> input, string? filterExpression)
    {
        // Null means no filter and the input passes through, whereas blank text matches nothing.
        if (filterExpression == null)
            return input;
        
        if (string.IsNullOrWhiteSpace(filterExpression))
            return [];

        try
        {
            CriteriaOperator criteria = CriteriaOperator.Parse(filterExpression);
            Func<IClearanceFilterable, bool> predicate = DevExpress.Data.Filtering.CriteriaCompiler.ToPredicate<IClearanceFilterable>(criteria, criteriaCompilerDescriptor);

            // Where is deferred, so the predicate runs on each scope only when the caller
            // enumerates the result.
            return input.Where(s => predicate.Invoke(new ClearanceFilterableAdapter(s)));
        }
        catch (Exception)
        {
            // A parse or compile failure yields an empty result instead of an exception.
            return [];
        }
    }

    /// <summary>
    /// Built once per engine and reused for every compile.
    /// </summary>
    private readonly CriteriaCompilerDescriptor criteriaCompilerDescriptor = CriteriaCompilerDescriptor.Get<IClearanceFilterable>();
}
