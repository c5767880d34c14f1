// Stand-in for the Melmedex EDB library: the data of a padstack definition: its material, hole
// (shape or polygon), hole plating and range, and per layer its pads (regular pads and antipads,
// by shape parameters or as a polygon), as set and read back.
using System.Collections.Generic;
using System.Linq;
using Melmedex.Ansoft.Edb.Geometry;
using Melmedex.Ansoft.Edb.Utility;

namespace Melmedex.Ansoft.Edb.Definition
{
    public enum PadstackHoleRange
    {
        UpperPadToLowerPad
    }

    public class PadstackDefData
    {
        private sealed class Pad
        {
            public PadGeometryType Type = PadGeometryType.NoGeometry;
            public IList<Value> Parameters = new List<Value>();
            public PolygonData Polygon;
            public Value OffsetX = new Value("0");
            public Value OffsetY = new Value("0");
            public Value Rotation = new Value("0");
        }

        private Pad hole = new Pad();
        private readonly List<string> layerNames = new List<string>();
        private readonly Dictionary<(string, PadType), Pad> pads = new Dictionary<(string, PadType), Pad>();
        private string material;
        private Value holePlating = new Value("0");
        private PadstackHoleRange holeRange;

        public static PadstackDefData Create() => new PadstackDefData();

        public void SetMaterial(string materialName) => material = materialName;

        public string GetMaterial() => material;

        public void SetHoleRange(PadstackHoleRange range) => holeRange = range;

        public void SetHolePlatingPercentage(Value percentage) => holePlating = percentage;

        public double GetHolePlatingPercentage() => (double)holePlating;

        internal Value HolePlating => holePlating;

        internal PadstackHoleRange HoleRange => holeRange;

        internal PolygonData HolePolygon => hole.Polygon;

        public void SetHoleParameters(PadGeometryType type, IList<Value> parameters, Value offsetX, Value offsetY, Value rotation)
        {
            hole = new Pad { Type = type, Parameters = new List<Value>(parameters), OffsetX = offsetX, OffsetY = offsetY, Rotation = rotation };
        }

        public void SetPolygonalHoleParameters(PolygonData polygon, Value offsetX, Value offsetY, Value rotation)
        {
            hole = new Pad { Type = PadGeometryType.Polygon, Polygon = polygon, OffsetX = offsetX, OffsetY = offsetY, Rotation = rotation };
        }

        public bool GetHoleParametersValue(out PadGeometryType type, out IList<Value> parameters, out Value offsetX, out Value offsetY, out Value rotation)
        {
            return Read(hole, out type, out parameters, out offsetX, out offsetY, out rotation);
        }

        public bool GetHoleParameters(out PadGeometryType type, out IList<double> parameters, out double offsetX, out double offsetY, out double rotation)
        {
            bool found = Read(hole, out type, out var values, out var x, out var y, out var r);
            return ToNumbers(found, values, x, y, r, out parameters, out offsetX, out offsetY, out rotation);
        }

        /// <summary>The layers that have a pad, in the order they were first given one.</summary>
        public IList<string> GetLayerNames() => layerNames.ToList();

        /// <summary>A layer's id in this definition is its place among GetLayerNames.</summary>
        public IList<int> GetLayerIds() => Enumerable.Range(0, layerNames.Count).ToList();

        public void SetPadParameters(string layerName, PadType padType, PadGeometryType type, IList<Value> parameters, Value offsetX, Value offsetY, Value rotation)
        {
            SetPad(layerName, padType, new Pad { Type = type, Parameters = new List<Value>(parameters), OffsetX = offsetX, OffsetY = offsetY, Rotation = rotation });
        }

        public void SetPolygonalPadParameters(string layerName, PadType padType, PolygonData polygon, Value offsetX, Value offsetY, Value rotation)
        {
            SetPad(layerName, padType, new Pad { Type = PadGeometryType.Polygon, Polygon = polygon, OffsetX = offsetX, OffsetY = offsetY, Rotation = rotation });
        }

        /// <summary>False where the layer has no such pad or its pad is a polygon.</summary>
        public bool GetPadParametersValue(string layerName, PadType padType, out PadGeometryType type, out IList<Value> parameters, out Value offsetX, out Value offsetY, out Value rotation)
        {
            pads.TryGetValue((layerName, padType), out var pad);
            return Read(pad?.Polygon == null ? pad : null, out type, out parameters, out offsetX, out offsetY, out rotation);
        }

        public bool GetPadParameters(string layerName, PadType padType, out PadGeometryType type, out IList<double> parameters, out double offsetX, out double offsetY, out double rotation)
        {
            bool found = GetPadParametersValue(layerName, padType, out type, out var values, out var x, out var y, out var r);
            return ToNumbers(found, values, x, y, r, out parameters, out offsetX, out offsetY, out rotation);
        }

        /// <summary>False where the layer has no such pad or its pad is no polygon.</summary>
        public bool GetPolygonalPadParametersValue(string layerName, PadType padType, out PolygonData polygon, out Value offsetX, out Value offsetY, out Value rotation)
        {
            pads.TryGetValue((layerName, padType), out var pad);
            polygon = pad?.Polygon;
            bool found = Read(polygon != null ? pad : null, out _, out _, out offsetX, out offsetY, out rotation);
            return found;
        }

        public bool GetPolygonalPadParameters(string layerName, PadType padType, out PolygonData polygon, out double offsetX, out double offsetY, out double rotation)
        {
            bool found = GetPolygonalPadParametersValue(layerName, padType, out polygon, out var x, out var y, out var r);
            ToNumbers(found, new List<Value>(), x, y, r, out _, out offsetX, out offsetY, out rotation);
            return found;
        }

        private void SetPad(string layerName, PadType padType, Pad pad)
        {
            if (!layerNames.Contains(layerName))
                layerNames.Add(layerName);
            pads[(layerName, padType)] = pad;
        }

        private static bool Read(Pad pad, out PadGeometryType type, out IList<Value> parameters, out Value offsetX, out Value offsetY, out Value rotation)
        {
            pad = pad ?? new Pad();
            type = pad.Type;
            parameters = new List<Value>(pad.Parameters);
            offsetX = pad.OffsetX;
            offsetY = pad.OffsetY;
            rotation = pad.Rotation;
            return pad.Type != PadGeometryType.NoGeometry;
        }

        private static bool ToNumbers(bool found, IList<Value> values, Value x, Value y, Value r, out IList<double> parameters, out double offsetX, out double offsetY, out double rotation)
        {
            parameters = values.Select(v => (double)v).ToList();
            offsetX = (double)x;
            offsetY = (double)y;
            rotation = (double)r;
            return found;
        }
    }
}
