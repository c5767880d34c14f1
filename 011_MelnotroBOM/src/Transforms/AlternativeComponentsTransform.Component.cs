using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Transforms
{
    public partial class AlternativeComponentsTransform
    {
        /// <summary>
        /// A group's alternatives come per alternate item of its members; a single component gets
        /// one alternative component for each alternate item of its catalog item.
        /// </summary>
        private IEnumerable<IBomComponent> GetAlternativeComponents(IBomSchema schema, IBomComponent component)
        {
            if (component is IBomGroup group)
                return GetAlternativeComponents(schema, group);
            if (component.CatalogItem == null)
                return Enumerable.Empty<IBomComponent>();
            return component.CatalogItem.AlternateItems
                .Select(alternateItem => schema.Factory.CreateAlternativeComponent(schema, alternateItem, component))
                .ToList();
        }
    }
}
