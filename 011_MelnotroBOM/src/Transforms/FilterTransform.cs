using System;
using System.Linq;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Filtering;
using Melnotro.BOM.ExpressionEvaluator;

namespace Melnotro.BOM.Transforms
{
    /// <summary>
    /// Implements a component filter transform. This transform takes the supplied filter string and
    /// evaluates it against every component, which is only added to the list if the filter evaluates
    /// to true, and it is discarded from the list if the filter evaluates to false.
    /// </summary>
    /// <remarks>
    /// The component filter transform class.
    /// </remarks>
    public sealed class FilterTransform : IBomSchemaTransform
    {
        private readonly Func<object, object> filterFunc;

        private FilterTransform(string filterString)
        {
            var filterExpression = ConvertFilter.FromStringToExpression(filterString);
            // When the filter string does not convert to an expression, filterFunc stays null and
            // TransformSchema returns the schema unchanged.
            if (filterExpression == null)
            {
                return;
            }

            var expressionEvaluator = new BomFilterEvaluator();
            this.filterFunc = expressionEvaluator.Compile(filterExpression);
        }

        public static IBomSchemaTransform Filter(string filterString)
        {
            return new FilterTransform(filterString);
        }
        public IBomSchema TransformSchema(IBomSchema schema)
        {
            if (this.filterFunc == null)
                return schema;
            // A new schema is built from the old one, so the input schema's component list is left
            // untouched.
            var newSchema = BomSchema.Factory.CreateSchema(schema);
            // The compiled filter must return a bool. Any other result fails the cast in
            // IsMatchFilter.
            newSchema.AssignComponents(schema.Components.Where(IsMatchFilter));
            return newSchema;
        }

        private bool IsMatchFilter(IBomComponent component)
        {
            return (bool) filterFunc(component);
        }
    }
}
