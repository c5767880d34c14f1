using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.PartExtraData;

class PartExtraDataProvider : IPartExtraDataProvider
{
    public PartExtraDataProvider()
    {
        
    }

    public string Id { get; set; }
    public string Name { get; set; }
    public Uri SvgIconUrl { get; set; }
    public Uri PngIcon16x16Url { get; set; }
    public Uri PngIcon32x32Url { get; set; }

    /// <summary>
    /// Both hash and equality use Id only, so two providers with the same Id but different names or
    /// icons are equal. A null Id hashes to 0.
    /// </summary>
    public override int GetHashCode() => Id?.GetHashCode() ?? 0;

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(this, obj))
            return true;

        return obj is PartExtraDataProvider other
               && string.Equals(Id, other.Id);
    }
}

class PartExtraDataProviders : IPartExtraDataProviders, IExportableImportable<IParameterList>
{
    private readonly Dictionary<string, IPartExtraDataProvider> providers;

    /// <summary>
    /// A null sequence gives an empty collection. Duplicate ids make ToDictionary throw.
    /// </summary>
    public PartExtraDataProviders(IEnumerable<IPartExtraDataProvider>? providers)
        => this.providers = providers?.ToDictionary(p => p.Id) ?? new Dictionary<string, IPartExtraDataProvider>();

    /// <summary>
    /// The cast selects the enumerable constructor overload for the null argument, which starts the
    /// collection empty before the import fills it.
    /// </summary>
    public PartExtraDataProviders(IParameterList parameters) : this((IEnumerable<IPartExtraDataProvider>)null)
    {
        ImportFrom(parameters);
    }

    IEnumerator<IPartExtraDataProvider> IEnumerable<IPartExtraDataProvider>.GetEnumerator() => providers.Values.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => providers.Values.GetEnumerator();

    public IPartExtraDataProvider Find(string providerId)
    {
        // An unknown id yields null rather than an exception.
        return providers.TryGetValue(providerId, out var provider)
            ? provider
            : null;
    }

    IEnumerable<KeyValuePair<string, string>> ToEnumerable(IPartExtraDataProvider provider)
    {
        yield return new KeyValuePair<string, string>(nameof(provider.Name), provider.Name);
        // Only Name and PngIcon16x16Url are written, so SvgIconUrl and PngIcon32x32Url do not
        // survive an export and import round trip.
        yield return new KeyValuePair<string, string>(nameof(provider.PngIcon16x16Url), provider.PngIcon16x16Url.ToString());
    }

    public void ExportTo(IParameterList destination)
    {
        foreach (var provider in providers.Values)
        {
            var fields = ParameterList.FromEnumerable(ToEnumerable(provider));
            destination.Set(provider.Id, fields.AsString('\u00A6'));
        }
    }

    public void ImportFrom(IParameterList source)
    {
        foreach (var item in source)
        {
            // The value is split back into named fields with the same separator that ExportTo
            // uses.
            var fields = ParameterList.FromString(item.Value, '\u00A6');

            var provider =
                new PartExtraDataProvider
                {
                    Id = item.Key,
                    Name = fields.Get(nameof(IPartExtraDataProvider.Name), ""),
                    PngIcon16x16Url = new Uri(fields.Get(nameof(IPartExtraDataProvider.PngIcon16x16Url), ""))
                };

            providers.Add(provider.Id, provider);
        }
    }
}
