/*
 * Finds schematic library components that match device ids. Each device becomes search strings:
 * its pattern, or else its id plus shorter prefixes. The strings are sorted longest first, and
 * every component of every installed library is checked for an exact or wildcard match. The
 * library manager and the schematic server are fetched at the start of each search and kept in
 * fields that the private helpers read, so SearchComponents must run before those helpers.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using EDP;
using SCH;
using TaskingPinMapper.Model.InputModel;

namespace TaskingPinMapper.Model.Search
{
    /// <summary>
    /// Class for the search components
    /// </summary>
    public class SearchLibManager
    {
        private ISch_ServerInterface server;
        private IIntegratedLibraryManager integratedLib;

        /// <summary>
        /// Search for components by the list of device Id's
        /// </summary>
        /// <param name="list">The list of ids</param>
        internal List<SearchInfo> SearchComponents(List<DeviceInfo> list)
        {
            // Returns an empty list without touching the libraries when the input is null or
            // empty, or when the library manager or server cannot be obtained even after starting
            // the server.
            if (list == null || list.Count == 0)
            {
                return new List<SearchInfo>();
            }
            integratedLib = Utils.LoadIntegratedLibraryManager();
            server = SCH.GlobalVars.SchServer;

            if (server == null)
            {
                DXP.GlobalVars.Client.StartServer("SCH");
                server = SCH.GlobalVars.SchServer;
            }
            if (integratedLib == null || server == null)
            {
                return new List<SearchInfo>();
            }
            var searchList = BuildSearchList(list);
            return SearchSymbols(searchList);
        }

        public bool InstallLibrary(string libPath)
        {
            integratedLib = Utils.LoadIntegratedLibraryManager();
            try
            {
                // Any exception during install, including one caused by a null manager, is
                // swallowed and reported as false.
                integratedLib.InstallLibrary(libPath);
                return true;
            }
            catch (Exception) { }
            return false;
        }

        private List<string> BuildSearchList(List<DeviceInfo> list)
        {
            // Build List of full and partial ids from the list

            var searchList = new List<string>();

            foreach (var item in list)
            {
                // A pattern replaces the id expansion for that device, and it is added even if it
                // is a duplicate.
                if (!string.IsNullOrEmpty(item.SearchPattern))
                {
                    searchList.Add(item.SearchPattern);
                    continue;
                }

                var itemId = item.Id;
                // Full
                if (!searchList.Contains(itemId))
                {
                    searchList.Add(itemId);

                    // Partial
                    for (int j = itemId.Length - 1; j >= 3; j--)
                    {
                        var partialItem = itemId.Substring(0, j);
                        if (!searchList.Contains(partialItem))
                        {
                            searchList.Add(partialItem);
                        }
                    }
                }
            }
            // The longest strings come first so that more specific names are tried first. Strings
            // of equal length have no guaranteed order, because List.Sort is not stable.
            searchList.Sort((a, b) =>
            {
                var len1 = a.Length;
                var len2 = b.Length;
                if (len1 == len2)
                {
                    return 0;
                }
                if (len1 > len2)
                {
                    return -1;
                }
                return 1;
            });
            return searchList;
        }

        private List<SearchInfo> SearchSymbols(List<string> searchList)
        {
            var list = new List<SearchInfo>();

            for (int i = 0; i < integratedLib.InstalledLibraryCount(); i++)
            {
                var path = integratedLib.InstalledLibraryPath(i);
                var count = integratedLib.GetComponentCount(path);
                var libraryRelPath = string.Empty;
                // The location is looked up once per library using the first, longest search
                // string and shared by every result from that library. CreateSearchInfo looks it
                // up by component only when it is empty.
                var foundRelPath = integratedLib.GetComponentLocation(path, searchList[0], ref libraryRelPath);

                for (int j = 0; j < count; j++)
                {
                    var symbol = integratedLib.GetComponentName(path, j);
                    if (string.IsNullOrEmpty(symbol))
                    {
                        continue;
                    }
                    foreach (var item in searchList)
                    {
                        // An exact case-insensitive match ends the whole search at once and
                        // returns that single result, discarding earlier wildcard matches.
                        if (string.Equals(item, symbol, StringComparison.OrdinalIgnoreCase))
                        {
                            return new List<SearchInfo>() { CreateSearchInfo(path, symbol, item, ref foundRelPath) };
                        }
                        // The search string is used as a regular expression with * widened to .*,
                        // and the match is not anchored, so "ABC" matches any name that contains
                        // ABC. Only the first matching string is recorded for each component.
                        if (Regex.Match(symbol, item.Replace("*", @".*"), RegexOptions.IgnoreCase).Success)
                        {
                            list.Add(CreateSearchInfo(path, symbol, item, ref foundRelPath));
                            break;
                        }
                    }
                }
            }
            if (list.Count == 0)
            {
                return list;
            }
            // Results are ordered by the length of their matching filter, longest first, so the
            // most specific match is at index zero.
            list.Sort((a, b) =>
            {
                var len1 = a.NameFilter.Length;
                var len2 = b.NameFilter.Length;
                if (len1 == len2)
                {
                    return 0;
                }
                if (len1 <= len2)
                {
                    return 1;
                }
                return -1;
            });
            return list;
        }

        private SearchInfo CreateSearchInfo(string libraryPath, string componentName, string nameFilter, ref string libraryRelationPath)
        {
            if (string.IsNullOrEmpty(libraryRelationPath))
            {
                var tmp = string.Empty;
                // When the location is found here, the ref argument updates the caller's variable,
                // so later results from the same library reuse it.
                libraryRelationPath = integratedLib.GetComponentLocation(libraryPath, componentName, ref tmp);
            }
            return new SearchInfo()
            {
                LibraryPath = libraryPath,
                Name = componentName,
                NameFilter = nameFilter,
                LibraryRelationPath=libraryRelationPath
            };
        }
    }
}
