using Melnotro.Designer.Mechatronic.Platform.Services;
using Melnotro.Designer.Mechatronic.VaultUtils;
using System;
namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// Small wrapper around vault calls
    /// </summary>
    public static class VaultComponentSearchHelper
    {
        /// <summary>
        /// Appended to the field name so the ContentTypeGUID field is matched directly, without
        /// going through EncodeVaultParameterName.
        /// </summary>
        private const string ParamSuffix = "C623975962814A5FAAD7FA1CD85DA0DB";

        /// <summary>
        /// Adds the condition "Only components" to the user request
        /// </summary>
        /// <param name="condition"></param>
        private static void AddCondition_ComponentsOnly(DXP.IEDM_SearchConditionBooleanQuery condition)
        {
            var conditionItem = DXP.IEDM_SearchConditionBooleanQueryHelper.AddItem(condition);
            DXP.IEDM_SearchConditionBooleanQueryItemHelper.SetOccur(conditionItem, DXP.TEDM_SearchConditionOccur.EDM_SCO_MUST);
            var searchCondition = DXP.IEDM_SearchConditionStrictQueryHelper.GetTerm(DXP.IEDM_SearchConditionBooleanQueryItemHelper.CreateStrictCondition(conditionItem));
            // Restricts hits to items of the component folder type given by the value set below.
            searchCondition.SetField("ContentTypeGUID" + ParamSuffix); //CFG_FolderTypeGUID
            searchCondition.SetValue("CB3C11C4-E317-11DF-B822-12313F0024A2"); // Component folder type
        }

        /// <summary>
        /// Adds the condition "LatestRevision = True" to the user request
        /// </summary>
        /// <param name="condition"></param>
        private static void AddCondition_LatestOnly(DXP.IEDM_SearchConditionBooleanQuery condition)
        {
            var conditionItem = DXP.IEDM_SearchConditionBooleanQueryHelper.AddItem(condition);
            DXP.IEDM_SearchConditionBooleanQueryItemHelper.SetOccur(conditionItem, DXP.TEDM_SearchConditionOccur.EDM_SCO_MUST);
            var searchCondition = DXP.IEDM_SearchConditionStrictQueryHelper.GetTerm(DXP.IEDM_SearchConditionBooleanQueryItemHelper.CreateStrictCondition(conditionItem));
            searchCondition.SetField(EncodingUtils.EncodeVaultParameterName("LatestRevision"));
            // Restricts results to the latest revision, so older revisions never match.
            searchCondition.SetValue("1"); // Latest version only
        }

        /// <summary>
        /// Reserved for a workflow state condition; currently adds no condition to the user request
        /// </summary>
        /// <param name="condition"></param>
        private static void AddCondition_SuitableStates(DXP.IEDM_SearchConditionBooleanQuery condition)
        {
        }

        /// <summary>
        /// Adds the condition "paramName = paramValue" to the user request
        /// </summary>
        private static void AddCondition_ParamValue(DXP.IEDM_SearchConditionBooleanQuery condition, string paramName, string paramValue)
        {
            var conditionItem = DXP.IEDM_SearchConditionBooleanQueryHelper.AddItem(condition);
            DXP.IEDM_SearchConditionBooleanQueryItemHelper.SetOccur(conditionItem, DXP.TEDM_SearchConditionOccur.EDM_SCO_MUST);
            var searchCondition = DXP.IEDM_SearchConditionStrictQueryHelper.GetTerm(DXP.IEDM_SearchConditionBooleanQueryItemHelper.CreateStrictCondition(conditionItem));
            searchCondition.SetField(EncodingUtils.EncodeVaultParameterName(paramName));
            searchCondition.SetValue(paramValue);
        }

        /// <summary>
        /// Adds the condition "DynamicData = paramValue" to the user request
        /// </summary>
        private static void AddCondition_DynamicValue(DXP.IEDM_SearchConditionBooleanQuery condition, string paramValue)
        {
            var conditionItem = DXP.IEDM_SearchConditionBooleanQueryHelper.AddItem(condition);
            DXP.IEDM_SearchConditionBooleanQueryItemHelper.SetOccur(conditionItem, DXP.TEDM_SearchConditionOccur.EDM_SCO_MUST);
            // Unlike the other conditions this one uses a wildcard query, so paramValue may
            // contain patterns.
            var searchCondition = DXP.IEDM_SearchConditionWildcardQueryHelper.GetTerm(DXP.IEDM_SearchConditionBooleanQueryItemHelper.CreateWildcardCondition(conditionItem));
            searchCondition.SetField(EncodingUtils.EncodeVaultParameterName("DynamicData"));
            searchCondition.SetValue(paramValue);
        }

        /// <summary>
        /// Executes the prepared search conditions
        /// </summary>
        /// <param name="searchOptions"></param>
        private static DXP.IEDM_RawSearchResult ExecuteVaultRequest(Rt_EDMS.IEDMS_Vault vault, Rt_EDMS.IEDM_RawSearchOptions searchOptions)
        {
            // Synchronous call: no callback and no context are passed

            DXP.IEDM_AsyncRawSearchResult asyncSearchResult = DXP.IEDMS_VaultHelper.RawSearchVault(vault, searchOptions, new DXP.TEDMS_VaultFlagSet(new[] { default(Rt_EDMS.TEDMS_VaultFlag) }), default, default);
            // A null handle means the search could not be started.
            if (asyncSearchResult == null)
                throw new InvalidOperationException("Invalid Search result");

            // The call returns once the search is complete, so the result can be read at once.
            return DXP.IEDM_AsyncRawSearchResultHelper.GetResult(asyncSearchResult);
        }

        /// <summary>
        /// Finds a component by certain parameter.
        /// </summary>
        /// <param name="vault"></param>
        /// <param name="paramName">If empty - "DynamicData" is used</param>
        /// <param name="paramValue">If empty - nothing is searched</param>
        public static VaultComponentWrapper FindVaultComponentByParameter(this Rt_EDMS.IEDMS_Vault vault, string paramName, string paramValue)
        {
            // Any search runs only with a value and a vault. An empty paramName means the search
            // uses DynamicData.
            if (string.IsNullOrEmpty(paramValue) || vault == null)
                return null;

            var searchOptions = EDP.Utils.CreateEDMS_RawSearchOptions();
            // Only the top-scoring hit is requested, so at most one component is returned even
            // when several match.
            searchOptions.SetPageSize(1);
            searchOptions.SetSearchOrder("<score>");
            var booleanCondition = DXP.IEDM_RawSearchOptionsHelper.CreateBooleanCondition(searchOptions);

            // All conditions use MUST, so a hit has to satisfy every one of them.
            AddCondition_ComponentsOnly(booleanCondition);
            AddCondition_LatestOnly(booleanCondition);
            AddCondition_SuitableStates(booleanCondition);
            if (!string.IsNullOrEmpty(paramName))
            {
                AddCondition_ParamValue(booleanCondition, paramName, paramValue);
            }
            else
            {
                AddCondition_DynamicValue(booleanCondition, paramValue);
            }

            var searchResult = ExecuteVaultRequest(vault, searchOptions);
            if (searchResult == null)
                throw new InvalidOperationException("The search results aren't accessible");

            if (!searchResult.GetSuccess())
                throw new InvalidOperationException($"Search component by \"{paramName}\"= \"{paramValue}\" failed. {searchResult.GetMessage()}");

            // Zero items means no match. This returns null instead of throwing.
            if (searchResult.GetSearchItemCount() == 0)
                return null;

            int totalSearchResult = searchResult.GetTotalHits();

            var searchItem = DXP.IEDM_RawSearchResultHelper.GetSearchItem(searchResult, 0);
            // A hit that is not a file is treated as an error, not as a miss.
            if (DXP.IEDM_SearchItemHelper.GetObjectClass(searchItem) != Rt_EDMS.TEDM_ObjectClass.EDMOBJ_FILE)
                throw new InvalidOperationException("The wrong item found");

            // The top hit is accepted only if it actually carries the parameter, either plain or
            // typed. On the DynamicData path paramName is empty, so this check is skipped.
            if (!string.IsNullOrEmpty(paramName) &&
                !searchItem.ParameterExists(paramName) &&
                !searchItem.TypedParameterExists(paramName, "4884412E-AAD1-4E69-922A-23C1C75250B1"))
            {
                // That isn't our item
                return null;
            }

            return new VaultComponentWrapper(vault, searchItem);
        }
    }
}
