// Stand-in for the Melmedex EDB library: a cell and its layout: the layout's layers (stackup layers
// added from top to bottom, found by name, listed by kind), its nets (found by name) and its
// primitives (paths, polygons with their voids, padstack instances).
using System.Collections.Generic;
using System.Linq;
using Melmedex.Ansoft.Edb.Geometry;
using Melmedex.Ansoft.Edb.Utility;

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

        protected Layer(bool isNull) : base(isNull)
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

    /// <summary>A layer of the stackup: its thickness, its elevation above the bottom and its material.</summary>
    public class StackupLayer : Layer
    {
        private StackupLayer() : base(false)
        {
        }

        public Utility.Value Thickness { get; private set; }

        public Utility.Value Elevation { get; private set; }

        public string Material { get; private set; }

        public static StackupLayer Create(string name, LayerType type, Utility.Value thickness, Utility.Value elevation, string material) =>
            new StackupLayer { Name = name, Type = type, Thickness = thickness, Elevation = elevation, Material = material };

        public Utility.Value GetThicknessValue() => Thickness;

        public string GetMaterial() => Material;
    }

    public class LayerCollection
    {
        internal List<ILayerReadOnly> Items { get; } = new List<ILayerReadOnly>();

        /// <summary>Adds the layer below the others; its id is its place from the top.</summary>
        public void AddLayerBottom(Layer layer)
        {
            layer.Id = Items.Count;
            Items.Add(layer);
        }

        /// <summary>The layers from top to bottom.</summary>
        public IList<ILayerReadOnly> Layers(LayerTypeSet set) => Items.ToList();
    }

    public enum CellType
    {
        CircuitCell
    }

    /// <summary>A design of the database: its name and its layout.</summary>
    public class Cell : ObjBase
    {
        private readonly Layout layout = new Layout();

        private Cell(string name) : base(false)
        {
            Name = name;
        }

        public string Name { get; }

        public static Cell Create(Database database, CellType type, string name)
        {
            var cell = new Cell(name);
            database.Cells.Add(cell);
            return cell;
        }

        public string GetName() => Name;

        public Layout GetLayout() => layout;
    }

    public class Layout
    {
        private LayerCollection layers = new LayerCollection();

        public LayerCollection GetLayerCollection() => layers;

        public void SetLayerCollection(LayerCollection collection) => layers = collection;

        internal List<Net> Nets { get; } = new List<Net>();

        internal List<Primitive.Primitive> Primitives { get; } = new List<Primitive.Primitive>();

        internal List<Primitive.PadstackInstance> PadstackInstances { get; } = new List<Primitive.PadstackInstance>();

        public IList<Net> GetNets() => Nets.ToList();

        /// <summary>The paths and polygons on the layout (voids are their polygons').</summary>
        public IList<Primitive.Primitive> GetPrimitives() => Primitives.ToList();

        public IList<Primitive.PadstackInstance> GetPadstackInstances() => PadstackInstances.ToList();
    }

    public class Net : ObjBase
    {
        private readonly string name;

        public Net(string name) : base(name == null)
        {
            this.name = name;
        }

        public string GetName() => name;

        /// <summary>The net of the name on the layout, made where there is none.</summary>
        public static Net Create(Layout layout, string name)
        {
            var net = FindByName(layout, name);
            if (net.IsNull())
            {
                net = new Net(name);
                layout.Nets.Add(net);
            }
            return net;
        }

        public static Net FindByName(Layout layout, string name) => layout.Nets.FirstOrDefault(n => n.GetName() == name) ?? new Net(null);
    }
}

namespace Melmedex.Ansoft.Edb.Cell.Primitive
{
    public enum PrimitiveType
    {
        Polygon,
        Path
    }

    /// <summary>A primitive on a layer of the layout, of a net (a null net where it has none).</summary>
    public abstract class Primitive : ObjBase
    {
        protected Primitive() : base(false)
        {
        }

        public abstract PrimitiveType GetPrimitiveType();

        internal string LayerName { get; set; }

        internal Layout Layout { get; set; }

        internal Net Net { get; set; } = new Net(null);

        public Net GetNet() => Net;

        public ILayerReadOnly GetLayer() => Layer.FindByName((Layout ?? new Layout()).GetLayerCollection(), LayerName);

        /// <summary>The primitive on the layout, on the named layer, of the net.</summary>
        protected T Place<T>(Layout layout, string layerName, Net net) where T : Primitive
        {
            Layout = layout;
            LayerName = layerName;
            Net = net ?? new Net(null);
            layout.Primitives.Add(this);
            return (T)this;
        }
    }

    /// <summary>A polygon on the layout and the voids cut out of it.</summary>
    public class Polygon : Primitive
    {
        private readonly PolygonData data;

        public Polygon(PolygonData data)
        {
            this.data = data;
        }

        public static Polygon Create(Layout layout, string layerName, Net net, PolygonData data) =>
            new Polygon(data).Place<Polygon>(layout, layerName, net);

        public override PrimitiveType GetPrimitiveType() => PrimitiveType.Polygon;

        public PolygonData GetPolygonData() => data;

        public IList<Primitive> Voids { get; } = new List<Primitive>();

        /// <summary>Cuts the polygon (made on the layout) out of this one; it is no primitive of the layout of its own.</summary>
        public bool AddVoid(Primitive hole)
        {
            hole.Layout?.Primitives.Remove(hole);
            Voids.Add(hole);
            return true;
        }
    }

    /// <summary>A trace: its width along a centre line (points, arcs as in a polygon's edges), not closed.</summary>
    public class Path : Primitive
    {
        private readonly PolygonData center;
        private readonly Value width;

        private Path(Value width, PolygonData center)
        {
            this.width = width;
            this.center = center;
        }

        public static Path Create(Layout layout, string layerName, Net net, Value width, PolygonData center) =>
            new Path(width, center).Place<Path>(layout, layerName, net);

        public override PrimitiveType GetPrimitiveType() => PrimitiveType.Path;

        public PolygonData GetCenterLine() => center;

        public Value GetWidthValue() => width;
    }
}

namespace Melmedex.Ansoft.Edb.Configuration
{
    /// <summary>The library's utility calls (the exporter imports them; it calls none).</summary>
    public static class Util
    {
    }
}
