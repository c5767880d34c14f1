/*
 * Models extra data attached to manufacturer parts and converts it to and from flat parameter
 * lists. DocumentReference is a four-field value whose equality, hash and export all use the same
 * fields. ManufacturerPartExtraParameters holds one part's parameters in a dictionary keyed by
 * definition id. It exports them as a single entry keyed by manufacturer name and MPN, and its
 * definition-aware constructor reads such an entry back. ImportDocumentReference must run after
 * that import, because it only attaches references to parameters already present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.BOM.PartExtraData;

public class DocumentReference : IDocumentReference, IExportableImportable<IParameterList>
{
    /// <summary>
    /// nameof keeps each parameter-list key identical to its property name, so export and import
    /// use the same keys, such as "Url".
    /// </summary>
    private const string PropertyNameType = nameof(Type);
    private const string PropertyNameUrl = nameof(Url);
    private const string PropertyNameFileType = nameof(FileType);
    private const string PropertyNamePrimary = nameof(Primary);

    public string Type { get; set; }
    public string Url { get; set; }
    public string FileType { get; set; }
    public bool Primary { get; set; }

    /// <summary>
    /// Hashes the same four fields that Equals compares, so two equal references produce the same
    /// hash.
    /// </summary>
    public override int GetHashCode() =>
        HashCode.GetHash(Type)
            .Combine(Url)
            .Combine(FileType)
            .Combine(Primary)
            .Hash;

    /// <summary>
    /// string.Equals(string, string) is ordinal and treats two nulls as equal.
    /// </summary>
    public override bool Equals(object obj) =>
        obj is DocumentReference other
        && string.Equals(other.Type, Type)
        && string.Equals(other.Url, Url)
        && string.Equals(other.FileType, FileType)
        && other.Primary == Primary;

    public void ExportTo(IParameterList destination)
    {
        destination.Set(PropertyNameType, Type);
        destination.Set(PropertyNameUrl, Url);
        destination.Set(PropertyNameFileType, FileType);
        destination.Set(PropertyNamePrimary, Primary);
    }

    public void ImportFrom(IParameterList source)
    {
        // Absent keys become empty strings and false, not null.
        Type = source.Get(PropertyNameType, "");
        Url = source.Get(PropertyNameUrl, "");
        FileType = source.Get(PropertyNameFileType, "");
        Primary = source.Get(PropertyNamePrimary, false);
    }
}

public static class Extensions
{
    public static IPartExtraDataManager? PartExtraDataManager
    {
        get
        {
            // Vault initialization is requested on every read, before the singleton is consulted.
            // If Instance is null, the property returns null.
            SupplyChainEntry.EnsureVaultsInitialized();
            return SupplyChainEntry.Instance?.PartExtraDataManager;
        }
    }
}

class ManufacturerPartExtraParameters : IManufacturerPartExtraParameters, IExportableImportable<IParameterList>
{
    /// <summary>
    /// Keyed by Definition.Id. ToDictionary in the first constructor throws if two parameters share
    /// an id.
    /// </summary>
    private readonly Dictionary<string, IPartExtraParameter> parameters;

    public ManufacturerPartExtraParameters(IManufacturerPartKey manufacturerPartKey,
        IEnumerable<IPartExtraParameter> parameters)
    {
        ManufacturerPartKey = manufacturerPartKey;
        this.parameters = parameters.ToDictionary(p => p.Definition.Id);
    }

    /// <summary>
    /// If the single entry's key lacks the separator, ManufacturerPartKey stays null and the
    /// dictionary stays empty.
    /// </summary>
    public ManufacturerPartExtraParameters(IParameterList parameters, IPartExtraParameterDefinitions parameterDefinitions)
    {
        this.parameters = new Dictionary<string, IPartExtraParameter>();
        ImportFrom(parameters, parameterDefinitions);
    }

    public IManufacturerPartKey ManufacturerPartKey { get; private set; }

    public string GetValue(IPartExtraParameterDefinition definition)
    {
        return parameters.TryGetValue(definition.Id, out var parameter)
            ? parameter.StringValue
            : null;
    }

    public bool TryGetParameter(string id, out IPartExtraParameter parameter)
    {
        return parameters.TryGetValue(id, out parameter);
    }

    /// <summary>
    /// Returns false on a count mismatch, then checks each incoming parameter by id, string value
    /// and document references. Two null reference lists match, but null against an empty list does
    /// not. Non-null lists must hold equal DocumentReference values in the same order, because
    /// SequenceEqual is order-sensitive.
    /// </summary>
    public bool IsEqualsParameters(IReadOnlyList<IPartExtraParameter> anotherParameters)
    {
        if (parameters.Count != anotherParameters.Count)
            return false;

        foreach (var anotherParameter in anotherParameters)
        {
            if (!TryGetParameter(anotherParameter.Definition.Id, out var currentParameter))
                return false;

            if (!string.Equals(anotherParameter.StringValue, currentParameter.StringValue))
                return false;

            if (anotherParameter.DocumentReferences != null && currentParameter.DocumentReferences == null)
                return false;

            if (anotherParameter.DocumentReferences == null && currentParameter.DocumentReferences != null)
                return false;

            if (anotherParameter.DocumentReferences != null && currentParameter.DocumentReferences != null &&
                !anotherParameter.DocumentReferences.SequenceEqual(currentParameter.DocumentReferences))
                return false;
        }

        return true;
    }

    IEnumerator<IPartExtraParameter> IEnumerable<IPartExtraParameter>.GetEnumerator() => parameters.Values.GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => parameters.Values.GetEnumerator();

    public void ExportTo(IParameterList destination)
    {
        var owner = $"{ManufacturerPartKey.ManufacturerName}{'\u00A6'}{ManufacturerPartKey.Mpn}";
        // Only id/value pairs are written, so document references are not part of the export.
        var idValuePairs = parameters.Values.Select(p => new KeyValuePair<string, string>(p.Definition.Id, p.StringValue));
        destination.Set(owner, ParameterList.FromEnumerable(idValuePairs).AsString('\u00A6'));
    }

    public void ImportFrom(IParameterList source)
    {
        throw new NotImplementedException("ImportFrom");
    }

    private void ImportFrom(IParameterList source, IPartExtraParameterDefinitions parameterDefinitions)
    {
        // The list must hold exactly one owner entry, in the shape ExportTo produces.
        if (source.Count != 1)
            throw new ArgumentOutOfRangeException($"Expected number of parameters: 1. Received {source.Count}");

        var definition = source.First();
        var manufacturerPartKeyTokens = definition.Key.Split('\u00A6');
        // Only the first two tokens are used. A key with fewer tokens makes the import stop
        // without error.
        if (manufacturerPartKeyTokens.Length < 2)
            return;

        ManufacturerPartKey = PartExtraDataFactory.GetManufacturerPartKey(
            manufacturerPartKeyTokens[0],
            manufacturerPartKeyTokens[1]);

        foreach (var item in ParameterList.FromString(definition.Value, '\u00A6'))
        {
            // Ids are matched without aliases. Unknown ids, or a null definitions argument, cause
            // the items to be skipped.
            var parameterDefinition = parameterDefinitions?.Find(item.Key, false);
            if (parameterDefinition == null)
                continue;

            var parameter =
                new PartExtraParameter(parameterDefinition)
                {
                    StringValue = item.Value
                };

            // Dictionary.Add throws if the serialized list repeats an id.
            parameters.Add(parameter.Definition.Id, parameter);
        }
    }

    /// <summary>
    /// References whose "ParameterId" is missing or names no loaded parameter are dropped.
    /// </summary>
    public void ImportDocumentReference(IParameterList parameters)
    {
        if (parameters.TryGet("ParameterId", out var definitionId) &&
            TryGetParameter(definitionId, out var parameter))
        {
            var documentReference = new DocumentReference();
            documentReference.ImportFrom(parameters);

            // The list is created on first use. The stored parameter object is mutated in place,
            // so any other holder of it sees the new reference.
            parameter.DocumentReferences ??= new List<IDocumentReference>();
            parameter.DocumentReferences.Add(documentReference);
        }
    }
}
