/*
 * Connects COM-style part catalog interfaces to a part catalog service client. Each public
 * Internal_ method turns the caller's interface arguments into DTOs and calls a client built from
 * the stored service URL, passing the stored session id. It blocks on the async call with
 * AsyncHelper.RunSync, then turns the DTOs back into result objects that carry a success flag and
 * an error message instead of throwing. SetServiceURL and SetSessionID should therefore run before
 * any request. Part sources and server capabilities are cached on the instance. Part-choice
 * lookups go out one by one, or in pages of 500 when the enterprise vault reports batch support,
 * and two of the methods can run on a background task and report through a callback.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Services.PartCatalog.Contracts;
using Melnotro.Services.PartCatalog.Contracts.ComponentReferences;
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSources;
using Melnotro.Services.PartCatalog.Contracts.LegacyCompatible;
using Melnotro.Services.PartCatalog.Contracts.Outdated;
using DXP;
using SCH;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using ComponentDynamicData = PartCatalog.ComponentDynamicData;
using PartParameter = PartCatalog.PartParameter;
using PartSourceData = PartCatalog.PartSourceData;
using PriceItem = PartCatalog.PriceItem;
using PriceItemList = PartCatalog.PriceItemList;
using StockItem = PartCatalog.StockItem;
using StockItemList = PartCatalog.StockItemList;
using SupplierComponent = PartCatalog.SupplierComponent3;
using PartCatalog;
using RT_Catalog2;
using IPartCatalog2 = SCH.IPartCatalog2;
using IStrings = RT_CommonInterfaces.IStrings;
using TDynamicDataParameter = Melnotro.Dxp.Interging.Data.Base.TDynamicDataParameter;
using Rt_EDMS;
using PartIdentifier = Melnotro.Services.PartCatalog.Contracts.Dto.Common.PartIdentifier;

namespace PartCatalogInterface2
{
    /// <summary>
    /// AutoDispatch exposes the public members to late-bound COM callers, and the DispId values on
    /// them are the ids those callers bind to, so renumbering one breaks existing callers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PartCatalog2 : SupportService, IPartCatalog2, IPartCatalog2Ext, IPartCatalog2Ext2
    {
        /// <summary>
        /// Pairs the permission-check service method chosen for the connected server with the
        /// number of component GUIDs that one request to it may carry.
        /// </summary>
        private class CanChangePartChoicesMethodInfo
        {
            /// <summary>
            /// Either client.CanChangePartChoicesAsync or client.GetCanChangePartChoicesAsync, both
            /// of which fit CanChangePartChoicesDelegate.
            /// </summary>
            public CanChangePartChoicesDelegate Method { get; set; }
            public int PageSize { get; set; }
        }

        /// <summary>
        /// Shape shared by both service calls that report whether part choices of components may be
        /// changed, so the paging code can call either one the same way.
        /// </summary>
        private delegate Task<List<ComponentPartChoiceAccess>> CanChangePartChoicesDelegate(
            string sessionId,
            IEnumerable<string> guidOfItems,
            CancellationToken cancellationToken);

        /// <summary>
        /// The three fragments below form the character class "[\x00-\x1f-[\r\n\t]]+", which uses
        /// .NET character-class subtraction. It matches runs of control characters other than
        /// carriage return, line feed and tab.
        /// </summary>
        private const string RegexControlCharacters = @"\x00-\x1f";
        private const string RegexCarriageReturns = @"\r\n";
        private const string RegexWhitespaceControlCharacters = @"\t";
        private static readonly string ReplaceRegexWithoutCarriageReturns =
            "[" + RegexControlCharacters + "-[" + RegexCarriageReturns + RegexWhitespaceControlCharacters + "]]+";

        /// <summary>
        /// Lazily filled by GetPartSourceList and reused for the life of the instance; ResetCache
        /// does not clear it.
        /// </summary>
        private List<PartSource> partSourceList = null;
        /// <summary>
        /// Sent with every service request; set through SetSessionID.
        /// </summary>
        private string sessionId = string.Empty;
        private string serviceUrl = string.Empty;
        /// <summary>
        /// Provider name given to a part choice when no active part source matches its GUID, and
        /// always used by Internal_GetPartChoiceInfoList and Internal_GetItemPartChoiceList.
        /// </summary>
        private const string ProviderName = "ODBC";
        /// <summary>
        /// Page size for the batch part-choice requests. For example, 1201 GUIDs give
        /// Math.Ceiling(1201 / 500.0) = 3 pages of 500, 500 and 201.
        /// </summary>
        private const int PageLengts = 500;

        /// <summary>
        /// Capabilities the server reported, and the flag derived from them; both are null until
        /// first asked and are cleared by ResetCache when the URL changes.
        /// </summary>
        private List<string> capabilities = null;
        private bool? canChangePartChoicesPost = null;

        public PartCatalog2()
        {
        }

        /// <summary>
        /// A new client is built on each call from the current serviceUrl, so a URL change takes
        /// effect on the next request.
        /// </summary>
        private IPartCatalogClient CreatePartCatalogClient()
        {
            return PartCatalogClientFactory.GetClient(
                serviceUrl);
        }

        /// <summary>
        /// Batch methods are used only when a DXP server manager and its enterprise vault both
        /// exist and the vault reports the "PartCatalog2BatchMethods" feature; a missing manager or
        /// vault gives false.
        /// </summary>
        private bool IsSupportBatchMetods()
        {
            IEDMS_DXPServerManager dxpServerManager = EDP.Utils.GetDXPServerManager();
            if (dxpServerManager == null)
            {
                return false;
            }

            IEDMS_Vault enterpriseVault = IEDMS_DXPServerManagerHelper.GetEnterpriseVault(dxpServerManager);
            if (enterpriseVault == null)
            {
                return false;
            }

            return enterpriseVault.IsFeatureSupported("PartCatalog2BatchMethods");
        }

        /// <summary>
        /// Copies the four identifying fields from the COM identifier into the DTO the service
        /// client expects.
        /// </summary>
        private PartIdentifier ConvertPartChoiceInfo(IPartIdentifier argPartIdentifier)
        {
            PartIdentifier partIdentifier = new PartIdentifier();
            partIdentifier.PartSourceGuid = argPartIdentifier.GetPartSourceGUID();
            partIdentifier.PartId = argPartIdentifier.GetPartID();
            partIdentifier.Mpn = argPartIdentifier.GetMPN();
            partIdentifier.ManufacturerName = argPartIdentifier.GetManufacturerName();

            return partIdentifier;
        }

        /// <summary>
        /// Fetches the part sources once and keeps them in partSourceList; later calls return the
        /// cached list without a request.
        /// </summary>
        private List<PartSource> GetPartSourceList()
        {
            IPartCatalogClient partCatalogClient;

            if (partSourceList == null)
            {
                partCatalogClient = CreatePartCatalogClient();
                partSourceList = AsyncHelper.RunSync(() => partCatalogClient.GetPartSourcesAsync(sessionId));
            }

            return partSourceList;
        }

        /// <summary>
        /// Appends each DTO part choice to argDestination as a PartChoice5, tagged with
        /// argActionPartChoice, after filling in its provider name and type from the matching part
        /// source.
        /// </summary>
        private void ConvertPartChoices(List<PartChoice> argSource, IPartChoice2List argDestination, TActionPartChoice argActionPartChoice)
        {
            foreach (PartChoice partChoiceExt in argSource)
            {
                // Defaults used when no active part source with this GUID is in the cached list.
                string tempProviderName = ProviderName;
                PartSourceType tempPartSourceType = PartSourceType.Unknown;

                // The list is cached after the first call, so calling it once per choice costs no
                // extra request.
                List<PartSource> lPartSource = GetPartSourceList();
                if (lPartSource != null)
                {
                    // Only an active source counts; an inactive source with the same GUID leaves
                    // the defaults in place.
                    PartSource ps = lPartSource.Where(item => item.IsActive && item.Guid.Equals(partChoiceExt.PartSourceGuid)).FirstOrDefault();
                    if (ps != null)
                    {
                        tempProviderName = ps.Name;
                        tempPartSourceType = ps.PartSourceType;
                    }
                }

                //the server(2025.2x908) does not return part choice type always, so only if type is not defined check part source type
                if (!Enum.IsDefined(typeof(TPartChoiceType), (int)partChoiceExt.Type))
                {
                    partChoiceExt.Type = (PartChoiceType)Utils.GetPartChoiceType(tempPartSourceType, partChoiceExt.PartId);
                }

                // A null Rank becomes 0; the type is cast to int after the fallback above may have
                // replaced it.
                PartChoice5 partChoice = new PartChoice5(
                partChoiceExt.Guid,
                partChoiceExt.ComponentGuid,
                partChoiceExt.ComponentRevisionGuid,
                tempProviderName,
                partChoiceExt.PartSourceGuid,
                partChoiceExt.PartId,
                partChoiceExt.Mpn,
                partChoiceExt.ManufacturerName,
                partChoiceExt.Description,
                partChoiceExt.Rank ?? 0,
                (int)partChoiceExt.Type,
                argActionPartChoice);

                // The destination is a COM list, so it is wrapped in an adapter that offers Add.
                Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(argDestination).Add(partChoice);
            }
        }

        /// <summary>
        /// Copies a COM string list into a List&lt;string&gt;, dropping null and empty entries, so
        /// a list of "", "g1" gives just "g1".
        /// </summary>
        private List<string> ConvertComponentGuidList(IStrings componentGuidList)
        {
            List<string> componentGuidListTemp = new List<string>();
            int count = componentGuidList.GetCount();
            for (int i = 0; i < count; i++)
            {
                string componentGuid = componentGuidList.GetItem(i);
                if (!string.IsNullOrEmpty(componentGuid))
                {
                    componentGuidListTemp.Add(componentGuid);
                }
            }

            return componentGuidListTemp;
        }

        /// <summary>
        /// Issues one by-component request per GUID and merges every answer into one result marked
        /// acUpdate. On any exception the list is emptied, so a caller never gets a partial list
        /// alongside a failure.
        /// </summary>
        private PartChoice2ListResult GetItemPartChoicesBySingleComponent(List<string> argItemGUIDs)
        {
            IPartCatalogClient partCatalogClient;
            PartChoice2ListResult result = new PartChoice2ListResult();
            try
            {
                partCatalogClient = CreatePartCatalogClient();

                List<PartSource> lPartSourceList = GetPartSourceList();

                foreach (string itemGuid in argItemGUIDs)
                {
                    List<PartChoice> partChoices = AsyncHelper.RunSync(() => partCatalogClient.GetPartChoicesByComponentAsync(sessionId, itemGuid));
                    ConvertPartChoices(partChoices, result.GetPartChoiceList(), TActionPartChoice.acUpdate);
                }

                return result;
            }
            catch (Exception ex)
            {
                result.SetIsSuccess(false);
                result.SetErrorMessage(ex.Message);
                result.GetPartChoiceList().Clear();
                return result;
            }
        }

        /// <summary>
        /// Sends the GUIDs in pages of PageLengts through the multiple-components request; failure
        /// handling matches the single-component variant.
        /// </summary>
        private PartChoice2ListResult GetItemPartChoicesByMultipleComponent(List<string> argItemGUIDs)
        {
            IPartCatalogClient partCatalogClient;
            PartChoice2ListResult result = new PartChoice2ListResult();
            try
            {
                partCatalogClient = CreatePartCatalogClient();

                List<PartSource> lPartSourceList = GetPartSourceList();

                int pageCount = (int)Math.Ceiling(argItemGUIDs.Count / (double)PageLengts);

                for (int i = 0; i < pageCount; i++)
                {
                    // The count is PageLengts except on the last page, where it is the remainder.
                    // With 1201 GUIDs and i = 2 the range is (1000, 201), which keeps GetRange
                    // within bounds.
                    List<string> tempGUIDs = argItemGUIDs.GetRange(i * PageLengts, i * PageLengts + PageLengts > argItemGUIDs.Count ? argItemGUIDs.Count - i * PageLengts : PageLengts);
                    if (tempGUIDs.Count == 0)
                    {
                        break;
                    }

                    List<PartChoice> partChoices = AsyncHelper.RunSync(() => partCatalogClient.GetPartChoicesByMultipleComponentsAsync(sessionId, tempGUIDs));
                    ConvertPartChoices(partChoices, result.GetPartChoiceList(), TActionPartChoice.acUpdate);
                }

                return result;
            }
            catch (Exception ex)
            {
                result.SetIsSuccess(false);
                result.SetErrorMessage(ex.Message);
                result.GetPartChoiceList().Clear();
                return result;
            }
        }

        /// <summary>
        /// Queries the service once per identifier, appends the answers marked acCreate, then
        /// corrects manufacturer names against the request. Errors set the failure flag on the
        /// shared result and clear its list.
        /// </summary>
        private void GetPartChoiceListBySingleInfo(ref PartChoice2ListAsyncResult result, List<PartIdentifier> argPartIdentifierList)
        {
            IPartCatalogClient partCatalogClient;
            try
            {
                partCatalogClient = CreatePartCatalogClient();

                List<PartSource> lPartSourceList = GetPartSourceList();

                foreach (PartIdentifier partIdentifier in argPartIdentifierList)
                {
                    List<PartChoice> partChoices = AsyncHelper.RunSync(() => partCatalogClient.GetPartChoicesByPartIdentifierAsync(sessionId, partIdentifier));
                    ConvertPartChoices(partChoices, result.GetPartChoiceList(), TActionPartChoice.acCreate);
                }

                //Only for this case the server returns part choices with wrong names
                GetManufacturerNameAliases(argPartIdentifierList, result);
            }
            catch (Exception ex)
            {
                result.SetIsSuccess(false);
                result.SetErrorMessage(ex.Message);
                result.GetPartChoiceList().Clear();
            }
        }

        /// <summary>
        /// Finds the manufacturer/MPN keys that must be queried apart from the main batch.
        /// Identifiers are grouped by MPN, and only MPNs shared by several entries with more than
        /// one distinct manufacturer name are kept. For each such MPN one key is dropped and the
        /// rest are returned. For example, (A, X), (B, X) and (C, X) yield three keys; the first
        /// entry enumerated for X is removed, leaving two keys.
        /// </summary>
        private HashSet<string> GetKeyPartChoiceList(List<PartIdentifier> argPartIdentifierList)
        {
            HashSet<string> keyPartChloiceList = new HashSet<string>();
            HashSet<string> manufacturers = new HashSet<string>();

            Dictionary<string, string> dictionaryManufacturers = new Dictionary<string, string>();
            // Entries whose manufacturer and MPN are both null or empty are left out, because
            // their concatenation is empty.
            List<PartIdentifier> lpi = argPartIdentifierList.Where(il => (!string.IsNullOrEmpty(il.ManufacturerName + il.Mpn))).GroupBy(pc => pc.Mpn).Where(groupByMpn => groupByMpn.Count() > 1).Where(groupByManufacturer => groupByManufacturer.GroupBy(pc => pc.ManufacturerName).Count() > 1).SelectMany(groupByNumber => groupByNumber).ToList();
            foreach (PartIdentifier partIdentifier in lpi)
            {
                string key = GetKeyPartChoice(partIdentifier.ManufacturerName, partIdentifier.Mpn);
                if (!dictionaryManufacturers.ContainsKey(key))
                {
                    dictionaryManufacturers.Add(key, partIdentifier.Mpn);
                }
                if (!manufacturers.Contains(partIdentifier.Mpn))
                {
                    manufacturers.Add(partIdentifier.Mpn);
                }
            }

            // Removal is followed at once by break, so the dictionary is not enumerated again
            // after it changes.
            foreach (string manufacturer in manufacturers)
            {
                foreach (KeyValuePair<string, string> dictionaryManufacturer in dictionaryManufacturers)
                {
                    if (manufacturer.Equals(dictionaryManufacturer.Value))
                    {
                        dictionaryManufacturers.Remove(dictionaryManufacturer.Key);
                        break;
                    }
                }
            }

            foreach (KeyValuePair<string, string> dictionaryManufacturer in dictionaryManufacturers)
            {
                keyPartChloiceList.Add(dictionaryManufacturer.Key);
            }

            return keyPartChloiceList;
        }

        /// <summary>
        /// Sends identifiers in pages of PageLengts, except those whose key GetKeyPartChoiceList
        /// picked out. Each of those keys gets its own request, so entries that share an MPN under
        /// different manufacturers never go in the same request, apart from the one key that stayed
        /// in the pages.
        /// </summary>
        private void GetPartChoiceListByMultipleInfo(ref PartChoice2ListAsyncResult result, List<PartIdentifier> argPartIdentifierList)
        {
            IPartCatalogClient partCatalogClient;
            try
            {
                List<PartSource> lPartSourceList = GetPartSourceList();
                partCatalogClient = CreatePartCatalogClient();

                HashSet<string> keyPartChoiceList = GetKeyPartChoiceList(argPartIdentifierList);
                // pi holds the identifiers that go out key by key; tempPartIdentifierList holds
                // the rest, which are paged.
                List<PartIdentifier> pi = argPartIdentifierList.Where(il => keyPartChoiceList.Contains(GetKeyPartChoice(il.ManufacturerName, il.Mpn))).ToList();
                List<PartIdentifier> tempPartIdentifierList = argPartIdentifierList.Where(il => !keyPartChoiceList.Contains(GetKeyPartChoice(il.ManufacturerName, il.Mpn))).ToList();

                int pageCount = (int)Math.Ceiling(tempPartIdentifierList.Count / (double)PageLengts);
                for (int i = 0; i < pageCount; i++)
                {
                    List<PartIdentifier> tempPartIdentifiers = tempPartIdentifierList.GetRange(i * PageLengts, i * PageLengts + PageLengts > tempPartIdentifierList.Count ? tempPartIdentifierList.Count - i * PageLengts : PageLengts);
                    if (tempPartIdentifiers.Count == 0)
                    {
                        break;
                    }

                    List<PartChoice> tempPartChoices = AsyncHelper.RunSync(() => partCatalogClient.GetPartChoicesByPartIdentifiersAsync(sessionId, tempPartIdentifiers));
                    ConvertPartChoices(tempPartChoices.ToList(), result.GetPartChoiceList(), TActionPartChoice.acCreate);
                }


                // One request per separated key, carrying every identifier with that key.
                foreach (string keyPartChoice in keyPartChoiceList)
                {
                    {
                        List<PartIdentifier> partIdentifiers = pi.Where(pi => keyPartChoice.Equals(GetKeyPartChoice(pi.ManufacturerName, pi.Mpn))).ToList();
                        List<PartChoice> tempPartChoices = AsyncHelper.RunSync(() => partCatalogClient.GetPartChoicesByPartIdentifiersAsync(sessionId, partIdentifiers));
                        ConvertPartChoices(tempPartChoices.ToList(), result.GetPartChoiceList(), TActionPartChoice.acCreate);
                    }
                }
                //Only for this case the server returns part choices with wrong names
                GetManufacturerNameAliases(argPartIdentifierList, result);
            }
            catch (Exception ex)
            {
                result.SetIsSuccess(false);
                result.SetErrorMessage(ex.Message);
                result.GetPartChoiceList().Clear();
            }
        }

        /// <summary>
        /// Overwrites the manufacturer name of returned part choices that match no requested
        /// identifier. A choice is left as it is when its manufacturer/MPN key or its part source
        /// GUID/part id key was in the request. Otherwise it takes the manufacturer name of the
        /// first requested identifier whose MPN matches case-insensitively.
        /// </summary>
        private void GetManufacturerNameAliases(List<PartIdentifier> argSource, PartChoice2ListAsyncResult argDestination)
        {
            HashSet<string> hashSetManufacturerName = new HashSet<string>();
            HashSet<string> hashSetPartSourceGUID = new HashSet<string>();

            // Empty keys are never added, so a returned choice with an empty key can only be
            // skipped by the other key.
            foreach (PartIdentifier partIdentifier in argSource)
            {
                string keyPartChoice = GetKeyPartChoice(partIdentifier.ManufacturerName, partIdentifier.Mpn);
                string keyPartChoicePartSource = GetKeyPartChoice(partIdentifier.PartSourceGuid, partIdentifier.PartId);

                if (!string.IsNullOrEmpty(keyPartChoice) && !hashSetManufacturerName.Contains(keyPartChoice))
                {
                    hashSetManufacturerName.Add(keyPartChoice);
                }

                if (!string.IsNullOrEmpty(keyPartChoicePartSource) && !hashSetPartSourceGUID.Contains(keyPartChoicePartSource))
                {
                    hashSetPartSourceGUID.Add(keyPartChoicePartSource);
                }
            }

            for (int i = 0; i < argDestination.GetPartChoiceList().GetCount(); i++)
            {
                IPartChoice2 pc = argDestination.GetPartChoiceList().GetPartChoice(i);
                string tMpn = pc.GetMPN();
                string keyPartChoice = GetKeyPartChoice(pc.GetManufacturerName(), tMpn);
                string keyPartChoicePartSource = GetKeyPartChoice(pc.GetPartSourceGUID(), pc.GetPartID());

                if (!hashSetManufacturerName.Contains(keyPartChoice) && !hashSetPartSourceGUID.Contains(keyPartChoicePartSource))
                {
                    foreach (PartIdentifier partIdentifier in argSource)
                    {
                        string tPnumber = partIdentifier.Mpn;
                        if (string.Equals(tPnumber, tMpn, StringComparison.OrdinalIgnoreCase))
                        {
                            pc.SetManufacturerName(partIdentifier.ManufacturerName);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a case-insensitive lookup key from two values: " abc " and "r1" give "ABC_$_R1".
        /// If either value is null or whitespace the key is empty.
        /// </summary>
        private string GetKeyPartChoice(string argManufacturer, string argPartNumber)
        {
            if (string.IsNullOrWhiteSpace(argManufacturer) || string.IsNullOrWhiteSpace(argPartNumber))
            {
                return string.Empty;
            }

            string result = argManufacturer.Trim() + "_$_" + argPartNumber.Trim();
            return result.ToUpper();
        }

        /// <summary>
        /// Tries every identifier against one part source. It first stamps the source GUID on each
        /// identifier, then queries through the batch or single path. After a successful query it
        /// clears the GUID again on identifiers whose manufacturer/MPN key appears nowhere in the
        /// accumulated result. The caller finds the still-unresolved identifiers by that empty
        /// GUID.
        /// </summary>
        private void GetPartChoiceListByPartSourceGUID(ref PartChoice2ListAsyncResult result, List<PartIdentifier> argPartIdentifierList, string argPartSourceGUID)
        {
            foreach (PartIdentifier partIdentifier in argPartIdentifierList)
            {
                partIdentifier.PartSourceGuid = argPartSourceGUID;
            }

            if (IsSupportBatchMetods())
            {
                GetPartChoiceListByMultipleInfo(ref result, argPartIdentifierList);
            }
            else
            {
                GetPartChoiceListBySingleInfo(ref result, argPartIdentifierList);
            }

            // On failure the GUIDs stay stamped, and the caller stops at the same check.
            if (!result.GetIsSuccess())
            {
                return;
            }

            // The set covers every choice in the result, including those added for earlier
            // sources, so an identifier matched earlier stays resolved.
            HashSet<string> mpnFoundSet = new HashSet<string>();
            for (int i = 0; i < result.GetPartChoiceList().GetCount(); i++)
            {
                IPartChoice2 pc = result.GetPartChoiceList().GetPartChoice(i);
                string keyPartChoice = GetKeyPartChoice(pc.GetManufacturerName(), pc.GetMPN());

                if (!mpnFoundSet.Contains(keyPartChoice))
                {
                    mpnFoundSet.Add(keyPartChoice);
                }
            }

            foreach (PartIdentifier partIdentifier in argPartIdentifierList)
            {
                string keyPartChoice = GetKeyPartChoice(partIdentifier.ManufacturerName, partIdentifier.Mpn);

                if (!mpnFoundSet.Contains(keyPartChoice))
                {
                    partIdentifier.PartSourceGuid = string.Empty;
                }
            }
        }

        /// <summary>
        /// Handles identifiers that carry only a part source and part id and no manufacturer or
        /// MPN. For these the PartSourceGuid field may hold a source name: it is compared with each
        /// active source's Name and replaced with that source's Guid on a match. Entries that match
        /// nothing stay as they are.
        /// </summary>
        private void PreparePartIdentifierList(ref List<PartIdentifier> argPartIdentifierList)
        {
            List<PartIdentifier> pis = argPartIdentifierList.Where(m => string.IsNullOrEmpty(m.ManufacturerName) && string.IsNullOrEmpty(m.Mpn) && !string.IsNullOrEmpty(m.PartSourceGuid) && !string.IsNullOrEmpty(m.PartId)).ToList();
            if (pis.Count == 0)
            {
                return;
            }

            if (GetPartSourceList() == null)
            {
                return;
            }

            foreach (PartIdentifier partIdentifier in pis)
            {
                foreach (PartSource partSource in GetPartSourceList())
                {
                    if (partSource.IsActive && partSource.Name.Equals(partIdentifier.PartSourceGuid))
                    {
                        partIdentifier.PartSourceGuid = partSource.Guid;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Resolves part choices in stages. Identifiers that already name a part source are queried
        /// first. If that covers the whole list, or fails, the method returns. Otherwise the
        /// remaining identifiers are tried against the active suppliers one source at a time, the
        /// fixed GUID below first, until none are left or a query fails.
        /// </summary>
        private void GetPartChoiceListByInfo(ref PartChoice2ListAsyncResult result, List<PartIdentifier> argPartIdentifierList)
        {
            PreparePartIdentifierList(ref argPartIdentifierList);

            List<PartIdentifier> pis = argPartIdentifierList.Where(m => !string.IsNullOrEmpty(m.PartSourceGuid)).ToList();
            if (pis.Count > 0)
            {
                if (IsSupportBatchMetods())
                {
                    GetPartChoiceListByMultipleInfo(ref result, pis);
                }
                else
                {
                    GetPartChoiceListBySingleInfo(ref result, pis);
                }

                if (pis.Count == argPartIdentifierList.Count || !result.GetIsSuccess())
                {
                    return;
                }
            }

            pis = argPartIdentifierList.Where(m => string.IsNullOrEmpty(m.PartSourceGuid)).ToList();
            if (pis.Count == 0)
            {
                return;
            }

            try
            {
                IPartCatalogClient partCatalogClient = CreatePartCatalogClient();

                // The supplier order here sets the lookup order for identifiers with no part
                // source.
                List<PartSource> partSources = AsyncHelper.RunSync(() => partCatalogClient.GetActiveSuppliersAsync(sessionId));

                bool containActive3TBuild = false;
                List<PartSource> lPartSourceList = GetPartSourceList();
                // Checks whether the one fixed supplier GUID is active, so it can be tried before
                // all the others.
                foreach (PartSource partSource in partSources)
                {
                    if (partSource.IsActive && partSource.Guid.Equals("7A819525-F41E-4ADC-9CD0-9D9FA8B5FCE8"))
                    { 
                        containActive3TBuild = true;
                        break;
                    }

                }

                if (containActive3TBuild)
                {
                    GetPartChoiceListByPartSourceGUID(ref result, pis, "7A819525-F41E-4ADC-9CD0-9D9FA8B5FCE8");
                    if (!result.GetIsSuccess())
                    {
                        return;
                    }
                    // Re-read from the full list, because GetPartChoiceListByPartSourceGUID writes
                    // GUIDs into the shared identifier objects.
                    pis = argPartIdentifierList.Where(m => string.IsNullOrEmpty(m.PartSourceGuid)).ToList();
                    if (pis.Count == 0)
                    {
                        return;
                    }
                }

                // The fixed GUID is skipped here because it has already been tried.
                foreach (PartSource partSource in partSources)
                {
                    if (partSource.IsActive && !partSource.Guid.Equals("7A819525-F41E-4ADC-9CD0-9D9FA8B5FCE8"))
                    {
                        GetPartChoiceListByPartSourceGUID(ref result, pis, partSource.Guid);
                        if (!result.GetIsSuccess())
                        {
                            return;
                        }
                        pis = argPartIdentifierList.Where(m => string.IsNullOrEmpty(m.PartSourceGuid)).ToList();
                        if (pis.Count == 0)
                        {
                            return;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                result.SetIsSuccess(false);
                result.SetErrorMessage(ex.Message);
            }
        }

        [DispId(515304)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_GetPartSourceList()
        {
            // Returns the part sources, each paired with the option data of its source and with a
            // COM-side type code.
            PartSourceListResult result = new PartSourceListResult();

            try
            {
                IPartCatalogClient partCatalogClient = CreatePartCatalogClient();
                // Options are fetched on every call, while the source list comes from the cache.
                List<PartSourceOptions> tempOptions = AsyncHelper.RunSync(() => partCatalogClient.GetPartSourcesOptionsAsync(sessionId));

                List<PartSource> lPartSourceList = GetPartSourceList();
                if (lPartSourceList == null)
                {
                    return result;
                }

                foreach (PartSource partSource in partSourceList)
                {
                    string tempData = string.Empty;
                    foreach (PartSourceOptions partSourceOptions in tempOptions)
                    {
                        // The first options entry with this source's GUID wins; a source with none
                        // gets an empty string.
                        if (partSourceOptions.PartSourceGuid.Equals(partSource.Guid))
                        {
                            tempData = partSourceOptions.Data;
                            break;
                        }
                    }

                    int tempPartSourceType = (int)partSource.PartSourceType;
                    if (tempPartSourceType == (int)PartSourceType.Unknown)
                    {
                        tempPartSourceType = (int)TPartSourceType.unknown;
                    }

                    // For RsDirect sources the type is read from the option data, uppercased. A
                    // text containing "KEYFIELD":1, gives rs_pro and "KEYFIELD":2, gives rs; if
                    // both appear, rs wins because it is checked second. Neither gives unknown,
                    // which includes a key value not followed by a comma.
                    if (partSource.PartSourceType == PartSourceType.RsDirect)
                    {
                        string tempdata = tempData.ToUpper();
                        int tempKeyfield = 0;
                        if (tempdata.Contains("\"KEYFIELD\":1,")) //RS PRO
                        {
                            tempKeyfield = 1;
                        }
                        if (tempdata.Contains("\"KEYFIELD\":2,")) //RS
                        {
                            tempKeyfield = 2;
                        }
                        if (tempKeyfield == 0)
                        {
                            tempPartSourceType = (int)TPartSourceType.unknown;
                        }
                        if (tempKeyfield == 1)
                        {
                            tempPartSourceType = (int)TPartSourceType.rs_pro;
                        }
                        if (tempKeyfield == 2)
                        {
                            tempPartSourceType = (int)TPartSourceType.rs;
                        }
                    }
                    PartSourceData pS = new PartSourceData(
                    partSource.Guid,
                    partSource.Hrid,
                    partSource.Name,
                    partSource.Description,
                    partSource.IsActive,
                    tempPartSourceType,
                    tempData);
                    result.GetPartSourceList().Add(pS);
                }
                return result;
            }
            catch (Exception ex)
            {
                result.SetIsSuccess(false);
                result.SetErrorMessage(ex.Message);
                result.GetPartSourceList().Clear();
                return result;
            }
        }


        [DispId(526343)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_CanChangePartChoices()
        {
            // Asks whether the session may manage part choices at all. Any exception gives false
            // with the failure flag and message set.
            try
            {
                IPartCatalogClient partCatalogClient = CreatePartCatalogClient();
                return new CanChangePartChoicesResult(
                    AsyncHelper.RunSync(() => partCatalogClient.HasOperationPartChoiceManagementAsync(sessionId)));
            }
            catch (Exception ex)
            {
                var errorResult = new CanChangePartChoicesResult(false);
                errorResult.SetIsSuccess(false);
                errorResult.SetErrorMessage(ex.Message);
                return errorResult;
            }
        }

        /// <summary>
        /// The first call asks the server and caches the list; later calls return the cached list
        /// until ResetCache.
        /// </summary>
        private async Task<List<string>> GetCapabilitiesAsync(IPartCatalogClient client)
        {
            if (capabilities == null)
            {
                List<string> result = await client.GetCapabilitiesAsync(sessionId).ConfigureAwait(false);
                capabilities = result;
            }

            return capabilities;
        }

        /// <summary>
        /// Derived once from the capabilities with a case-insensitive match and cached in
        /// canChangePartChoicesPost.
        /// </summary>
        private async Task<bool> CanChangePartChoicesPostAsync(IPartCatalogClient client)
        {
            if (!canChangePartChoicesPost.HasValue)
            {
                List<string> capabilities = await GetCapabilitiesAsync(client).ConfigureAwait(false);
                canChangePartChoicesPost = capabilities.Contains("CanChangePartChoicesPost", StringComparer.OrdinalIgnoreCase);
            }

            return canChangePartChoicesPost.Value;
        }

        /// <summary>
        /// Called from SetServiceURL, because the cached capabilities describe the server at the
        /// previous URL.
        /// </summary>
        private void ResetCache()
        {
            capabilities = null;
            canChangePartChoicesPost = null;
        }

        /// <summary>
        /// Runs one page of the permission check. The lock guards the shared collector, since all
        /// pages run concurrently, so entries arrive in completion order rather than input order.
        /// </summary>
        private async Task CanChangePartChoicesTask(
            CanChangePartChoicesDelegate method,
            IEnumerable<string> componentGuids,
            List<ComponentPartChoiceAccess> accessСollector)
        {
            var result = await method(sessionId, componentGuids, CancellationToken.None).ConfigureAwait(false);
            lock (accessСollector)
            {
                accessСollector.AddRange(result);
            }
        }

        /// <summary>
        /// The URL is lowercased and trailing slashes and spaces are trimmed before the check. A
        /// URL ending "/API/ " counts as not WCF, while an empty URL gives false.
        /// </summary>
        private bool IsWcfClientGeneration()
        {
            return !string.IsNullOrWhiteSpace(serviceUrl) &&
                   !serviceUrl.ToLowerInvariant().TrimEnd(new[] { '/', ' ' }).EndsWith("/api"); // WCF generation: url does not end with /api 
        }

        /// <summary>
        /// Selects the POST-style check when the server reports that capability; otherwise it falls
        /// back to the other method with a page size that depends on the client generation.
        /// </summary>
        private async Task<CanChangePartChoicesMethodInfo> GetCanChangePartChoicesMethodInfo()
        {
            IPartCatalogClient client = CreatePartCatalogClient();
            if (await CanChangePartChoicesPostAsync(client).ConfigureAwait(false))
            {
                return new CanChangePartChoicesMethodInfo() { Method = client.CanChangePartChoicesAsync, PageSize = 50 };
            }
            else
            {
                int pageSize = IsWcfClientGeneration() ? 50 : 500; // WCF generation has request url #100 character limit
                return new CanChangePartChoicesMethodInfo() { Method = client.GetCanChangePartChoicesAsync, PageSize = pageSize };
            }
        }

        /// <summary>
        /// Each part that Split produces from the GUIDs with the page size becomes its own request.
        /// All requests run together through Task.WhenAll, and the first failure surfaces to the
        /// caller.
        /// </summary>
        private async Task<List<ComponentPartChoiceAccess>> CanChangePartChoicesAsync(List<string> componentGuids)
        {
            var methodInfo = await GetCanChangePartChoicesMethodInfo().ConfigureAwait(false);
            List<ComponentPartChoiceAccess> accessСollector = new List<ComponentPartChoiceAccess>();
            await Task.WhenAll(
                componentGuids
                .Split(methodInfo.PageSize)
                .Select(guidsPart => CanChangePartChoicesTask(methodInfo.Method, guidsPart, accessСollector))
                .ToList())
                .ConfigureAwait(false);
            return accessСollector;
        }

        /// <summary>
        /// Returns, per component GUID, whether its part choices may be changed. A failed cast,
        /// request or conversion empties the list and sets the failure flag.
        /// </summary>
        [DispId(526344)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_CanChangeComponentsPartChoices(object argComponentGuidList)
        {
            CanChangeComponentPartChoicesListResult result = new CanChangeComponentPartChoicesListResult();
            try
            {
                // Null and empty GUIDs are dropped before the request.
                List<string> componentGuidList = ConvertComponentGuidList((IStrings)argComponentGuidList);
                List<ComponentPartChoiceAccess> access = AsyncHelper.RunSync(() => CanChangePartChoicesAsync(componentGuidList));
                for (int i = 0, count = access.Count(); i < count; i++)
                {
                    ComponentPartChoiceAccess componentPartChoiceAccess = access[i];

                    CanChangeComponentPartChoicesData omponentPartChoiceData = new CanChangeComponentPartChoicesData(
                        componentPartChoiceAccess.ComponentGuid,
                        componentPartChoiceAccess.CanChange);
                    result.GetCanChangeComponentPartChoicesList().Add(omponentPartChoiceData);
                }
                return result;
            }
            catch (Exception ex)
            {
                result.SetIsSuccess(false);
                result.SetErrorMessage(ex.Message);
                result.GetCanChangeComponentPartChoicesList().Clear();
                return result;
            }
        }

        /// <summary>
        /// Lists the active suppliers as the service returns them, passing each one's GUID, name,
        /// description and active flag.
        /// </summary>
        [DispId(513650)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_GetAggregatorSupplierList()
        {
            AggregatorSupplierListResult result = new AggregatorSupplierListResult();

            try
            {
                IPartCatalogClient partCatalogClient = CreatePartCatalogClient();
                List<PartSource> lPartSourceList = AsyncHelper.RunSync(() => partCatalogClient.GetActiveSuppliersAsync(sessionId));
                foreach (PartSource partSource in lPartSourceList)
                {
                    AggregatorSupplier aS = new AggregatorSupplier(
                    partSource.Guid,
                    partSource.Name,
                    partSource.Description,
                    partSource.IsActive);

                    result.GetAggregatorSupplierList().Add(aS);
                }

                return result;
            }
            catch (Exception ex)
            {
                result.SetIsSuccess(false);
                result.SetErrorMessage(ex.Message);
                result.GetAggregatorSupplierList().Clear();
                return result;
            }
        }

        /// <summary>
        /// Passes every part source options entry through unchanged, with null for the third
        /// constructor argument.
        /// </summary>
        [DispId(513747)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_GetProviderSupplierOptionsList()
        {
            ProviderSupplierOptionsListResult result = new ProviderSupplierOptionsListResult();

            try
            {
                IPartCatalogClient partCatalogClient = CreatePartCatalogClient();
                List<PartSourceOptions> lPartSourceOptionsList = AsyncHelper.RunSync(() => partCatalogClient.GetPartSourcesOptionsAsync(sessionId));
                foreach (PartSourceOptions partSourceOptions in lPartSourceOptionsList)
                {
                    ProviderSupplierOptions pSO = new ProviderSupplierOptions(partSourceOptions.Guid,
                    partSourceOptions.PartSourceGuid, null, partSourceOptions.Data);
                    result.GetProviderSupplierOptionsList().Add(pSO);
                }

                return result;
            }
            catch (Exception ex)
            {
                result.SetIsSuccess(false);
                result.SetErrorMessage(ex.Message);
                result.GetProviderSupplierOptionsList().Clear();
                return result;
            }

        }

        /// <summary>
        /// The writing is left to PartChoiceUpserter, which gets the client factory so it can
        /// create clients itself. Errors go through GetErrorMessage, so WCF fault details are
        /// unwrapped.
        /// </summary>
        [DispId(513695)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_UpsertPartChoiceList(object argPartChoiceList)
        {
            try
            {
                AsyncHelper.RunSync(() => PartChoiceUpserter.UpsertAsync((IPartChoice2List)argPartChoiceList, CreatePartCatalogClient, sessionId));

                return new PartCatalog2Result(true, "");
            }
            catch (Exception ex)
            {
                return GetErrorResult(ex);
            }
        }

        /// <summary>
        /// Looks up part choices for one identifier. Every result uses the ProviderName constant
        /// instead of a part source lookup, and control characters are stripped from descriptions.
        /// </summary>
        [DispId(513778)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_GetPartChoiceInfoList(object argPartIdentifier)
        {
            PartChoice2ListResult result = new PartChoice2ListResult();
            IPartCatalogClient partCatalogClient;

            try
            {
                IPartIdentifier partIdentifier = (IPartIdentifier)argPartIdentifier;

                PartIdentifier partIdentifierExt = new PartIdentifier();
                partIdentifierExt.PartSourceGuid = partIdentifier.GetPartSourceGUID();
                partIdentifierExt.PartId = partIdentifier.GetPartID();
                partIdentifierExt.Mpn = partIdentifier.GetMPN();
                partIdentifierExt.ManufacturerName = partIdentifier.GetManufacturerName();

                partCatalogClient = CreatePartCatalogClient();
                List<PartChoice> lPartChoiceList = AsyncHelper.RunSync(() => partCatalogClient.GetPartChoicesByPartIdentifierAsync(sessionId, partIdentifierExt));
                foreach (PartChoice partChoiceExt in lPartChoiceList)
                {

                    PartChoice6 partChoice = new PartChoice6(
                    partChoiceExt.Guid,
                    partChoiceExt.ComponentGuid,
                    partChoiceExt.ComponentRevisionGuid,
                    ProviderName,
                    partChoiceExt.PartSourceGuid,
                    partChoiceExt.PartId,
                    null,
                    partChoiceExt.Mpn,
                    partChoiceExt.ManufacturerName,
                    RemoveInvalidCharacters(partChoiceExt.Description),
                    partChoiceExt.Rank ?? 0,
                    (int)partChoiceExt.Type,
                    TActionPartChoice.acCreate);

                    result.GetPartChoiceList().Add(partChoice);
                }

                return result;
            }
            catch (Exception ex)
            {
                return GetErrorListResult(ex);
            }
        }

        /// <summary>
        /// Deletes all part choices of one component; success returns an empty message.
        /// </summary>
        [DispId(513697)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_DeletePartChoicesForItem(string argItemGuid)
        {
            IPartCatalogClient partCatalogClient;
            try
            {
                partCatalogClient = CreatePartCatalogClient();
                AsyncHelper.RunSync(() => partCatalogClient.RemovePartChoicesByComponentAsync(sessionId, argItemGuid));

            }
            catch (Exception ex)
            {
                return GetErrorResult(ex);
            }
            return new PartCatalog2Result(true, "");
        }

        /// <summary>
        /// An empty GUID returns the fresh result without calling the service. Otherwise every
        /// choice comes back as a PartChoice4 marked acUpdate.
        /// </summary>
        [DispId(513779)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_GetItemPartChoiceList(string argItemGuid)
        {
            IPartCatalogClient partCatalogClient;
            PartChoice2ListResult result = new PartChoice2ListResult();

            try
            {
                if (string.IsNullOrEmpty(argItemGuid))
                {
                    return result;
                }
                partCatalogClient = CreatePartCatalogClient();

                List<PartChoice> lPartChoiceList = AsyncHelper.RunSync(() => partCatalogClient.GetPartChoicesByComponentAsync(sessionId, argItemGuid));
                foreach (PartChoice partChoiceExt in lPartChoiceList)
                {
                    PartChoice4 partChoice = new PartChoice4(
                    partChoiceExt.Guid,
                    partChoiceExt.ComponentGuid,
                    ProviderName,
                    partChoiceExt.PartSourceGuid,
                    partChoiceExt.PartId,
                    partChoiceExt.Mpn,
                    partChoiceExt.ManufacturerName,
                    partChoiceExt.Description,
                    partChoiceExt.Rank ?? 0,
                    (int)partChoiceExt.Type,
                    TActionPartChoice.acUpdate);

                    result.GetPartChoiceList().Add(partChoice);
                }
                return result;
            }
            catch (Exception ex)
            {
                result.SetIsSuccess(false);
                result.SetErrorMessage(ex.Message);
                result.GetPartChoiceList().Clear();
                return result;
            }
        }

        /// <summary>
        /// argItemGUIDs is a '|'-separated list such as "g1|g2". A single GUID always goes through
        /// the per-component request; two or more use the paged batch request when the vault
        /// supports it.
        /// </summary>
        [DispId(515209)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_GetPartChoiceListByItems(string argItemGUIDs)
        {
            PartChoice2ListResult result = new PartChoice2ListResult();
            if (string.IsNullOrEmpty(argItemGUIDs))
            {
                return result;
            }

            List<string> itemGuidList = new List<string>(argItemGUIDs.Split('|'));
            if (itemGuidList.Count == 0)
            {
                return result;
            }

            if (itemGuidList.Count == 1)
            {
                result = GetItemPartChoicesBySingleComponent(itemGuidList);
                return result;
            }

            if (IsSupportBatchMetods())
            {
                result = GetItemPartChoicesByMultipleComponent(itemGuidList);
            }
            else
            {
                result = GetItemPartChoicesBySingleComponent(itemGuidList);
            }

            return result;
        }

        /// <summary>
        /// Resolves part choices for a list of identifiers, either on the calling thread or on a
        /// background task. The result object is returned at once either way, and in the background
        /// case it is filled in later.
        /// </summary>
        [DispId(515208)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_GetPartChoiceListByInfo(object argPartIdentifierList, bool argWaitUntilCompleted, object argCallback)
        {
            PartChoice2ListAsyncResult result = new PartChoice2ListAsyncResult();

            IPartIdentifierList iPartIdentifierList = (IPartIdentifierList)argPartIdentifierList;
            List<PartIdentifier> tempPartIdentifierList = new List<PartIdentifier>();
            // The cast and conversion run outside the try, so a wrong argument type throws to the
            // caller rather than landing in the result.
            for (int i = 0; i < iPartIdentifierList.GetCount(); i++)
            {
                tempPartIdentifierList.Add(ConvertPartChoiceInfo(iPartIdentifierList.GetPartIdentifier(i)));
            }

            if (tempPartIdentifierList.Count == 0)
            {
                return result;
            }
            // Without a callback no one would learn when background work ends, so the call runs
            // synchronously.
            if (argCallback == null)
            {
                argWaitUntilCompleted = true;
            }
            try
            {
                if (argWaitUntilCompleted)
                {
                    GetPartChoiceListByInfo(ref result, tempPartIdentifierList);
                }
                else
                {
                    // The lookup handles its own errors, so IsFaulted covers only exceptions that
                    // escape it. Because of NotOnCanceled, a cancelled task never runs the
                    // continuation, so IsCompleted is not set and the callback is not called.
                    Task.Factory.StartNew(() =>
                            GetPartChoiceListByInfo(ref result, tempPartIdentifierList),
                            result.CancellationToken.Token
                        ).ContinueWith(task =>
                        {
                            if (task.IsFaulted)
                            {
                                result.SetIsSuccess(false);
                                result.SetErrorMessage(task.Exception.Message);
                            }
                            result.SetIsCompleted(true);

                            var callback = argCallback as IPartCatalog2AsyncCallback;
                            callback?.HandleCallback(result);
                        },
                        result.CancellationToken.Token,
                        TaskContinuationOptions.NotOnCanceled,
                        TaskScheduler.Current
                    );
                }

                return result;
            }
            catch (Exception ex)
            {
                result.SetIsSuccess(false);
                result.SetErrorMessage(ex.Message);
                result.SetIsCompleted(true);
                return result;
            }
        }

        /// <summary>
        /// Fetches manufacturer and supplier data for '|'-separated component GUIDs. The requested
        /// parameter set is turned into service option names before the call.
        /// </summary>
        [DispId(513755)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_GetComponentDynamicDataListAsync(
            string argItemGUIDs,
            ITransportSet argParameterList,
            bool argWaitUntilCompleted,
            object argCallback)
        {
            ComponentDynamicDataListAsyncResult result = new ComponentDynamicDataListAsyncResult();

            if (string.IsNullOrEmpty(argItemGUIDs))
            {
                return result;
            }

            var itemGuidList = new List<string>(argItemGUIDs.Split('|'));

            var parameterList = SetHelper<TDynamicDataParameter>.GetEnumSet(argParameterList, 5);

            // A set, so options requested by several flags, such as IncludeManufacturerParts, are
            // sent once.
            var options = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            if (parameterList.Contains(TDynamicDataParameter.ddpAll))
            {
                options.Add("IncludeManufacturerParts");
                options.Add("IncludeSupplierParts");
                options.Add("IncludeSupplierParameters");
                options.Add("IncludeSupplierPrices");
                options.Add("IncludeSupplierStocks");
            }

            if (parameterList.Contains(TDynamicDataParameter.ddpDynamicParameters))
            {
                options.Add("IncludeManufacturerParts");
                options.Add("IncludeManufactureParameters");
            }

            if (parameterList.Contains(TDynamicDataParameter.ddpSupporting))
            {
                options.Add("IncludeManufacturerParts");
                options.Add("IncludeManufactureDocuments");
            }

            if (parameterList.Contains(TDynamicDataParameter.ddpAliases))
            {
                options.Add("IncludeManufacturerParts");
                options.Add("IncludeManufacturerAliases");
            }

            // Only this flag decides whether manufacturer parts with no supplier parts are
            // reported.
            var includePartsWithoutSuppliers = parameterList.Contains(TDynamicDataParameter.ddpManufacturerWithoutSuppliers);

            // Entries are added straight into the list owned by the result, so the caller sees
            // them through the result.
            IComponentDynamicDataList dataList = IComponentDynamicDataListAsyncResultHelper.GetComponentDynamicDataList(result);

            try
            {
                if (argWaitUntilCompleted)
                {
                    DoGetComponentDynamicData(ref dataList, itemGuidList, options.ToList(), includePartsWithoutSuppliers);
                    // The synchronous path marks completion but never calls the callback.
                    result.SetIsCompleted(true);
                }
                else
                {
                    // The return result needs no synchronize context.
                    Task.Factory.StartNew(() =>
                            DoGetComponentDynamicData(ref dataList, itemGuidList, options.ToList(), includePartsWithoutSuppliers),
                            result.CancellationToken.Token
                        ).ContinueWith(task =>
                        {
                            // On failure any entries already added are cleared, and the message is
                            // taken from the flattened aggregate's inner exception.
                            if (task.IsFaulted)
                            {
                                dataList.Clear();
                                result.SetIsSuccess(false);
                                result.SetErrorMessage(task.Exception.Flatten().InnerException.Message);
                            }
                            result.SetIsCompleted(true);

                            var callback = argCallback as IPartCatalog2AsyncCallback;
                            callback?.HandleCallback(result);

                        },
                        result.CancellationToken.Token,
                        TaskContinuationOptions.NotOnCanceled,
                        TaskScheduler.Current
                    );
                }

                return result;
            }
            catch (Exception ex)
            {
                dataList.Clear();
                result.SetIsSuccess(false);
                result.SetErrorMessage(ex.Message);
                result.SetIsCompleted(true);
                return result;
            }
        }

        [DispId(513652)]
        public string GetSessionID()
        {
            return sessionId;
        }

        [DispId(513653)]
        public string GetServiceURL()
        {
            return serviceUrl;
        }

        [DispId(513654)]
        public void SetSessionID(string argValue)
        {
            sessionId = argValue;
        }

        /// <summary>
        /// Changing the URL clears the cached capabilities.
        /// </summary>
        [DispId(513655)]
        public void SetServiceURL(string argValue)
        {
            serviceUrl = argValue;
            ResetCache();
        }

        /// <summary>
        /// Adds the three service names this class answers to on top of those the base class
        /// supports.
        /// </summary>
        protected override bool SupportsServiceImpl(string argServiceName)
        {
            return base.SupportsServiceImpl(argServiceName) ||
                   argServiceName == "PartCatalog2" ||
                   argServiceName == "PartCatalog2Ext" ||
                   argServiceName == "PartCatalog2Ext2";
        }

        /// <summary>
        /// Flattens the response into one entry per manufacturer part and supplier part pair, each
        /// entry holding a single supplier. For example, a manufacturer part with three supplier
        /// parts yields three entries. A part with no supplier parts yields one entry only when
        /// includePartsWithoutSuppliers is set, and none otherwise.
        /// </summary>
        private void DoGetComponentDynamicData(
            ref IComponentDynamicDataList dataList,
            List<string> itemGuidList,
            List<string> options,
            bool includePartsWithoutSuppliers)
        {
            var partCatalogClient = CreatePartCatalogClient();

            // A null response or null Results adds nothing.
            var response = AsyncHelper.RunSync(() => partCatalogClient.GetComponentDynamicDataAsync(sessionId, itemGuidList, options));

            var results = response?.Results;
            if (results != null)
            {
                foreach (var item in results) // iterate over component guids
                {
                    if (item.ManufacturerParts != null)
                    {
                        foreach (var manufacturerPart in item.ManufacturerParts)
                        {
                            if ((manufacturerPart.SupplierParts == null ||
                                 manufacturerPart.SupplierParts.Count == 0) &&
                                 includePartsWithoutSuppliers)
                            {
                                var component = GetManufacturerComponent(item.ComponentGuid, manufacturerPart);
                                dataList.Add(component);
                            }
                            else
                            if (manufacturerPart.SupplierParts != null)
                            {
                                foreach (var supplierPart in manufacturerPart.SupplierParts)
                                {
                                    // A new manufacturer component is built for each supplier, so
                                    // the entries share no part choice object.
                                    var component = GetManufacturerComponent(item.ComponentGuid, manufacturerPart);
                                    var supplier = GetSupplierComponent(supplierPart);
                                    IComponentDynamicDataHelper.GetSupplierComponentList(component).Add(supplier);
                                    dataList.Add(component);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wraps a manufacturer part in a PartChoice3 with the component GUID. Part choice GUID,
        /// revision and part source fields are null, rank is 0 and the action is acUpdate. Its
        /// parameters are copied into the choice's parameter list.
        /// </summary>
        private RT_Catalog2.IComponentDynamicData GetManufacturerComponent(string itemGuid, ManufacturerPart manufacturerPart)
        {
            // part choice data
            PartChoice3 partChoice = new PartChoice3(
                null, itemGuid, null, null, null,
                manufacturerPart.Mpn,
                manufacturerPart.ManufacturerName,
                manufacturerPart.Description,
                manufacturerPart.LifeCycleStatusId,
                manufacturerPart.LifeCycleStatusName,
                manufacturerPart.ProductPhotoUrl,
                manufacturerPart.SupportingDocuments,
                manufacturerPart.ManufacturerAliases,
                0, TActionPartChoice.acUpdate);

            // parameters
            if (manufacturerPart.Parameters != null)
            {
                var parameters = partChoice.GetParameters();
                foreach (var parameter in manufacturerPart.Parameters)
                {
                    PartParameter parameterInfo = new PartParameter(parameter.Name, parameter.Value, parameter.ParamUnit);
                    Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(parameters).Add(parameterInfo);
                }
            }

            return new ComponentDynamicData(partChoice);
        }

        /// <summary>
        /// Copies a supplier part with its price breaks and stock locations. LastUpdatedAt is
        /// passed as an OLE Automation date, or 0 when it has no value; prices and quantities are
        /// cast to double.
        /// </summary>
        private RT_Catalog2.ISupplierComponent GetSupplierComponent(SupplierPart supplierPart)
        {
            var supplierComponent = new SupplierComponent(
                supplierPart.SupplierName,
                supplierPart.Sku,
                supplierPart.Currency,
                supplierPart.SupplierUrl,
                supplierPart.AvailableQuantity,
                supplierPart.LastUpdated,
                supplierPart.LastUpdatedAt.HasValue ? supplierPart.LastUpdatedAt.Value.ToOADate() : 0
            );

            if (supplierPart.PriceItems != null)
            {
                var priceItemList = supplierComponent.GetPriceItemList();
                foreach (var priceItem0 in supplierPart.PriceItems)
                {
                    var priceItem = new PriceItem(priceItem0.BreakQuantity, (double)priceItem0.Price);
                    priceItemList.Add(priceItem);
                }
            }

            if (supplierPart.StockItems != null)
            {
                var stockItemList = supplierComponent.GetStockItemList();
                foreach (var stockItem0 in supplierPart.StockItems)
                {
                    var stockItem = new StockItem(stockItem0.LocationName, (double)stockItem0.Quantity);
                    stockItemList.Add(stockItem);
                }
            }

            return supplierComponent;
        }

        /// <summary>
        /// Wraps an exception as a failed PartCatalog2Result, with its message unwrapped by
        /// GetErrorMessage.
        /// </summary>
        private PartCatalog2Result GetErrorResult(Exception ex)
        {
            return new PartCatalog2Result(false, GetErrorMessage(ex));
        }

        /// <summary>
        /// Builds a failed, empty part choice list result; used by Internal_GetPartChoiceInfoList.
        /// </summary>
        private PartChoice2ListResult GetErrorListResult(Exception ex)
        {
            var result = new PartChoice2ListResult();
            result.SetIsSuccess(false);
            result.SetErrorMessage(GetErrorMessage(ex));
            return result;
        }

        /// <summary>
        /// For a WCF FaultException&lt;ExceptionDetail&gt;, walks down the detail chain while the
        /// current detail's type is AggregateException and it has an inner detail. An aggregate
        /// wrapping an InvalidOperationException detail therefore returns the inner message. Any
        /// other exception returns its own Message.
        /// </summary>
        private string GetErrorMessage(Exception ex)
        {
            var wcfException = ex as System.ServiceModel.FaultException<System.ServiceModel.ExceptionDetail>;

            if (wcfException != null) // get message from the inner exception
            {
                var detail = wcfException.Detail;
                while (detail.InnerException != null &&
                       detail.Type == typeof(AggregateException).FullName)
                {
                    detail = detail.InnerException;
                }
                return detail.Message;
            }

            return ex.Message;
        }

        private string RemoveInvalidCharacters(string source)
        {
            if (string.IsNullOrEmpty(source))
                return source;

            string result = Regex.Replace(source, ReplaceRegexWithoutCarriageReturns, string.Empty);

            return result;
        }
    }



}
