/*
 * Models a probe that measures the difference between two board points, each with coordinates, a
 * layer ID and a via flag. UpdateByProcessedResult snaps both points to nearby samples of one
 * processed result. It stores the second sample minus the first, and it changes nothing unless
 * both lookups succeed. GetDescription formats the stored points and value in the chosen unit.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Newtonsoft.Json;

using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.HeatMap;
using SIAnalyzer.Contracts.Helpers;

using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;

namespace SIAnalyzer.DataModel.Objects;

internal class DiffProbe : IProbeInternal
{
    [JsonConstructor]
    public DiffProbe(HeatMapType heatMapType, double value, int x0, int y0, int x1, int y1, uint layer0, uint layer1,
        bool isOnVia0, bool isOnVia1, string id = null)
    {
        HeatMapType = heatMapType;
        Value = value;
        X0 = x0;
        Y0 = y0;
        X1 = x1;
        Y1 = y1;
        Layer0 = layer0;
        Layer1 = layer1;
        IsOnVia0 = isOnVia0;
        IsOnVia1 = isOnVia1;
        // A null, empty or whitespace id gets a fresh GUID, so a reloaded probe keeps its saved
        // id.
        Id = string.IsNullOrWhiteSpace(id) ? Guid.NewGuid().ToString() : id;
    }

    public string Id { get; }
    public ProbeType ProbeType => ProbeType.Common;
    public HeatMapType HeatMapType { get; }
    public double Value { get; private set; }

    public int X0 { get; private set; }
    public int Y0 { get; private set; }
    public uint Layer0 { get; }

    public int X1 { get; private set; }
    public int Y1 { get; private set; }
    public uint Layer1 { get; }

    public bool IsOnVia0 { get; }
    public bool IsOnVia1 { get; }

    public bool UpdateByProcessedResult(IProcessedResultInternal processedResult, IDictionary<string, PCB.V7_Layer> layerMap)
    {
        var p0 = new Vector(X0, Y0);
        var p1 = new Vector(X1, Y1);
        // The filter keeps only sections whose layer name maps through layerMap to Layer0 and
        // whose via flag equals IsOnVia0; unmapped names are skipped.
        if (processedResult.TryGetResultAtPoint(p0, HeatMapType, out var r0, s =>
        {
            return layerMap.TryGetValue(s.ProcessedResultSection.LayerName, out var layer) 
                && layer.ID == Layer0 && s.ProcessedResultSection.ResultSectionKey.IsVia() == IsOnVia0;
        }))
        {
            const double maxDist = 3.0e5;
            const double maxSqDist = maxDist * maxDist;
            // Squared lengths avoid a square root: 3e5 squared is 9e10, so a sample offset by
            // (1e5, 2e5) gives 5e10 and is accepted, while (3e5, 0) fails the strict test.
            if ((p0 - r0.Location).LengthSquared < maxSqDist)
            {
                if (processedResult.TryGetResultAtPoint(p1, HeatMapType, out var r1, s =>
                {
                    return layerMap.TryGetValue(s.ProcessedResultSection.LayerName, out var layer)
                        && layer.ID == Layer1 && s.ProcessedResultSection.ResultSectionKey.IsVia() == IsOnVia1;
                }))
                {
                    if ((p1 - r1.Location).LengthSquared < maxSqDist)
                    {
                        // The sign is point 1 minus point 0, and the stored points move to the
                        // found samples, truncated toward zero by the int casts.
                        Value = r1.Value - r0.Value;
                        X0 = (int)r0.Location.X;
                        Y0 = (int)r0.Location.Y;
                        X1 = (int)r1.Location.X;
                        Y1 = (int)r1.Location.Y;

                        return true;
                    }
                }
            }
        }

        return false;
    }

    public string GetDescription(RT_PCB.TUnit unit)
    {
        // eImperial selects mil strings; any other unit falls back to millimetres.
        var x0Str = unit == RT_PCB.TUnit.eImperial ? EDP.Utils.CoordToMilStr(X0) : EDP.Utils.CoordToMMStr(X0);
        var y0Str = unit == RT_PCB.TUnit.eImperial ? EDP.Utils.CoordToMilStr(Y0) : EDP.Utils.CoordToMMStr(Y0);
        var x1Str = unit == RT_PCB.TUnit.eImperial ? EDP.Utils.CoordToMilStr(X1) : EDP.Utils.CoordToMMStr(X1);
        var y1Str = unit == RT_PCB.TUnit.eImperial ? EDP.Utils.CoordToMilStr(Y1) : EDP.Utils.CoordToMMStr(Y1);
        return $"{StringHelper.ProbeTypeToString(ProbeType)} {StringHelper.HeatMapTypeToString(HeatMapType)}: {x0Str},{y0Str}; {x1Str},{y1Str}; {StringHelper.HeatMapValueToString(Value, HeatMapType)}";
    }
}
