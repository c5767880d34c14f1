/*
 * Per-property schema data read from XML: the property it applies to, and whether it is excluded
 * from stack symmetry, which is false unless the XML says otherwise.
 */
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Collections;
using Melnotro.ExtensibleLibraries;

namespace Melnotro.LayerStackManager.LayerSchema
{
    public class LayerPropertySchemaExtension : ILayerPropertySchemaExtension
    {
        public LayerPropertySchemaExtension()
        { }

        public PropertyId PropertyId { get; set; } 
        public bool ExcludeFromStackSymmetry { get; set; }
    }
}
