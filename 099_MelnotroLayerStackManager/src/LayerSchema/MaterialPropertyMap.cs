/*
 * One mapping from a material property name to a layer property name, with DoNotMap flagging an
 * entry that is not to be mapped.
 */
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Collections;
using Melnotro.ExtensibleLibraries;

namespace Melnotro.LayerStackManager.LayerSchema
{
    public class MaterialPropertyMap : IMaterialPropertyMap
    {
        public string MaterialPropertyName { get; set; }
        public string LayerPropertyName { get; set; }
        public bool DoNotMap { get; set; }
    }
}
