/*
 * Declares access to providers: all known and loaded ones with a count, lookup by provider type,
 * and design vault lookup by folder path or by a caller-supplied predicate.
 */
using System.Collections.Generic;
using Melnotro.VersionControl.Contracts.Models;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IVcsProviderManager
    {
        IEnumerable<NativeProvider> Providers { get; }
        IEnumerable<IVcsProvider> LoadedProviders { get; }
        int Count { get; }
        void ReloadOptions();
        IVcsProvider GetProviderByType(TProviderType type);
        IVcsDesignVault DesignVaultForFolder(string folderPath);
        IVcsDesignVault GetDesignVault(System.Func<IVcsDesignVault, bool> criteria);
    }
}
