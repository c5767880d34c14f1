/*
 * Base for list options whose values are plain strings. Parameters convert to entries and back by
 * copying each key and value unchanged, so a round trip keeps the text exactly as it was.
 */
namespace Melnotro.BOM.Options;

public abstract class StringParameterListOption : ParameterListOption<string>
{
    protected StringParameterListOption()
    {
    }

    protected StringParameterListOption(IEnumerable<Tuple<string, string>> option)
        : base(option)
    {
    }

    protected override IEnumerable<Tuple<string, string>> SelectFromParameters(IParameterList parameters) =>
        from p in parameters
        select Tuple.Create(p.Key, p.Value);

    protected override IEnumerable<KeyValuePair<string, string>> SelectToParameters(IEnumerable<Tuple<string, string>> option) =>
        from item in option
        select new KeyValuePair<string, string>(item.Item1, item.Item2);
}
