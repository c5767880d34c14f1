/*
 * Converts filters between text and expression trees in two text formats. The plain format is read
 * and written by StringExpressionSerializer. The V1 format is handled by StringFilterSerializerV1,
 * which also receives an optional list of property id and name pairs. Each call creates its own
 * BomFilterEvaluator to drive the conversion. Blank text converts to a null expression, and a null
 * expression converts to an empty string, so an empty filter round-trips in both directions.
 */
using Melnotro.BOM.ExpressionEvaluator;
using System.Collections.Generic;

namespace Melnotro.BOM.Filtering
{
    public static class ConvertFilter
    {
        public static AbstractExpression FromStringToExpression(string filterString)
        {
            if (string.IsNullOrWhiteSpace(filterString))
            {
                return null;
            }

            var evaluator = new BomFilterEvaluator();
            return evaluator.ConvertExpression(filterString, new StringExpressionSerializer(evaluator));
        }

        public static string FromExpressionToString(AbstractExpression filterExpression)
        {
            if (filterExpression == null)
            {
                return string.Empty;
            }

            var evaluator = new BomFilterEvaluator();
            return evaluator.ConvertExpression(filterExpression, new StringExpressionSerializer(evaluator));
        }

        public static AbstractExpression FromStringToExpressionV1(string filterString, List<KeyValuePair<string, string>> propertyIdNameCollection = null)
        {
            if (string.IsNullOrWhiteSpace(filterString))
            {
                return null;
            }

            var evaluator = new BomFilterEvaluator();
            return evaluator.ConvertExpression(filterString, new StringFilterSerializerV1(evaluator, propertyIdNameCollection));
        }

        public static string FromExpressionToStringV1(AbstractExpression filterExpression, List<KeyValuePair<string, string>> propertyIdNameCollection = null)
        {
            if (filterExpression == null)
            {
                return string.Empty;
            }

            var evaluator = new BomFilterEvaluator();
            return evaluator.ConvertExpression(filterExpression, new StringFilterSerializerV1(evaluator, propertyIdNameCollection));
        }

        /// <summary>
        /// Parses V1 text and writes it back in the plain format; blank input gives null here and
        /// then the empty string.
        /// </summary>
        public static string FromFilterStringV1(string filterString, List<KeyValuePair<string, string>> propertyIdNameCollection = null)
        {
            var expr = FromStringToExpressionV1(filterString, propertyIdNameCollection);
            return FromExpressionToString(expr);
        }

        /// <summary>
        /// The reverse of FromFilterStringV1: plain text in, V1 text out, with the pairs used only
        /// for writing.
        /// </summary>
        public static string ToFilterStringV1(string filterString, List<KeyValuePair<string, string>> propertyIdNameCollection = null)
        {
            var expr = FromStringToExpression(filterString);
            return FromExpressionToStringV1(expr, propertyIdNameCollection);
        }
    }
}
