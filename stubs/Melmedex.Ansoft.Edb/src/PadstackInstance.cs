// Stand-in for the Melmedex EDB library: a padstack placed on the layout, a via or a component's pin.
using Melmedex.Ansoft.Edb.Cell.Hierarchy;
using Melmedex.Ansoft.Edb.Definition;
using Melmedex.Ansoft.Edb.Utility;

namespace Melmedex.Ansoft.Edb.Cell.Primitive
{
    public class PadstackInstance : ObjBase
    {
        private readonly string name;
        private readonly Component component;
        private readonly PadstackDef definition;
        private LayerMap layerMap;
        private ILayerReadOnly topLayer, bottomLayer;

        public PadstackInstance(string name, Component component, PadstackDef definition = null) : base(false)
        {
            this.name = name;
            this.component = component ?? Component.Null;
            this.definition = definition;
        }

        public string GetName() => name;

        public Component GetComponent() => component;

        public PadstackDef GetPadstackDef() => definition;

        public void SetLayerMap(LayerMap map) => layerMap = map;

        public void SetLayerRange(ILayerReadOnly top, ILayerReadOnly bottom)
        {
            topLayer = top;
            bottomLayer = bottom;
        }
    }
}
