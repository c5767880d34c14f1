/*
 * Defines immutable extra-parameter definitions and a collection of them keyed by id. The
 * collection can also resolve alternative ids through an alias map. Each definition serializes as
 * one entry keyed by its id, whose value packs Name, the provider's id and the PaidLevel name. The
 * import resolves the provider id back to an object through a providers collection, so providers
 * must be loaded first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.PartExtraData;

class PartExtraParameterDefinition : IPartExtraParameterDefinition
{
    public PartExtraParameterDefinition(
        string id,
        string name,
        IPartExtraDataProvider provider,
        PartExtraParameterPaidLevel paidLevel)
    {
        Id = id;
        Name = name;
        Provider = provider;
        PaidLevel = paidLevel;
    }

    public string Id { get; }
    public string Name { get; }

    public IPartExtraDataProvider Provider { get; }

    public PartExtraParameterPaidLevel PaidLevel { get; }

    /// <summary>
    /// Any level other than Free counts as paid.
    /// </summary>
    public bool IsPaid => !PaidLevel.Equals(PartExtraParameterPaidLevel.Free);
}

class PartExtraParameterDefinitions : IPartExtraParameterDefinitions, IExportableImportable<IParameterList>
{
    private readonly Dictionary<string, IPartExtraParameterDefinition> definitions;
    /// <summary>
    /// Maps an alternative id to alias info, whose Definition.Id is the key under which the real
    /// definition is stored.
    /// </summary>
    private readonly IReadOnlyDictionary<string, IParameterAliasInfo> aliases;


    public PartExtraParameterDefinitions(IEnumerable<IPartExtraParameterDefinition>? definitions, 
        IReadOnlyDictionary<string, IParameterAliasInfo> aliases)
    {
        this.aliases = aliases;

        this.definitions = definitions?.ToDictionary(d => d.Id) ?? new Dictionary<string, IPartExtraParameterDefinition>();
    }

    public PartExtraParameterDefinitions(IParameterList source, IPartExtraDataProviders providers, 
        IReadOnlyDictionary<string, IParameterAliasInfo> aliases)
        : this(null, aliases)
    {
        ImportFrom(source, providers);
    }

    IEnumerator<IPartExtraParameterDefinition> IEnumerable<IPartExtraParameterDefinition>.GetEnumerator() => definitions.Values.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => definitions.Values.GetEnumerator();

    public IEnumerable<string> Ids => definitions.Keys;

    /// <summary>
    /// Only another PartExtraParameterDefinitions instance can match. Each definition is compared
    /// by Id, Name and provider Id, and PaidLevel is not compared.
    /// </summary>
    public bool IsEqualsTo(IPartExtraParameterDefinitions another)
    {
        if (another is not PartExtraParameterDefinitions other)
            return false;

        if (definitions.Count != other.definitions.Count)
            return false;

        foreach (var (key, value) in definitions)
        {
            if (!other.definitions.TryGetValue(key, out var otherValue))
                return false;

            if (string.Equals(value.Id, otherValue.Id) &&
                string.Equals(value.Name, otherValue.Name) &&
                string.Equals(value.Provider?.Id, otherValue.Provider?.Id))
                continue;

            return false;
        }

        return true;
    }

    /// <summary>
    /// The direct id is tried first and the alias map is used only when requested. If alias "A"
    /// points to id "B", Find("A", true) returns the "B" definition, while Find("A", false) returns
    /// null.
    /// </summary>
    public IPartExtraParameterDefinition? Find(string parameterId, bool includingIdAlias)
    {
        if (definitions.TryGetValue(parameterId, out var definition))
            return definition;

        if (includingIdAlias && aliases.TryGetValue(parameterId, out var aliasInfo) &&
            definitions.TryGetValue(aliasInfo.Definition.Id, out definition))
            return definition;

        return null;
    }

    /// <summary>
    /// Unlike Find, this indexer throws KeyNotFoundException for an unknown id and ignores aliases.
    /// </summary>
    public IPartExtraParameterDefinition Get(string parameterId) => definitions[parameterId];

    IEnumerable<KeyValuePair<string, string>> ToEnumerable(IPartExtraParameterDefinition definition)
    {
        yield return new KeyValuePair<string, string>(nameof(definition.Name), definition.Name);
        // The provider is stored by its id alone. A definition without a provider writes a null
        // value.
        yield return new KeyValuePair<string, string>(nameof(definition.Provider), definition.Provider?.Id);
        // PaidLevel is written as its enum name, which the import parses back.
        yield return new KeyValuePair<string, string>(nameof(definition.PaidLevel), definition.PaidLevel.ToString());
    }

    public void ExportTo(IParameterList destination)
    {
        foreach (var definition in definitions.Values)
        {
            var tmp = ParameterList.FromEnumerable(ToEnumerable(definition));
            destination.Set(definition.Id, tmp.AsString('\u00A6'));
        }
    }

    public void ImportFrom(IParameterList source)
    {
        throw new System.NotImplementedException("ImportFrom");
    }

    void ImportFrom(IParameterList source, IPartExtraDataProviders providers)
    {
        foreach (var item in source)
        {
            var tmp = ParameterList.FromString(item.Value, '\u00A6');
            // The provider id read here goes through providers.Find, so an id missing from that
            // collection leaves the definition's Provider null.
            var providerId = tmp.Get(nameof(IPartExtraParameterDefinition.Provider), "");
            var paidLevelValue = tmp.Get(nameof(IPartExtraParameterDefinition.PaidLevel), "");

            var definition =
                new PartExtraParameterDefinition(
                    item.Key,
                    tmp.Get(nameof(IPartExtraParameterDefinition.Name), ""),
                    providers.Find(providerId),
                    paidLevelValue.ToEnum(default(PartExtraParameterPaidLevel)));

            definitions.Add(definition.Id, definition);
        }
    }
}
