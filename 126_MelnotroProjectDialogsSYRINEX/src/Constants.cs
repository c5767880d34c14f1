/*
 * Holds shared parameter names and a lookup from folder-type GUID to FolderType.
 * FoldersProvider.ToDto reads the lookup and treats any GUID that is not listed as
 * FolderType.Custom.
 */
using Melnotro.ProjectDialogs.Interfaces.Enums;
using System;
using System.Collections.Generic;

namespace Melnotro.ProjectDialogs.SYRINEX
{
    internal class Constants
    {
        public const string GroupIdParameterName = "GroupId";
        public const string GroupNameParameterName = "Name";

        /// <summary>
        /// The lookup ignores case, so the same GUID in upper or lower case maps to the same type.
        /// </summary>
        public static IReadOnlyDictionary<string, FolderType> FolderTypes { get; } = new Dictionary<string, FolderType>(StringComparer.OrdinalIgnoreCase)
        {
            { "28E8A24F-56A4-4384-93B1-BEC0FB2687AD", FolderType.RepositoryLive },
            { "9A7DAAEA-CA99-43D5-B8B4-FCAB074F82AD", FolderType.BaselineReleases },
            { "7676A6A2-E325-4EA2-A627-200B29ED7DB5", FolderType.RepositoryOfflineRelease }
        };
    }
}
