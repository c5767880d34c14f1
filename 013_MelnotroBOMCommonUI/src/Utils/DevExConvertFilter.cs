/*
 * Extension methods that convert filter text to DevExpress criteria and back. Each call uses a
 * fresh BomFilterEvaluator and two serializers. Their argument order sets the direction: parse
 * with the first, emit with the second.
 */
using Melnotro.BOM.ExpressionEvaluator;
using Melnotro.BOM.Filtering;
using DevExpress.Data.Filtering;

namespace Melnotro.BOM.Common.UI.Utils
{
    public static class DevExConvertFilter
    {
        public static CriteriaOperator FromStringToCriteria(this string filterString)
        {
            // Blank or whitespace-only text gives null criteria rather than a parse error.
            if (string.IsNullOrWhiteSpace(filterString))
            {
                return null;
            }

            var evaluator = new BomFilterEvaluator();
            return evaluator.ConvertExpression(
                filterString,
                new StringExpressionSerializer(evaluator),
                new FilterCriteriaExpressionSerializer(evaluator));
        }

        public static string FromCriteriaToString(this CriteriaOperator filterCriteria)
        {
            // Null criteria maps to an empty string, the mirror of the blank-text case.
            if (filterCriteria == null)
            {
                return string.Empty;
            }

            var evaluator = new BomFilterEvaluator();
            return evaluator.ConvertExpression(
                filterCriteria,
                new FilterCriteriaExpressionSerializer(evaluator),
                new StringExpressionSerializer(evaluator));
        }
    }
}
