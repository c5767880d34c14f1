/*
 * Wraps one key/value pair as a repository parameter, taking its name and value from the pair and
 * its source from the caller; the type is always Simple.
 */
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;

namespace Melnotro.SystemBOM.Repository;

internal sealed class SystemBomRepositoryParameter : IBomRepositoryParameter
{
    public SystemBomRepositoryParameter(KeyValuePair<string, string> param, BomParameterSource source)
    {
        Name = param.Key;
        Value = param.Value;
        Type = BomParameterType.Simple;
        Source = source;
    }

    public string Name { get; }

    public string Value { get; }

    public BomParameterType Type { get; }

    public BomParameterSource Source { get; }
}
