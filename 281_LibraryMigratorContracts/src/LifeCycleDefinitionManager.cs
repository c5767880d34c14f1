using Melnotro.Dxp.Classes;
using Rt_EDMS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LibraryMigrator.Contracts
{
    /// <summary>
    /// Groups life cycle definitions by content type GUID; one definition can sit in several lists
    /// when it links to several content types.
    /// </summary>
    public class LifeCycleDefinitionManager
    {
        /// <summary>
        /// Filled by ReloadDataAsync and read by the Find and Get methods.
        /// </summary>
        private Dictionary<string, List<LifeCycleDefinition>> cacheDictionary = new Dictionary<string, List<LifeCycleDefinition>>();
        /// <summary>
        /// Filled by ReloadValidationData and read by ValidateLifeCycleDefinition.
        /// </summary>
        private Dictionary<string, List<LifeCycleDefinition>> validationDictionary = new Dictionary<string, List<LifeCycleDefinition>>();

        /// <summary>
        /// Reload collection of life cycle definitions
        /// </summary>
        /// <param name="vault">Server vault</param>
        public async Task<bool> ReloadDataAsync(IEDMS_Vault vault)
        {
            // The vault call runs on a thread pool thread so the caller is not blocked while
            // definitions load.
            IULB_LifeCycleDefinitionsResult result = await Task.Run(() => vault.GetLifeCycleDefinitionsForUser());
            // The cache is cleared first, as in ReloadData, so a reload replaces the definitions held.
            cacheDictionary.Clear();
            return FillData(result, cacheDictionary, out _);
        }

        /// <summary>
        /// Loads the life cycle definitions again, in place of those held.
        /// </summary>
        public bool ReloadData(IEDMS_Vault vault)
        {
            cacheDictionary.Clear();
            return FillData(vault.GetLifeCycleDefinitionsForUser(), cacheDictionary, out _);
        }

        /// <summary>
        /// Loads the definitions that settings are validated against; false, with the error, when
        /// the vault cannot give them.
        /// </summary>
        public bool ReloadValidationData(IEDMS_Vault vault, out string errorMessage)
        {
            validationDictionary.Clear();
            return FillData(vault.GetLifeCycleDefinitionsForUser(), validationDictionary, out errorMessage);
        }

        /// <summary>
        /// Return list of life cycle definitions specified by content type id
        /// </summary>
        /// <param name="contentTypeGuid">Content type GUID</param>
        public List<LifeCycleDefinition> FindLifeCycleDefinitionList(string contentTypeGuid)
        {
            // Returns the cached list itself, not a copy, and null rather than an empty list when
            // the content type has no entry.
            return FindLifeCycleDefinitionListInDictionary(cacheDictionary, contentTypeGuid);
        }

        /// <summary>
        /// Find life cycle definition by specified content type id and life cycle definition id
        /// </summary>
        /// <param name="contentTypeGuid">Content type GUID</param>
        /// <param name="lifeCycleDefinitionGuid">Life cycle definition GUID</param>
        public LifeCycleDefinition FindLifeCycleDefinition(string contentTypeGuid, string lifeCycleDefinitionGuid)
        {
            List<LifeCycleDefinition> lifeCycleDefinitionList = FindLifeCycleDefinitionList(contentTypeGuid);
            if (lifeCycleDefinitionList == null)
            {
                return null;
            }
            // The GUID match goes through Utils.IsSameText, while the content type key lookup is
            // an exact, case-sensitive dictionary match.
            return lifeCycleDefinitionList.FirstOrDefault(i =>
            {
                return Utils.IsSameText(i.Guid, lifeCycleDefinitionGuid);
            });
        }

        /// <summary>
        /// Find first life cycle definition by specified content type id
        /// </summary>
        /// <param name="contentTypeGuid">Content type GUID</param>
        public LifeCycleDefinition FindFirstLifeCycleDefinition(string contentTypeGuid)
        {
            List<LifeCycleDefinition> lifeCycleDefinitionList = FindLifeCycleDefinitionList(contentTypeGuid);
            if (lifeCycleDefinitionList == null)
            {
                return null;
            }
            // Gives the first definition in load order, which is the order the vault returned
            // them.
            return lifeCycleDefinitionList.FirstOrDefault();
        }

        /// <summary>
        /// Get first life cycle definition by specified content type id
        /// </summary>
        /// <param name="contentTypeGuid">Content type GUID</param>
        /// <exception cref="Exception">Throws Exception if not found any Life Cycle Definitions</exception>
        public LifeCycleDefinition GetFirstLifeCycleDefinition(string contentTypeGuid)
        {
            LifeCycleDefinition result = FindFirstLifeCycleDefinition(contentTypeGuid);
            if (result == null)
            {
                // Thrown both when the content type has no entry and when its list is empty.
                throw new Exception("Lifecycle Definition is not found");
            }
            return result;
        }

        /// <summary>
        /// Validate life cycle definition whether life cycle definition id is exists with specified content type id
        /// </summary>
        /// <param name="contentTypeGuid">Content type GUID</param>
        /// <param name="lifeCycleDefinitionGuid">Life cycle definition GUID</param>
        public bool ValidateLifeCycleDefinition(string contentTypeGuid, string lifeCycleDefinitionGuid)
        {
            // Reads the validation dictionary, not the cache filled by ReloadDataAsync.
            List<LifeCycleDefinition> lifeCycleDefinitionList = FindLifeCycleDefinitionListInDictionary(validationDictionary, contentTypeGuid);
            return (lifeCycleDefinitionList != null && lifeCycleDefinitionList.Exists(i => Utils.IsSameText(i.Guid, lifeCycleDefinitionGuid)));
        }

        private List<LifeCycleDefinition> FindLifeCycleDefinitionListInDictionary(Dictionary<string, List<LifeCycleDefinition>> dictionary, string contentTypeGuid)
        {
            // A null contentTypeGuid makes ContainsKey throw ArgumentNullException.
            if (!dictionary.ContainsKey(contentTypeGuid))
            {
                return null;
            }
            return dictionary[contentTypeGuid];
        }

        private bool FillData(IULB_LifeCycleDefinitionsResult result, Dictionary<string, List<LifeCycleDefinition>> dictionary, out string errorMessage)
        {
            errorMessage = string.Empty;
            // On failure the dictionary is left unchanged; the error text is built here but
            // ReloadDataAsync discards it and only reports false.
            if (!result.GetResult().GetSuccess())
            {
                errorMessage = "Load LifeCycle definition list error: " + result.GetResult().GetMessage();
                return false;
            }
            // Definitions that are null or have no GUID are skipped without any error.
            foreach (IULB_LifeCycleDefinition lifeCycleDefinition in result.GetLifeCycleDefinitions().GetEnumerable<IULB_LifeCycleDefinition>().ToList())
            {
                if (lifeCycleDefinition == null || string.IsNullOrEmpty(lifeCycleDefinition.GetGUID()))
                {
                    continue;
                }

                // A definition tied to specific content types is filed only under its linked
                // GUIDs; links with an empty GUID are ignored.
                if (lifeCycleDefinition.GetControlPerContentType())
                {
                    for (int i = 0; i < lifeCycleDefinition.GetContentTypeLinkCount(); i++)
                    {
                        IULB_ContentTypeLink contentTypeLink = lifeCycleDefinition.GetContentTypeLink(i);
                        if (contentTypeLink != null && !string.IsNullOrEmpty(contentTypeLink.GetContentTypeGUID()))
                        {
                            AddToLifeCycleDefinitionList(contentTypeLink.GetContentTypeGUID(), lifeCycleDefinition, dictionary);
                        }
                    }
                }
                else
                {
                    // A definition not controlled per content type is filed under each of this
                    // fixed set of six content type GUIDs.
                    AddToLifeCycleDefinitionList("CB3C11C4-E317-11DF-B822-12313F0024A2", lifeCycleDefinition, dictionary);
                    AddToLifeCycleDefinitionList("D26647D6-2546-4945-852E-CDE06B7E55AD", lifeCycleDefinition, dictionary);
                    AddToLifeCycleDefinitionList("CB22DA24-E317-11DF-B822-12313F0024A2", lifeCycleDefinition, dictionary);
                    AddToLifeCycleDefinitionList("CB09A478-E317-11DF-B822-12313F0024A2", lifeCycleDefinition, dictionary);
                    AddToLifeCycleDefinitionList("CB8A2ED6-E317-11DF-B822-12313F0024A2", lifeCycleDefinition, dictionary);
                    AddToLifeCycleDefinitionList("E7A7EE4E-DBDC-4997-A540-238752C22516", lifeCycleDefinition, dictionary);
                }
            }
            return true;
        }

        /// <summary>
        /// Creates the list for a content type on first use, then appends a new wrapper each call,
        /// so duplicates are not merged.
        /// </summary>
        private void AddToLifeCycleDefinitionList(string contentTypeGuid, IULB_LifeCycleDefinition lifeCycleDefinition, Dictionary<string, List<LifeCycleDefinition>> dictionary)
        {
            List<LifeCycleDefinition> lifeCycleDefinitionList;
            if (dictionary.ContainsKey(contentTypeGuid))
            {
                lifeCycleDefinitionList = dictionary[contentTypeGuid];
            }
            else
            {
                lifeCycleDefinitionList = new List<LifeCycleDefinition>();
                dictionary.Add(contentTypeGuid, lifeCycleDefinitionList);
            }
            lifeCycleDefinitionList.Add(new LifeCycleDefinition(lifeCycleDefinition));
        }
    }
}
