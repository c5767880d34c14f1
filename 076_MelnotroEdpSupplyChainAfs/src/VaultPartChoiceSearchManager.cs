using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Edp.SupplyChain.Afs
{
    /// <summary>
    /// Provides a functionality for <see cref="IVaultItem"/> to seach a part <see cref="ComponentInfo"/> by its part manufacturer and number.
    /// </summary>
    public class VaultPartChoiceSearchManager : IPartChoiceSearchManager, IHasVaultId
    {
        /// <summary>
        /// Name of the search field matched against the joined manufacturer and part number text.
        /// It must equal the field name the server indexes, or the search finds nothing.
        /// </summary>
        private const string DynamicDataFieldName = "DynamicDataC623975962814A5FAAD7FA1CD85DA0DB";
        /// <summary>
        /// Parameter that ties all revisions of one item together. Hits without it are dropped from
        /// the results.
        /// </summary>
        private const string ItemGuidParameterName = "ItemGUID";

        /// <summary>
        /// Ctreates a new instace of <see cref="VaultPartChoiceSearchManager"/>.
        /// </summary>
        public VaultPartChoiceSearchManager(VaultId vaultId)
        {
            VaultId = vaultId;
        }

        /// <summary>
        /// Gets the <see cref="VaultId"/> the manager is built on.
        /// </summary>
        public VaultId VaultId { get; }

        /// <summary>
        /// Gets the vault the manager is built on.
        /// </summary>
        /// <returns>The vault item or null if it is not available.</returns>
        protected IVaultItem Vault()
        {
            return Config.Vaults.GetVault(VaultId);
        }

        /// <inheritdoc />
        public PartChoiceSearchResult Search(PartChoiceSearchRequest request)
        {
            return SearchInternal(request);
        }

        /// <inheritdoc />
        public Task<PartChoiceSearchResult> SearchAsync(PartChoiceSearchRequest request)
        {
            // Runs the synchronous search on a thread-pool task, so the result matches what Search
            // returns.
            return Task.Factory.StartNew(() => SearchInternal(request));
        }

        /// <summary>
        /// Consummates a search of a part by its part number and manufacturer.
        /// </summary>
        /// <param name="request">The search request value.</param>
        /// <returns>The search result.</returns>
        protected virtual PartChoiceSearchResult SearchInternal(PartChoiceSearchRequest request)
        {
            var vault = Vault();

            // A vault that is unknown or unavailable gives an empty result rather than an error.
            if (vault == null)
            {
                return PartChoiceSearchResult.CreateEmpty();
            }

            var vaultGuid = vault.VaultClient.Guid;
            // Joins the two parts with one space, e.g. "Acme" and "R100" give "Acme R100". A null
            // part adds nothing, since string concatenation treats null as empty.
            var searchQuery = request.Manufacturer + " " + request.PartNumber;
            // Only the first page of ten hits, ordered by relevance score, is read. Revision
            // filtering therefore sees at most ten items.
            var searchParams = new ALU_RawSearchParams
            {
                PageSize = 10,
                Offset = 0,
                Condition = new ALU_SearchConditionWildcardQuery
                {
                    Term = new ALU_SearchConditionTerm
                    {
                        Field = DynamicDataFieldName,
                        Value = searchQuery
                    }
                },

                SearchOrder = "<score>"
            };

            var queryResultinformation = vault.VaultClient.ALU_RawSearchVault(searchParams);
            // A null response or a null item list is treated as no hits.
            var queryResult = queryResultinformation?.SearchItems ?? Enumerable.Empty<ALU_SearchItemBase>();

            return new PartChoiceSearchResult
            {
                Components = DeleteOldRevisions(queryResult)
                    .Select(item => Convert(item, vaultGuid)).ToList()
            };
        }

        /// <summary>
        /// Deletes the old revisions of components.
        /// </summary>
        /// <param name="source">The source enumerable.</param>
        /// <returns>Thj modified enumerable.</returns>
        /// <remarks>
        /// Legacy behavior. <br/>
        /// Search returns all documents matching the query. For components with revisions, this can lead to inappropriate parts displayed for the users.
        /// We should filter out all old items so that only the latest revisions remain.
        /// </remarks>
        protected IEnumerable<ALU_SearchItemBase> DeleteOldRevisions(IEnumerable<ALU_SearchItemBase> source)
        {
            // Groups hits by item GUID and keeps the one with the latest CreatedAt. For example,
            // three revisions of one item plus one other item yield two results. On equal
            // CreatedAt the earlier hit wins, because OrderByDescending is stable.
            return source
                .Select(item => new
                {
                    SearchItem = item,
                    ItemGuid = GetParameterValue(item, ItemGuidParameterName)
                })
                .Where(t => !string.IsNullOrEmpty(t.ItemGuid))
                .GroupBy(t => t.ItemGuid, t => t.SearchItem)
                .ToDictionary(g => g.Key, g => g.OrderByDescending(item => item.CreatedAt).ToList())
                .Select(pair => pair.Value.First());
        }

        private static string GetParameterValue(ALU_SearchItemBase searchItem, string parameterName)
        {
            if (searchItem.Parameters == null)
            {
                return null;
            }

            var parameterNamePrefix = parameterName + "=";

            foreach (string parameter in searchItem.Parameters)
            {
                // The name match ignores case, and the first matching entry wins. The value is
                // everything after "=", e.g. "ItemGUID=abc" gives "abc".
                if (parameter.StartsWith(parameterNamePrefix, StringComparison.InvariantCultureIgnoreCase))
                {
                    return parameter.Substring(parameterNamePrefix.Length);
                }
            }

            return null;
        }

        private static ComponentInfo Convert(ALU_SearchItemBase searchItem, string vaultGuid)
        {
            // The result carries the GUID of the chosen revision hit together with the vault GUID.
            return new ComponentInfo(ComponentInfo.ComponentType.Document, searchItem.GUID, vaultGuid);
        }
    }
}
