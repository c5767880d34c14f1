using Melnotro.Dxp.Classes;
using Rt_EDMS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LibraryMigrator.Contracts
{
    /// <summary>
    /// Groups revision naming schemes by content type GUID; one scheme can sit in several lists
    /// when it links to several content types.
    /// </summary>
    public class RevisionNamingSchemeManager
    {
        /// <summary>
        /// Filled by ReloadDataAsync and read by the Find and Get methods.
        /// </summary>
        private Dictionary<string, List<RevisionNamingScheme>> cacheDictionary = new Dictionary<string, List<RevisionNamingScheme>>();
        /// <summary>
        /// Filled by ReloadValidationData and read by ValidateRevisionNamingScheme.
        /// </summary>
        private Dictionary<string, List<RevisionNamingScheme>> validationDictionary = new Dictionary<string, List<RevisionNamingScheme>>();

        /// <summary>
        /// Reload collection of revision naming schemes
        /// </summary>
        /// <param name="vault">Server vault</param>
        public async Task<bool> ReloadDataAsync(IEDMS_Vault vault)
        {
            // The vault call runs on a thread pool thread so the caller is not blocked while
            // schemes load.
            IULB_RevisionNamingSchemesResult result = await Task.Run(() => vault.GetRevisionNamingSchemesForUser());
            // The cache is cleared first, as in ReloadData, and the error message is discarded, so
            // a failure shows only as false.
            cacheDictionary.Clear();
            return FillData(result, cacheDictionary, out string errorMessage);
        }

        /// <summary>
        /// Loads the revision naming schemes again, in place of those held.
        /// </summary>
        public bool ReloadData(IEDMS_Vault vault)
        {
            cacheDictionary.Clear();
            return FillData(vault.GetRevisionNamingSchemesForUser(), cacheDictionary, out _);
        }

        /// <summary>
        /// Loads the schemes that settings are validated against; false, with the error, when the
        /// vault cannot give them.
        /// </summary>
        public bool ReloadValidationData(IEDMS_Vault vault, out string errorMessage)
        {
            validationDictionary.Clear();
            return FillData(vault.GetRevisionNamingSchemesForUser(), validationDictionary, out errorMessage);
        }

        /// <summary>
        /// Return list of revision naming schemes specified by content type id
        /// </summary>
        /// <param name="contentTypeGuid">Content type GUID</param>
        public List<RevisionNamingScheme> FindRevisionNamingSchemeList(string contentTypeGuid)
        {
            // Returns the cached list itself, not a copy, and null rather than an empty list when
            // the content type has no entry.
            return FindRevisionNamingSchemeListInDictionary(cacheDictionary, contentTypeGuid);
        }

        /// <summary>
        /// Find revision naming scheme by specified content type id and revision naming scheme id
        /// </summary>
        /// <param name="contentTypeGuid">Content type GUID</param>
        /// <param name="revisionNamingSchemeGuid">Revision naming scheme guid</param>
        public RevisionNamingScheme FindRevisionNamingScheme(string contentTypeGuid, string revisionNamingSchemeGuid)
        {
            List<RevisionNamingScheme> revisionNamingSchemeList = FindRevisionNamingSchemeList(contentTypeGuid);
            if (revisionNamingSchemeList == null)
            {
                return null;
            }
            // The GUID match goes through Utils.IsSameText, while the content type key lookup is
            // an exact, case-sensitive dictionary match.
            return revisionNamingSchemeList.FirstOrDefault(i => Utils.IsSameText(i.Guid, revisionNamingSchemeGuid));
        }

        /// <summary>
        /// Find first revision naming scheme by specified content type id
        /// </summary>
        /// <param name="contentTypeGuid">Content type GUID</param>
        public RevisionNamingScheme FindFirstRevisionNamingScheme(string contentTypeGuid)
        {
            List<RevisionNamingScheme> revisionNamingSchemeList = FindRevisionNamingSchemeList(contentTypeGuid);
            if (revisionNamingSchemeList == null)
            {
                return null;
            }
            return revisionNamingSchemeList.FirstOrDefault();
        }

        /// <summary>
        /// Get first revision naming scheme by specified content type id
        /// </summary>
        /// <param name="contentTypeGuid">Content type GUID</param>
        /// <exception cref="Exception">Throws Exception if not found any Revision Naming Schemes</exception>
        public RevisionNamingScheme GetFirstRevisionNamingScheme(string contentTypeGuid)
        {
            RevisionNamingScheme result = FindFirstRevisionNamingScheme(contentTypeGuid);
            if (result == null)
            {
                // Thrown both when the content type has no entry and when its list is empty.
                throw new Exception("Revision Naming Scheme is not found");
            }
            return result;
        }

        /// <summary>
        /// Validate revision naming scheme whether revision naming scheme id is exists with specified content type id
        /// </summary>
        /// <param name="contentTypeGuid">Content type GUID</param>
        /// <param name="revisionNamingSchemeGuid">Revision naming scheme GUID</param>
        public bool ValidateRevisionNamingScheme(string contentTypeGuid, string revisionNamingSchemeGuid)
        {
            // Reads the validation dictionary, not the cache filled by ReloadDataAsync.
            List<RevisionNamingScheme> revisionNamingSchmeeList = FindRevisionNamingSchemeListInDictionary(validationDictionary, contentTypeGuid);
            return (revisionNamingSchmeeList != null && revisionNamingSchmeeList.Exists(i => Utils.IsSameText(i.Guid, revisionNamingSchemeGuid)));
        }

        private List<RevisionNamingScheme> FindRevisionNamingSchemeListInDictionary(Dictionary<string, List<RevisionNamingScheme>> dictionary, string contentTypeGuid)
        {
            // A null contentTypeGuid makes ContainsKey throw ArgumentNullException.
            if (!dictionary.ContainsKey(contentTypeGuid))
            {
                return null;
            }
            return dictionary[contentTypeGuid];
        }

        private bool FillData(IULB_RevisionNamingSchemesResult result, Dictionary<string, List<RevisionNamingScheme>> dictionary, out string errorMessage)
        {
            errorMessage = string.Empty;
            // On failure the dictionary is left unchanged and false is returned.
            if (!result.GetResult().GetSuccess())
            {
                errorMessage = "Load Revision Naming Scheme list error: " + result.GetResult().GetMessage();
                return false;
            }
            foreach (IULB_RevisionNamingScheme revisionNamingScheme in result.GetRevisionNamingSchemes().GetEnumerable<IULB_RevisionNamingScheme>().ToList())
            {
                if (revisionNamingScheme == null || string.IsNullOrEmpty(revisionNamingScheme.GetGUID()))
                {
                    continue;
                }

                // A scheme tied to specific content types is filed only under its linked GUIDs;
                // otherwise it goes under the fixed six GUIDs below.
                if (revisionNamingScheme.GetControlPerContentType())
                {
                    for (int i = 0; i < revisionNamingScheme.GetContentTypeLinkCount(); i++)
                    {
                        IULB_ContentTypeLink contentTypeLink = revisionNamingScheme.GetContentTypeLink(i);
                        if (contentTypeLink != null && !string.IsNullOrEmpty(contentTypeLink.GetContentTypeGUID()))
                        {
                            AddToRevisionNamingSchemeList(contentTypeLink.GetContentTypeGUID(), revisionNamingScheme, dictionary);
                        }
                    }
                }
                else
                {
                    AddToRevisionNamingSchemeList("CB3C11C4-E317-11DF-B822-12313F0024A2", revisionNamingScheme, dictionary);
                    AddToRevisionNamingSchemeList("D26647D6-2546-4945-852E-CDE06B7E55AD", revisionNamingScheme, dictionary);
                    AddToRevisionNamingSchemeList("CB22DA24-E317-11DF-B822-12313F0024A2", revisionNamingScheme, dictionary);
                    AddToRevisionNamingSchemeList("CB09A478-E317-11DF-B822-12313F0024A2", revisionNamingScheme, dictionary);
                    AddToRevisionNamingSchemeList("CB8A2ED6-E317-11DF-B822-12313F0024A2", revisionNamingScheme, dictionary);
                    AddToRevisionNamingSchemeList("E7A7EE4E-DBDC-4997-A540-238752C22516", revisionNamingScheme, dictionary);
                }
            }
            return true;
        }

        /// <summary>
        /// Creates the list for a content type on first use, then appends a new wrapper each call,
        /// so duplicates are not merged.
        /// </summary>
        private void AddToRevisionNamingSchemeList(string contentTypeGuid, IULB_RevisionNamingScheme revisionNamingScheme, Dictionary<string, List<RevisionNamingScheme>> dictionary)
        {
            List<RevisionNamingScheme> revisionNamingSchemeList;
            if (dictionary.ContainsKey(contentTypeGuid))
            {
                revisionNamingSchemeList = dictionary[contentTypeGuid];
            }
            else
            {
                revisionNamingSchemeList = new List<RevisionNamingScheme>();
                dictionary.Add(contentTypeGuid, revisionNamingSchemeList);
            }
            revisionNamingSchemeList.Add(new RevisionNamingScheme(revisionNamingScheme));
        }
    }
}
