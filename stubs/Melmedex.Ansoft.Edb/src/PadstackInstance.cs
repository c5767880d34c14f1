// Stand-in for the Melmedex EDB library: a padstack placed on the layout, a via or a component's pin:
// its net, position, rotation and layer range.
using Melmedex.Ansoft.Edb.Cell.Hierarchy;
using Melmedex.Ansoft.Edb.Definition;
using Melmedex.Ansoft.Edb.Geometry;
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

        /// <summary>The padstack placed on the layout, of the net, at the position, turned by the rotation (radians).</summary>
        public static PadstackInstance Create(Layout layout, Net net, string name, PadstackDef definition, PointData position, Value rotation,
            ILayerReadOnly topLayer, ILayerReadOnly bottomLayer, ILayerReadOnly solderBallLayer, LayerMap layerMap)
        {
            var instance = new PadstackInstance(name, null, definition)
            {
                Net = net ?? new Net(null),
                Position = position,
                Rotation = rotation,
                layerMap = layerMap,
            };
            instance.SetLayerRange(topLayer, bottomLayer);
            layout.PadstackInstances.Add(instance);
            return instance;
        }

        internal Net Net { get; private set; } = new Net(null);

        internal PointData Position { get; private set; }

        internal Value Rotation { get; private set; }

        public string GetName() => name;

        public Net GetNet() => Net;

        public bool GetPositionAndRotationValue(out PointData position, out Value rotation)
        {
            position = Position;
            rotation = Rotation;
            return position != null;
        }

        public bool GetLayerRange(out ILayerReadOnly top, out ILayerReadOnly bottom)
        {
            top = topLayer;
            bottom = bottomLayer;
            return top != null && bottom != null;
        }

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
