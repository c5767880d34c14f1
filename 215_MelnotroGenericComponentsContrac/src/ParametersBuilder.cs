/*
 * Builds a comment from the design item id followed by the non-empty parameter values, sorted by
 * key and joined with commas. The component type and comment parameters are left out, matched
 * case-insensitively.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.GenericComponents.Contracts
{
    public class ParametersBuilder
    {
        public static string GetCommentValueForGenericComponent(
    		string designItemId,
    		IDictionary<string, string> parametersNameValuePairs) 
        {
            string commentParameterValue = designItemId;
            foreach (var keyValue in parametersNameValuePairs.Where(p => !string.IsNullOrEmpty(p.Value)).OrderBy(p => p.Key).ToList())
            {
                if (!Constants.ParametersDoNotIncludeToComment.Contains(keyValue.Key))
                {
                    // With an empty id, values "A" and "B" give "A,B" with no leading comma.
                    commentParameterValue += (string.IsNullOrEmpty(commentParameterValue)) ? keyValue.Value : ("," + keyValue.Value); 
                }
            }
            return commentParameterValue;
        }
    }
}
