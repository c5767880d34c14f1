/*
 * Merges a schema's top-level components into groups when the chosen equality comparer treats them
 * as equal, and returns the result as a new schema. The static members choose the comparer:
 * catalog item alone, catalog item plus named parameters, or named parameters alone. Each access
 * creates a new transform.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Transforms
{
    /// <summary>
    /// Implements a component group transform.
    /// </summary>
    /// <remarks>
    /// The component group transform class.
    /// </remarks>
    public sealed class GroupTransform : IBomSchemaTransform
    {
        private readonly IEqualityComparer<IBomComponent> equalityComparer;

        private GroupTransform(IEqualityComparer<IBomComponent> equalityComparer)
        {
            this.equalityComparer = equalityComparer;
        }

        public static IBomSchemaTransform CatalogItem => new GroupTransform(BomComponentEqualityComparer.CatalogItem);

        public static IBomSchemaTransform CatalogItemWithParameters(IEnumerable<string> groupParameters) =>
            new GroupTransform(BomComponentEqualityComparer.CatalogItemWithParameters(groupParameters));

        public static IBomSchemaTransform Parameters(IEnumerable<string> groupParameters) =>
            new GroupTransform(BomComponentEqualityComparer.Parameters(groupParameters));

        public IBomSchema TransformSchema(IBomSchema schema)
        {
            // Groups keep the order in which their first member appears. A key seen once stays as
            // the bare component, while two or more become a factory group. For example, R1, C1,
            // R2 with R1 equal to R2 gives [group(R1, R2), C1]. Take(2) avoids counting whole
            // groups.
            var groupComponents = schema.Components.GroupBy(cmp => cmp,
                                    (cmp, cmpGroup) => cmpGroup.Take(2).Count() == 1 ? cmpGroup.First() : BomSchema.Factory.CreateGroup(cmp.Schema, cmpGroup), 
                                    equalityComparer);

            // The grouped list is assigned to a schema created from the input, not to the input
            // itself.
            IBomSchema newSchema = BomSchema.Factory.CreateSchema(schema);
            newSchema.AssignComponents(groupComponents);
            return newSchema;
        }
    }
}
