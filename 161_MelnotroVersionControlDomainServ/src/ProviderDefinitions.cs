/*
 * Builds one list of provider metadata at construction by joining the host's Consts tables with
 * three local tables of DLL names, working-folder names and store-option keys. It then answers
 * lookups by provider type, by id and by DLL file name. Lookups by id and by file name fall back
 * to the ptLocalOnly entry when nothing matches; the lookup by type returns null instead.
 */
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Models;
using RT_VcsInterfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// Metadata for every provider type of the host's tables. The three tables below must have a
    /// key for each of them, or the constructor throws on the lookup.
    /// </summary>
    public class ProviderDefinitions : IProviderDefinitions
    {
        /// <summary>
        /// Only SVN and Git have a DLL name here; every other type maps to an empty string.
        /// </summary>
        public static readonly IReadOnlyDictionary<TProviderType, string> CVCSProviderTypeFileNames = new ReadOnlyDictionary<TProviderType, string>(new Dictionary<TProviderType, string>
        {
            { TProviderType.ptLocalOnly, string.Empty},
            { TProviderType.ptCVS, string.Empty},
            { TProviderType.ptSVN, "Vcs_SVN_Unicode.dll"},
            { TProviderType.ptCloudVCS, string.Empty},
            { TProviderType.ptSVNU, string.Empty},
            { TProviderType.ptGIT, "Vcs_Git.dll"},
            { TProviderType.ptISR, string.Empty}
        });

        /// <summary>
        /// Per-type name of the metadata folder a working copy holds, ".svn" or ".git"; empty for
        /// the other types.
        /// </summary>
        public static readonly IReadOnlyDictionary<TProviderType, string> CVCSProviderTypeFolders = new ReadOnlyDictionary<TProviderType, string>(new Dictionary<TProviderType, string>
        {
            { TProviderType.ptLocalOnly, string.Empty},
            { TProviderType.ptCVS, string.Empty},
            { TProviderType.ptSVN, ".svn"},
            { TProviderType.ptCloudVCS, string.Empty},
            { TProviderType.ptSVNU, string.Empty},
            { TProviderType.ptGIT, ".git"},
            { TProviderType.ptISR, string.Empty}
        });

        /// <summary>
        /// Per-type option key, set only for SVN and Git.
        /// </summary>
        public static readonly IReadOnlyDictionary<TProviderType, string> CVCSProviderTypeStoreOption = new ReadOnlyDictionary<TProviderType, string>(new Dictionary<TProviderType, string>
        {
            { TProviderType.ptLocalOnly, string.Empty},
            { TProviderType.ptCVS, string.Empty},
            { TProviderType.ptSVN, "SVNRepoName"},
            { TProviderType.ptCloudVCS, string.Empty},
            { TProviderType.ptSVNU, string.Empty},
            { TProviderType.ptGIT, "gitRepoName"},
            { TProviderType.ptISR, string.Empty}
        });



        /// <summary>
        /// Enum.GetValues returns one value for each enum member, so Distinct removes repeats when
        /// two members share a value. Only types with an id in Consts.cVCSProviderTypeIDs get an
        /// entry, and entries follow enum order.
        /// </summary>
        public ProviderDefinitions()
        {
            // One entry per provider the host's tables describe, in enum order, so ProvidersMetadata
            // always holds a None entry for the fallbacks below; the kinds another version names
            // (FTP, WebDAV ... at the enum's end) have no provider here.
            foreach (var type in Enum.GetValues((typeof(TProviderType))).Cast<TProviderType>().Distinct().Where(Consts.cVCSProviderTypeIDs.ContainsKey))
            {
                var providerMetadata = new ProviderMetadata(
                    type,
                    Consts.cVCSProviderTypeIDs[type],
                    Consts.cVCSProviderTypeCaptions[type],
                    Consts.cVCSProviderTypeDefaultEnabled[type],
                    CVCSProviderTypeFileNames[type],
                    CVCSProviderTypeFolders[type],
                    CVCSProviderTypeStoreOption[type]
                    );
                ProvidersMetadata.Add(providerMetadata);
            }
        }

        /// <summary>
        /// Filled only by the constructor; later lookups scan this list from the start.
        /// </summary>
        public IList<ProviderMetadata> ProvidersMetadata { get; private set; } = new List<ProviderMetadata>();

        public ProviderMetadata GetProviderByType(TProviderType type)
        {
            return ProvidersMetadata.FirstOrDefault(x => x.ProviderType == type);
        }

        public ProviderMetadata GetProviderByName(string name)
        {
            // Ids are compared ordinal and case-insensitive, so any casing of an id matches.
            var providerMetadata = ProvidersMetadata.FirstOrDefault(x => string.Equals(x.Id, name, StringComparison.OrdinalIgnoreCase));
            if (providerMetadata == null)
            {
                // unversioned provider built in type
                providerMetadata = ProvidersMetadata.First(x => x.ProviderType == TProviderType.ptLocalOnly);
            }

            return providerMetadata;
        }

        public ProviderMetadata GetProviderByFileName(string name)
        {
            // Directory parts are dropped before matching, so a full path and a bare DLL name give
            // the same result.
            var shortName = Path.GetFileName(name);
            var providerMetadata = ProvidersMetadata.FirstOrDefault(x => string.Equals(x.DefaultFileName, shortName, StringComparison.OrdinalIgnoreCase));
            if (providerMetadata == null)
            {
                // unversioned provider built in type
                providerMetadata = ProvidersMetadata.First(x => x.ProviderType == TProviderType.ptLocalOnly);
            }

            return providerMetadata;
        }
    }
}
