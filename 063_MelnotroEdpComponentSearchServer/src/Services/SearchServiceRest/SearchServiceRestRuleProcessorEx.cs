/*
 * Extends the REST rule processor so that each term condition's field name is encoded into the
 * vault parameter form, with an empty second argument, before the term is built; the value passes
 * through unchanged.
 */
namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services.SearchServiceRest
{
	using Melnotro.Edp.ComponentSearch.ServerWrapper.Utils;
	using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions;
	using Melnotro.Sdk.DxpAppServer.Search;

	using DtoSearchConditionBooleanQuery = Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions.DtoSearchConditionBooleanQuery;

	internal class SearchServiceRestRuleProcessorEx : SearchServiceRestRuleProcessor
	{
		protected override DtoSearchConditionTerm CreateTerm(string field, string value)
		{
			return new DtoSearchConditionTerm()
			{
				Field = ParameterUtils.EncodeVaultParamName(field, ""),
				Value = value,
			};
		}
	}
}
