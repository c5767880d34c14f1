/*
 * Runs the base alternative-components transform on the schema, then a second pass over only the
 * alternate components, using a solutions transform and, unless the options ask to flatten, a
 * designator-grouping transform built from the manager's options.
 */
using Melnotro.BOM;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Transforms;
using System.Collections.Generic;

namespace Melnotro.ActiveBOM.Transforms
{
    internal sealed class ActiveBomAlternativeComponentsTransform : AlternativeComponentsTransform
    {
        /// <summary>
        /// Each read of this property builds a new instance.
        /// </summary>
        public static IBomSchemaTransform Default
        {
            get { return new ActiveBomAlternativeComponentsTransform(); }
        }

        private ActiveBomAlternativeComponentsTransform()
        {
        }

        public override IBomSchema TransformSchema(IBomSchema schema)
        {
            base.TransformSchema(schema);
            TransformAlternativeComponents(schema);
            return schema;
        }

        private void TransformAlternativeComponents(IBomSchema schema)
        {
            // The schema's manager must be an ActiveBomManager; any other type makes this cast
            // throw.
            var manager = ((ActiveBomManager)schema.Manager);
            var options = manager.Options;
            var transforms = new List<IBomComponentTransform>
            {
                SolutionsTransform.Manager(manager)
            };
            // With Flatten, only the solutions transform runs and designators stay ungrouped.
            if (options.DesignatorGrouping != DesignatorGroupingType.Flatten)
            {
                transforms.Add(DesignatorGroupingTransform.GroupingType(options.DesignatorGrouping));
            }

            // The filter restricts this pass to components whose IsAlternate() is true.
            transforms.TransformComponents(schema, c => c.IsAlternate());
        }
    }
}
