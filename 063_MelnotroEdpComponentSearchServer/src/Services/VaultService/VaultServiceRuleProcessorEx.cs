/*
 * Builds vault search condition terms with encoded field names.
 */
using Melnotro.Edp.ComponentSearch.ServerWrapper.Utils;
using Melnotro.Sdk.DxpAppServer.Search;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services.VaultService
{
    internal class VaultServiceRuleProcessorEx : VaultServiceRuleProcessor 
    {
        /// <summary>
        /// The field is encoded with an empty parameter type, and the value is used unchanged.
        /// </summary>
        protected override ALU_SearchConditionTerm CreateTerm(string field, string value)
        {
            return new ALU_SearchConditionTerm
            {
                Field = field.EncodeVaultParamName(""),
                Value = value
            };
        }
    }
}
