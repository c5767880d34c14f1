/*
 * Evaluates filters against BOM components: a property name is looked up in the component's
 * parameter collection. Constants that are not value types are kept as their string form.
 */
using Melnotro.BOM.ExpressionEvaluator;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Filtering
{
    public sealed class BomFilterEvaluator : AbstractFilterEvaluator
    {
        public override ConstantExpression GetConstantExpression(object value)
        {
            if (!value.GetType().IsValueType)
            {
                // Reference-type constants are replaced by their ToString text, so comparisons
                // against them are built on string.
                value = value.ToString();
            }
            return new ConstantExpression(value);
        }

        protected override object GetPropertyValue(string name, object context)
        {
            // A missing context or a missing parameter yields null instead of an error.
            if (context == null)
            {
                return null;
            }
            ((IBomComponent)context).Parameters.TryGet(name, out IBomParameter parameter);
            if (parameter == null)
            {
                return null;
            }
            return parameter.Value;
        }
    }
}
