/*
 * Holds parameter names, each with a sort direction, and converts them to and from string
 * parameters, writing "Up" for ascending and "Down" for descending. The parameterless constructor
 * fills in the defaults: Description, then Designator, both ascending. The copy methods all route
 * through Set.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Melnotro.BOM.Options;

public sealed class SortOrderOption : ParameterListOption<ListSortDirection>, IBomSortOrderOption, ICopyable<IBomSortOrderOption>
{
    /// <summary>
    /// Uses the list constructor with no entries, so unlike the parameterless constructor it
    /// applies no defaults.
    /// </summary>
    public static SortOrderOption CreateEmpty() => new SortOrderOption([]);

    public SortOrderOption()
    {
        SetDefaults();
    }

    public SortOrderOption(IEnumerable<Tuple<string, ListSortDirection>> option)
        : base(option)
    {
    }

    public void Assign(IBomSortOrderOption other) => Set(other);

    public void CopyFrom(IBomSortOrderOption source) => Assign(source);

    public void CopyTo(IBomSortOrderOption destination) => destination.AsCopyable().Assign(this);

    protected override IEnumerable<Tuple<string, ListSortDirection>> GetDefaults() => defaults;

    /// <summary>
    /// Only "Up", in any letter case, reads as ascending; "Down", "" or any other text becomes
    /// descending.
    /// </summary>
    protected override IEnumerable<Tuple<string, ListSortDirection>> SelectFromParameters(IParameterList parameters) =>
        from p in parameters
        select Tuple.Create(p.Key, p.Value.Equals("Up", StringComparison.OrdinalIgnoreCase) ? ListSortDirection.Ascending : ListSortDirection.Descending);

    protected override IEnumerable<KeyValuePair<string, string>> SelectToParameters(IEnumerable<Tuple<string, ListSortDirection>> option) =>
        from item in option
        select new KeyValuePair<string, string>(item.Item1, item.Item2 == ListSortDirection.Ascending ? "Up" : "Down");

    private static readonly TupleList<string, ListSortDirection> defaults = new()
    {
        { "Description", ListSortDirection.Ascending },
        { "Designator", ListSortDirection.Ascending }
    };
}
