using System.Collections.Generic;
using Melnotro.VersionControl.Contracts.Models;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// The metadata of every provider type (id, caption, library file, working-copy folder).
    /// </summary>
    public interface IProviderDefinitions
    {
        IList<ProviderMetadata> ProvidersMetadata { get; }
        ProviderMetadata GetProviderByType(TProviderType type);
        ProviderMetadata GetProviderByName(string name);
        ProviderMetadata GetProviderByFileName(string name);
    }
}
