/*
 * Runs sequences of transforms over a schema: schema transforms chain each result into the next,
 * and component transforms replace the selected entries in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Transforms
{
    public static class Extensions
    {
        public static void TransformSchema(this IEnumerable<IBomSchemaTransform> transforms, ref IBomSchema schema)
        {
            try
            {
                // Each transform receives the previous one's result. If one throws, the caller's
                // variable keeps its old schema, because it is assigned only after every transform
                // succeeds.
                schema = transforms.Aggregate(schema, (s, transform) => transform.TransformSchema(s));
            }
            catch (AggregateException e)
            {
                // Rethrows the first inner exception of the flattened aggregate, so callers see
                // the underlying error.
                throw e.Flatten().InnerException!;
            }
        }

        public static void TransformComponents(this IEnumerable<IBomComponentTransform> transforms, IBomSchema schema, Predicate<IBomComponent> applyToComponent)
        {
            // The list is built once, so the transform sequence is not re-enumerated for every
            // component.
            var componentTransforms = transforms.ToList();
            for (var i = 0; i < schema.Components.Count; i++)
            {
                var component = schema.Components[i];

                if (applyToComponent(component))
                {
                    schema.Components[i] = componentTransforms.Aggregate(component, (c, transform) => transform.TransformComponent(c));
                }
            }
        }
    }
}
