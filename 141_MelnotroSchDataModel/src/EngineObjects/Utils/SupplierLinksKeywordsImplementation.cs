/*
 * Picks one search keyword for a container by walking the supplier manager's suggested keyword
 * parameters in order and returning the first non-empty text found. For each parameter name, the
 * caller's customSuggestions delegate is asked first, and the container's parameter of that name
 * is read only when the delegate gives nothing.
 */
using System;
using RT_SupplierManager;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    internal class SupplierLinksKeywordsImplementation
    {
        private readonly SchBasicContainer container;

        public SupplierLinksKeywordsImplementation(SchBasicContainer container)
        {
            this.container = container;
        }

        public string SuggestSearchKeywords(Func<string, string> customSuggestions)
        {
            ISupplierManager supplierManager = EDP.Utils.GetSupplierManager();
            int suggestedKeywordParameterCount = supplierManager.GetSuggestedKeywordParameterCount();
            string suggestion = string.Empty;
            // The loop stops at the first parameter that yields text. If none does, the result is
            // the null or empty value of the last container lookup, or string.Empty when the count
            // is zero.
            for (int keywordParameterIndex = 0; keywordParameterIndex < suggestedKeywordParameterCount; keywordParameterIndex++)
            {
                string keywordParameterName = supplierManager.GetSuggestedKeywordParameter(keywordParameterIndex);
                suggestion = customSuggestions(keywordParameterName);
                if (string.IsNullOrEmpty(suggestion))
                {
                    suggestion = container.GetState_ParameterByName(keywordParameterName)?.GetState_Text();
                }

                if (!string.IsNullOrEmpty(suggestion))
                {
                    break;
                }
            }

            return suggestion;
        }
    }
}
