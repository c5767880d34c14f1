/*
 * Declares how one scored document from the search service becomes an ItemBase for a vault. Each
 * call also receives the parameters to ignore and a dictionary of full parameter names.
 */
using System.Text.Json;

using Melnotro.Sdk.DxpAppServer.Contracts.ContractsBase.Service.Models;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;

using VaultExplorer.Datalayer.Entities;
using VaultExplorer.Datalayer.Logging;

namespace VaultExplorer.Datalayer.Services.ItemsSearch;

interface ISearchServiceModelBuilder
{
    ItemBase Build(IEDMS_Vault vault, DtoScoredDocument searchServiceDocument,
        IList<string> ignoredParameters, IDictionary<string, string> fullParameterNamesCache);
}
