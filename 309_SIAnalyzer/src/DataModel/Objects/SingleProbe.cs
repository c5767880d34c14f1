/*
 * A probe fixed at one point on one layer that reports one heat-map value; it snaps to a nearby
 * processed result and can describe itself as one line of text. Only UpdateByProcessedResult
 * changes Value and the coordinates; the layer, heat-map type, via flag and id stay as
 * constructed.
 */
using System.Collections.Generic;
using System.Windows;
using EDP;
using Newtonsoft.Json;
using PCB;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.HeatMap;
using SIAnalyzer.Contracts.DataModel.Interfaces.HeatMaps;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.Contracts.Helpers;
using SIAnalyzer.DataModel.SimulationResultsProcessing;
using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;
using SIAnalyzer.DataModel.Spatial;

namespace SIAnalyzer.DataModel.Objects
{
    internal class SingleProbe : IProbeInternal, IProbe
    {
        /// <summary>
        /// Search radius in board coordinates; it is compared squared below to avoid a square root.
        /// </summary>
        private const double neighborhoodDistance = 300000;

        [JsonConstructor]
        public SingleProbe(HeatMapType heatMapType, double value, int x, int y, uint layer, bool isOnVia, string id = null)
        {
            HeatMapType = heatMapType;
            Value = value;
            X = x;
            Y = y;
            Layer = layer;
            IsOnVia = isOnVia;

            // A null or whitespace-only id gets a new GUID.
            Id = string.IsNullOrWhiteSpace(id) ? System.Guid.NewGuid().ToString() : id;
        }

        public ProbeType ProbeType => ProbeType.SingleProbe;
        public string Id { get; }
        public HeatMapType HeatMapType { get; }
        public double Value { get; private set; }
        public int X { get; private set; }
        public int Y { get; private set; }
        public uint Layer { get; }
        public bool IsOnVia { get; }

        public bool UpdateByProcessedResult(IProcessedResultInternal processedResult,
            IDictionary<string, V7_Layer> layerMap)
        {
            var queryPoint = new Vector(X, Y);
            // The filter accepts only sections whose layer name maps, through layerMap, to a layer
            // whose ID equals Layer, and whose via-ness matches IsOnVia. A layer name missing from
            // the map rejects the section.
            if (processedResult.TryGetResultAtPoint(queryPoint, HeatMapType, out var result,
                    s => layerMap.TryGetValue(s.ProcessedResultSection.LayerName, out var layer)
                         && layer.ID == Layer
                         && s.ProcessedResultSection.ResultSectionKey.IsVia() == IsOnVia))
            {
                // Accepts only results strictly inside the radius. A query at (0,0) with a result
                // at (200000,200000) gives 8e10 < 9e10 and updates the probe. A result at
                // (300000,0) gives exactly 9e10, so it is rejected and the method returns false
                // with the probe unchanged.
                if ((queryPoint - result.Location).LengthSquared < neighborhoodDistance * neighborhoodDistance)
                {
                    Value = result.Value;
                    // The cast to int truncates the result location toward zero, moving the probe
                    // onto the result point.
                    X = (int)result.Location.X;
                    Y = (int)result.Location.Y;
                    return true;
                }
            }
            return false;
        }

        public string GetDescription(TUnit unit)
        {
            // Any unit other than eImperial is formatted in millimetres.
            var x = unit == TUnit.eImperial ? EDP.Utils.CoordToMilStr(X) : EDP.Utils.CoordToMMStr(X);
            var y = unit == TUnit.eImperial ? EDP.Utils.CoordToMilStr(Y) : EDP.Utils.CoordToMMStr(Y);
            return $"{StringHelper.ProbeTypeToString(ProbeType)} {StringHelper.HeatMapTypeToString(HeatMapType)}: {x},{y}; {StringHelper.HeatMapValueToString(Value, HeatMapType)}";
        }
    }
}
