// Stand-in for the Melmedex EDB library: a layout's layers (found by name, listed by kind), its
// nets and its primitives (polygons with their voids).
using System.Collections.Generic;
using System.Linq;
using Melmedex.Ansoft.Edb.Geometry;

namespace Melmedex.Ansoft.Edb.Cell
{
    public enum LayerType
    {
        SignalLayer,
        DielectricLayer,
        ConductingLayer,
        SilkscreenLayer,
        SolderMaskLayer,
        PasteLayer,
        UndefinedLayerType
    }

    public enum LayerTypeSet
    {
        AllLayerSet
    }

    public interface ILayerReadOnly
    {
        bool IsNull();

        string GetName();

        int GetLayerId();

        LayerType GetLayerType();

        bool IsStackupLayer();
    }

    public interface IStackupLayerReadOnly : ILayerReadOnly
    {
        /// <summary>A negative layer is drawn as its clearances (a plane).</summary>
        bool GetNegative();
    }

    public class Layer : ObjBase, IStackupLayerReadOnly
    {
        private static readonly Layer Null = new Layer(true);

        private Layer(bool isNull) : base(isNull)
        {
        }

        public string Name { get; internal set; }

        public int Id { get; internal set; }

        public LayerType Type { get; internal set; } = LayerType.UndefinedLayerType;

        public bool Negative { get; internal set; }

        public string GetName() => Name;

        public int GetLayerId() => Id;

        public LayerType GetLayerType() => Type;

        public bool IsStackupLayer() => Type == LayerType.SignalLayer || Type == LayerType.DielectricLayer || Type == LayerType.ConductingLayer;

        public bool GetNegative() => Negative;

        public static ILayerReadOnly FindByName(LayerCollection collection, string name) =>
            collection.Layers(LayerTypeSet.AllLayerSet).FirstOrDefault(l => l.GetName() == name) ?? Null;
    }

    public class LayerCollection
    {
        internal List<ILayerReadOnly> Items { get; } = new List<ILayerReadOnly>();

        /// <summary>The layers from top to bottom.</summary>
        public IList<ILayerReadOnly> Layers(LayerTypeSet set) => Items.ToList();
    }

    public class Layout
    {
        private readonly LayerCollection layers = new LayerCollection();

        public LayerCollection GetLayerCollection() => layers;
    }

    public class Net : ObjBase
    {
        private readonly string name;

        public Net(string name) : base(name == null)
        {
            this.name = name;
        }

        public string GetName() => name;
    }
}

namespace Melmedex.Ansoft.Edb.Cell.Primitive
{
    public enum PrimitiveType
    {
        Polygon
    }

    public abstract class Primitive : ObjBase
    {
        protected Primitive() : base(false)
        {
        }

        public abstract PrimitiveType GetPrimitiveType();
    }

    /// <summary>A polygon on the layout and the voids cut out of it.</summary>
    public class Polygon : Primitive
    {
        private readonly PolygonData data;

        public Polygon(PolygonData data)
        {
            this.data = data;
        }

        public override PrimitiveType GetPrimitiveType() => PrimitiveType.Polygon;

        public PolygonData GetPolygonData() => data;

        public IList<Primitive> Voids { get; } = new List<Primitive>();
    }
}

namespace Melmedex.Ansoft.Edb.Configuration
{
    /// <summary>The library's utility calls (the exporter imports them; it calls none).</summary>
    public static class Util
    {
    }
}
