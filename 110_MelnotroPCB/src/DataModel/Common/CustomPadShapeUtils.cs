using System;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// The host's custom pad shape tools: a pad's shape on a layer, and bringing a stack object's
    /// layer structure up to date.
    /// </summary>
    internal static class CustomPadShapeUtils
    {
        private static readonly Lazy<DatamodelCompatibility_intf.ICustomPadShapeUtilsTools> ToolsLazy = new(() => EntryPoint.Instance.GetTools().CustomPadShapeUtilsTools(), true);

        public static PolygonalShape GetShapeFromPad(Pad aPad, TV7_LayerWrapper aLayer, bool aBuildFromParameters, bool aUseTransformation, bool aUseStackShape, int aExpansion)
        {
            var shape = ToolsLazy.Value.GetShapeFromPad(aPad?.Implementation, aLayer, aBuildFromParameters, aUseTransformation, aUseStackShape, aExpansion);
            return shape == null ? null : (PolygonalShape)shape.GetOrCreateManagedWrapper();
        }

        public static void UpdateLayerStructure(StackObject aStackObject, bool aForce) => ToolsLazy.Value.UpdateLayerStructure(aStackObject?.Implementation, aForce);
    }
}
