/*
 * Holds a whole number for each parameter name, read from and written to string parameters as
 * integer text. The parameterless constructor fills in six default entries, and the copy methods
 * all route through Set.
 */
using System.Collections.Generic;

namespace Melnotro.BOM.Options;

public sealed class VisibleOrderOption : ParameterListOption<int>, IBomVisibleOrderOption, ICopyable<IBomVisibleOrderOption>
{
    public VisibleOrderOption()
    {
        SetDefaults();
    }

    public VisibleOrderOption(IEnumerable<Tuple<string, int>> option)
        : base(option)
    {
    }

    public void Assign(IBomVisibleOrderOption other) => Set(other);

    public void CopyFrom(IBomVisibleOrderOption source) => Assign(source);

    public void CopyTo(IBomVisibleOrderOption destination) => destination.AsCopyable().Assign(this);

    protected override IEnumerable<Tuple<string, int>> GetDefaults() => defaults;

    /// <summary>
    /// Text that int.TryParse rejects, such as "wide" or "", becomes -1 instead of failing.
    /// </summary>
    protected override IEnumerable<Tuple<string, int>> SelectFromParameters(IParameterList parameters) =>
        from p in parameters
        select int.TryParse(p.Value, out int index) ? Tuple.Create(p.Key, index) : Tuple.Create(p.Key, -1);

    protected override IEnumerable<KeyValuePair<string, string>> SelectToParameters(IEnumerable<Tuple<string, int>> option) =>
        from item in option
        select new KeyValuePair<string, string>(item.Item1, item.Item2.ToString());

    /// <summary>
    /// Values need not be unique: DesignItemId and Comment both hold 200.
    /// </summary>
    private static readonly TupleList<string, int> defaults = new()
    {
        { "ItemType", 100 },
        { "DesignItemId", 200 },
        { "Description", 300 },
        { "Designator", 500 },
        { "Comment", 200 },
        { "Quantity", 70 }
    };
}
