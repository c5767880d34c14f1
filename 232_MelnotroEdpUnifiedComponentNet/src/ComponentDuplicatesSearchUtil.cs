/*
 * Answers whether a vault holds another latest-revision component that duplicates a given one,
 * either by its Comment parameter or by its manufacturer and part number pairs. Both checks first
 * call InitSearchClient, which sets the static searchClient used by every later search. They then
 * build a boolean search request, run it synchronously and collect the ItemGUID field of each
 * returned document. A match counts only when its GUID differs from the component's own, ignoring
 * case, and cached manufacturer aliases widen the part-choice query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rt_ComponentLibrary;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Enums;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.Messages;
using Melnotro.Sdk.DxpAppServer.Search;
using Rt_EDMS;

namespace Melnotro.Edp.UnifiedComponentNet;

internal class ComponentDuplicatesSearchUtil
{
    private const string VaultParameterComponentType = "ComponentType";
    private const string ContentTypeFieldName = "ContentTypeDD420E8DDD8B445E911A0601BB2B6D53";
    private const string ComponentContentTypeName = "Component";
    private const string ComponentLatestRevision = "LatestRevisionDD420E8DDD8B445E911A0601BB2B6D53";
    private const string VaultParameterComment = "Comment";
    private const string ItemGUID = "ItemGUID";
    private const string FieldNameDynamicData = "DynamicDataC623975962814A5FAAD7FA1CD85DA0DB";
    private const string SystemFieldSuffix = "DD420E8DDD8B445E911A0601BB2B6D53";
    private const string DynamicFieldSuffix = "C623975962814A5FAAD7FA1CD85DA0DB";
    /// <summary>
    /// Shared by all calls and replaced only when the vault's search service URL changes;
    /// InitSearchClient must set it before either GetItemsMatched method runs.
    /// </summary>
    static SearchRestClientSM searchClient;
    static IReadOnlyList<ManufacturerInfo> manufacturerInfoList;

    static IReadOnlyList<ManufacturerInfo> ManufacturerInfoList
    {
        get
        {
            // The list is cached after the first non-null result; while the chain yields null,
            // every access repeats the lookup and callers see null.
            return manufacturerInfoList ??= SupplyChainEntry.Instance?.PartManager?.GetMelreRen()?.GetAllManufactures();
        }
    }

    internal static bool ComponentHasDuplicatesByName(IEDMS_Vault vault, IComponentDefinition component)
    {
        // The Comment parameter serves as the name searched for; if it is null or empty there is
        // nothing to compare, so no search is made.
        var name = component.FindParameterByName(VaultParameterComment).GetValue();

        if (string.IsNullOrEmpty(name))
        {
            return false;
        }

        var componentType = string.Empty;

        InitSearchClient(vault);

        // A null list means the search failed and yields false. Example: if only the component's
        // own GUID comes back, Any finds nothing and the result is false, but one further GUID
        // makes it true.
        var guidOfMatchedComponents = GetItemsMatchedByName(vault, name, componentType);

        // exists any GUIDs of the matched components different from the serached component's one
        return guidOfMatchedComponents != null && guidOfMatchedComponents.Any(g => !string.Equals(component.GetGUID(), g, StringComparison.InvariantCultureIgnoreCase));
    }

    // gets all partchoices and searches for mfg and mfgpn from vault
    internal static bool ComponentHasDuplicatesByPcl(IEDMS_Vault vault, IComponentDefinition component)
    {
        var partChoices = new List<IPartChoiceData>();

        // GetPartChoiceDatas is read once for the count and again for each index from 0 to count
        // minus 1; with no part choices the query would have no clauses, so the method returns
        // false early.
        var partChoiceCount = component.GetPartChoiceDatas().Count();

        if (partChoiceCount == 0)
        {
            return false;
        }

        for (var i = 0; i < partChoiceCount; i++)
        {
            partChoices.Add(component.GetPartChoiceDatas().Get(i));
        }

        InitSearchClient(vault);

        var guidOfMatchedComponents = GetItemsMatchedByPcl(vault, partChoices);

        // exists any GUIDs of the matched components different from the serached component's one
        return guidOfMatchedComponents != null && guidOfMatchedComponents.Any(g => !string.Equals(component.GetGUID(), g, StringComparison.InvariantCultureIgnoreCase));
    }

    private static void InitSearchClient(IEDMS_Vault vault)
    {
        var serviceUrl = vault.GetSearchServiceUrl();

        // The session handle is read only when a new client is built.
        if (searchClient == null || serviceUrl != searchClient.ServiceUrl)
        {
            searchClient = new(serviceUrl, "1.0") { SessionId = vault.GetSessionHandle() };
        }
    }

    private static List<string> GetItemsMatchedByName(IEDMS_Vault vault, string componentName, string componentType)
    {
        try
        {
            var searchRequest = BuildSearchRequestForComponentsByName(componentName, componentType);

            // Blocks on the asynchronous search; any exception lands in the catch and becomes
            // null, as does an unsuccessful response.
            var searchResponse = searchClient.SearchAsync(searchRequest).Result;

            if (searchResponse?.Success == true && searchResponse.Documents != null)
            {
                var fields = new List<string>();

                foreach (var scoredDocument in searchResponse.Documents)
                {
                    foreach (var documentField in scoredDocument.Fields)
                    {
                        // Field names come back encoded, so each name is decoded and then compared
                        // with ItemGUID ignoring case; a successful search with no matches gives
                        // an empty list, not null.
                        if (string.Equals(DecodeVaultParamName(documentField.Name), ItemGUID, StringComparison.InvariantCultureIgnoreCase))
                        {
                            fields.Add(documentField.Value);
                        }
                    }
                }

                return fields;
            }
        }
        catch (Exception)
        {
            return null; // if exception of search - it's kind of normal, vault is not responsible for it. 
        }

        return null;
    }

    public static string DecodeVaultParamName(string parameterName)
    {
        // After FromHexEncodedSpecialChars, at most one suffix is removed, and the system suffix
        // is checked first. Example: ItemGUID followed by SystemFieldSuffix decodes to ItemGUID.
        parameterName = parameterName.FromHexEncodedSpecialChars();

        if (parameterName.EndsWith(SystemFieldSuffix))
        {
            return parameterName.Substring(0, parameterName.Length - SystemFieldSuffix.Length);
        }

        if (parameterName.EndsWith(DynamicFieldSuffix))
        {
            return parameterName.Substring(0, parameterName.Length - DynamicFieldSuffix.Length);
        }

        return parameterName;
    }

    private static SearchRequest BuildSearchRequestForComponentsByName(string componentName, string componentType)
    {
        // Starting at 0 with a limit of int.MaxValue asks for every match in a single page; facets
        // aren't requested.
        var searchRequest = new SearchRequest
        {
            Condition = GetRequestQueryForComponentsByName(componentName, componentType),
            Start = 0,
            Limit = int.MaxValue,
            IncludeFacets = false
        };

        return searchRequest;
    }

    private static DtoSearchConditionBooleanQuery GetRequestQueryForComponentsByName(string componentName, string componentType)
    {
        var restRuleProcessor = new SearchServiceRestRuleProcessor();

        // The content type must be Component and the latest-revision field must be 1, so older
        // revisions are not reported; the nested block requires the Comment dynamic field to match
        // the name strictly.
        var blockBuilder = new SearchConditionBuilder()
            .Must.MatchStrict(ContentTypeFieldName, ComponentContentTypeName)
            .Must.MatchStrict(ComponentLatestRevision, "1")
            .Must.MatchBlock();

        blockBuilder.Must.MatchStrict($"{VaultParameterComment}{DynamicFieldSuffix}", componentName);

        // End closes the nested block, and Done turns the builder into the DTO query through the
        // REST rule processor.
        var dtoSearchConditionBooleanQuery = blockBuilder.End.Done(restRuleProcessor);

        return dtoSearchConditionBooleanQuery;
    }

    private static List<string> GetItemsMatchedByPcl(IEDMS_Vault vault, List<IPartChoiceData> partChoices)
    {
        try
        {
            var searchRequest = BuildPclSearchRequest(partChoices);

            var searchResponse = searchClient.SearchAsync(searchRequest).Result;

            if (searchResponse?.Success == true && searchResponse.Documents != null)
            {
                var fields = new List<string>();

                foreach (var scoredDocument in searchResponse.Documents)
                {
                    foreach (var documentField in scoredDocument.Fields)
                    {
                        if (string.Equals(DecodeVaultParamName(documentField.Name), ItemGUID, StringComparison.InvariantCultureIgnoreCase))
                        {
                            fields.Add(documentField.Value);
                        }
                    }
                }

                return fields;
            }
        }
        catch (Exception)
        {
            return null; // if exception of search - it's kind of normal, vault is not responsible for it. 
        }

        return null;
    }

    private static SearchRequest BuildPclSearchRequest(List<IPartChoiceData> partChoices)
    {
        var searchRequest = new SearchRequest
        {
            Condition = GetPclRequestQuery(partChoices),
            Start = 0,
            Limit = int.MaxValue,
            IncludeFacets = false
        };

        return searchRequest;
    }

    private static DtoSearchConditionBooleanQuery GetPclRequestQuery(List<IPartChoiceData> partChoices)
    {
        // The outer query gets one MUST clause per part choice, so a found component has to match
        // every part choice of the searched one.
        var dtoSearchConditionBooleanQuery = new DtoSearchConditionBooleanQuery { Items = new List<DtoSearchConditionBooleanQueryItem>() };

        foreach (var pcl in partChoices)
        {
            var partChoiceInfos = new List<PartChoiceInfo>();
            var name = pcl.GetManufacturerName();
            var number = pcl.GetMPN();

            partChoiceInfos.Add(new PartChoiceInfo(name, number));

            if (ManufacturerInfoList != null)
            {
                // Only the first manufacturer whose name matches ignoring case supplies aliases,
                // and each alias is paired with the same MPN.
                var manufacturerInfo = ManufacturerInfoList.Where(info => string.Equals(info.Name, name, StringComparison.InvariantCultureIgnoreCase)).ToList();
                if (manufacturerInfo.Any())
                {
                    partChoiceInfos.AddRange(manufacturerInfo.First().Aliases.Select(alias => new PartChoiceInfo(alias, number)));
                }
            }

            var choiceQuery = new DtoSearchConditionBooleanQuery { Items = new List<DtoSearchConditionBooleanQueryItem>() };

            // Distinct uses PartChoiceInfo equality, so an alias spelled exactly like the name is
            // queried once, while an alias that differs only in case is kept.
            foreach (var info in partChoiceInfos.Distinct())
            {
                // Example: manufacturer M1 with alias M2 and MPN 100 gives SHOULD clauses for "M1
                // 100" and "M2 100" on the dynamic data field, and either one satisfies this part
                // choice.
                var partChoiceId = $"\"{GetPartChoiceId(info)}\"";

                var item = new DtoSearchConditionBooleanQueryItem
                {
                    Item = new DtoSearchConditionWildcardQuery(FieldNameDynamicData, partChoiceId),
                    Occur = DtoSearchConditionOccur.DTO_SEARCH_CONDITION_OCCUR_SHOULD,
                };

                choiceQuery.Items.Add(item);
            }

            dtoSearchConditionBooleanQuery.Items.Add(new DtoSearchConditionBooleanQueryItem
            {
                Item = choiceQuery,
                Occur = DtoSearchConditionOccur.DTO_SEARCH_CONDITION_OCCUR_MUST,
            });
        }

        return dtoSearchConditionBooleanQuery;
    }

    private static string GetPartChoiceId(PartChoiceInfo partChoice)
    {
        // Joins name and number with a single space; a null part becomes an empty piece rather
        // than an error.
        return $"{partChoice.PartName} {partChoice.PartNumber}";
    }
}
