/*
 * Inserts, after each top-level entry of a schema, one alternative group per distinct alternate
 * catalog item that the entry's members offer. The schema is changed in place and returned.
 * AddAlternativeComponents walks the list by index, and GetAlternativeComponents lazily builds
 * each group through the schema's factory.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Transforms
{
    public partial class AlternativeComponentsTransform : IBomSchemaTransform
    {
        public static IBomSchemaTransform Default => new AlternativeComponentsTransform();

        protected AlternativeComponentsTransform()
        {
        }

        public virtual IBomSchema TransformSchema(IBomSchema schema)
        {
            AddAlternativeComponents(schema);
            return schema;
        }

        private void AddAlternativeComponents(IBomSchema schema)
        {
            // The index is moved past every inserted group, so a newly added alternative is never
            // itself scanned for alternates.
            int i = 0;
            while (i < schema.Components.Count)
            {
                var component = schema.Components[i++];
                foreach (var cmp in GetAlternativeComponents(schema, component))
                {
                    schema.Components.Insert(i++, cmp);
                }
            }
        }

        private IEnumerable<IBomComponent> GetAlternativeComponents(IBomSchema schema, IBomGroup componentGroup)
        {
            // The set removes duplicates, so an item offered by several members yields one group.
            // For example, members A (alternates X, Y) and B (Y) give a group for X with A's
            // alternative, and a group for Y with the alternatives of A and B.
            var alternativeItems = new HashSet<IBomCatalogItem>(componentGroup.Components.SelectMany(cmp => cmp.CatalogItem.AlternateItems));

            foreach (var alternateItem in alternativeItems)
            {
                var alternativeComponents = componentGroup.Components.
                    Where(cmp => cmp.CatalogItem.AlternateItems.Contains(alternateItem)).
                    Select(cmp => schema.Factory.CreateAlternativeComponent(schema, alternateItem, cmp));
                yield return schema.Factory.CreateAlternativeGroup(schema, alternativeComponents, componentGroup);
            }
        }
    }
}
