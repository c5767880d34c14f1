/*
 * Turns per-vertex voltage values on a triangle mesh into equipotential line segments, grouped by
 * level. GetLineViewDescriptionFromPoints converts the configured line points into level
 * descriptions. CreateEquipotentialLines walks every triangle: each side gets a
 * TriangleSidesConnector that finds which levels cross it, and a segment is drawn wherever two
 * sides share a level. For 2D layers, each level's segments are then regrouped and given a label
 * anchor. The file also holds a layer-GUID lookup table, setters that cast IVisualisationSettings
 * to the concrete VisualisationSettings, and a cancellation check.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel.Objects;
using PDNAnalyzer.DataModel.Primitives;
using PDNAnalyzer.Properties;
using System;
using System.Collections.Generic;

namespace PDNAnalyzer.Repositories;

public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
{
    /// <summary>
    /// Produces one description per configured point, lazily, so the settings are read only when
    /// the result is enumerated. In Absolute mode each point is a percent, scaled to a fraction (50
    /// becomes 0.5) and mapped into minValue..maxValue on a log or linear scale. In other modes the
    /// point is already an absolute value, and its position in the range is rounded to a whole
    /// percent. The useLogScale flag is ignored there.
    /// </summary>
    private IEnumerable<IEquipotentialLineViewDescription> GetLineViewDescriptionFromPoints(double minValue, double maxValue,
        IVisualisationSettings visualisationSettings, bool useLogScale)
    {
        foreach (double dpercent in visualisationSettings.EquipotentialLinesPoints)
        {
            // Any mode other than Absolute falls to the else branch and is labelled Percent.
            if (visualisationSettings.VoltageHeatmapDisplayMode == VoltageHeatmapDisplayMode.Absolute)
            {
                var res = new EquipotentialLineViewDescription
                {
                    PercentValue = dpercent,
                    DisplayMode = VoltageHeatmapDisplayMode.Absolute,
                    AbsoluteValue = (useLogScale ? MathHelper.LogDenormalize(dpercent * 0.01, minValue, maxValue)
                        : MathHelper.LinearDenormalize(dpercent * 0.01, minValue, maxValue))
                };
                yield return res;
            }
            else
            {
                var res = new EquipotentialLineViewDescription
                {
                    PercentValue = Math.Round(MathHelper.LinearNormalize(dpercent, minValue, maxValue) * 100, 0),
                    DisplayMode = VoltageHeatmapDisplayMode.Percent,
                    AbsoluteValue = dpercent
                };
                yield return res;
            }
        }
    }

    /// <summary>
    /// Returns segments and label anchors per level. Levels that cross no triangle never get a key,
    /// so callers must not expect every requested level in the result. Line values always come from
    /// the Voltage list, whatever MeshKind the settings hold.
    /// </summary>
    private Dictionary<IEquipotentialLineViewDescription, KeyValuePair<List<Line3D>, List<EquilineInfoItem>>> CreateEquipotentialLines(IMeshItemResultDataModel child,
        List<IEquipotentialLineViewDescription> potentialGroups)
    {
        IList<double> values = ExtractUsingValues(child, MeshKind.VoltageDrop);
        Dictionary<IEquipotentialLineViewDescription, List<Line3D>> output = new Dictionary<IEquipotentialLineViewDescription, List<Line3D>>();
        foreach (IList<int> patch in child.Patches)
        {
            // Patch entries are one-based vertex numbers, hence the subtraction. A zero entry
            // would become -1 and throw. Only the first three entries are read, so each patch is
            // treated as a triangle.
            int index1 = patch[0] - 1;
            int index2 = patch[1] - 1;
            int index3 = patch[2] - 1;
            Vector3D pointA = Vector3D.Vec3Create(child.Vertices[index1]);
            Vector3D pointB = Vector3D.Vec3Create(child.Vertices[index2]);
            Vector3D pointC = Vector3D.Vec3Create(child.Vertices[index3]);
            // Segments from all triangles accumulate in the shared output dictionary, keyed by
            // level description.
            AddEquipotentialLinesFromTriangle(output, pointA, values[index1], pointB, values[index2], pointC, values[index3], potentialGroups);
        }

        Dictionary<IEquipotentialLineViewDescription, KeyValuePair<List<Line3D>, List<EquilineInfoItem>>> outputSegments
            = new Dictionary<IEquipotentialLineViewDescription, KeyValuePair<List<Line3D>, List<EquilineInfoItem>>>();

        foreach (IEquipotentialLineViewDescription dValue in output.Keys)
        {
            List<List<Line3D>> res;
            // Non-2D meshes keep all of a level's segments as one group and never get label
            // anchors. 2D layers have their segments split into separate groups by
            // Line3D.Interpolate.
            if (!child.IsLayer2D)
            {
                res = new List<List<Line3D>>();
                res.Add(output[dValue]);
            }
            else
            {
                res = Line3D.Interpolate(output[dValue]);
            }

            // A level whose interpolation yields no groups is left out of the result entirely.
            if (res.Count == 0)
            {
                continue;
            }
            List<Line3D> interpolated = new List<Line3D>();
            List<EquilineInfoItem> eqInfoItems = new List<EquilineInfoItem>();
            foreach (List<Line3D> line3Ds in res)
            {
                // Empty or null groups are skipped, so they add neither segments nor a label.
                if (line3Ds == null || line3Ds.Count == 0)
                {
                    continue;
                }
                EquilineInfoItem valueInfoItem = null;
                if (child.IsLayer2D)
                {
                    // The label anchor is found in two steps: the group's centre point first, then
                    // the nearest point on the group's lines to that centre. The out vector from
                    // that second step is passed on as the item's last argument. If either step
                    // yields null, the group still contributes its segments but gets no label.
                    Vector3D? center = Line3D.GetCenterPoint(line3Ds);
                    if (center != null)
                    {
                        Vector3D? vec = default;
                        center = Line3D.GetNearestPoint(line3Ds, center, out vec);
                        if (center != null && vec != null)
                        {
                            valueInfoItem = new EquilineInfoItem(child, dValue, center.Value, Vector3D.One, vec.Value);
                        }
                    }
                }

                interpolated.AddRange(line3Ds);
                if (valueInfoItem != null)
                {
                    eqInfoItems.Add(valueInfoItem);
                }
            }
            // Add cannot hit a duplicate here because the keys come from the keys of another
            // dictionary.
            outputSegments.Add(dValue, new KeyValuePair<List<Line3D>, List<EquilineInfoItem>>(interpolated, eqInfoItems));
        }

        return outputSegments;
    }

    /// <summary>
    /// The three connectors are paired cyclically (AB-BC, BC-CA, CA-AB). A level crossing the
    /// triangle interior meets two of its sides, so exactly one pair links those two crossings into
    /// a segment.
    /// </summary>
    private void AddEquipotentialLinesFromTriangle(IDictionary<IEquipotentialLineViewDescription, List<Line3D>> eqlines,
        Vector3D pointA, double valueA, Vector3D pointB, double valueB, Vector3D pointC, double valueC, List<IEquipotentialLineViewDescription> potentialGroups)
    {
        TriangleSidesConnector connectorAB = new TriangleSidesConnector(pointA, valueA, pointB, valueB, potentialGroups);
        TriangleSidesConnector connectorBC = new TriangleSidesConnector(pointB, valueB, pointC, valueC, potentialGroups);
        TriangleSidesConnector connectorCA = new TriangleSidesConnector(pointC, valueC, pointA, valueA, potentialGroups);
        AddLinesForTriangleSidesConnectors(eqlines, connectorAB, connectorBC);
        AddLinesForTriangleSidesConnectors(eqlines, connectorBC, connectorCA);
        AddLinesForTriangleSidesConnectors(eqlines, connectorCA, connectorAB);
    }

    /// <summary>
    /// Walks the levels found on the "from" side in their stored order. For each level also found
    /// on the "to" side, it adds a segment between the two sides' interpolated crossing points.
    /// After at least one match, the first level that does not match ends the method. Only the
    /// first contiguous run of shared levels is drawn, which relies on FoundedGroups being ordered
    /// so that shared levels are adjacent.
    /// </summary>
    private void AddLinesForTriangleSidesConnectors(IDictionary<IEquipotentialLineViewDescription, List<Line3D>> eqlines,
        TriangleSidesConnector connectorSideFrom, TriangleSidesConnector connectorSideTo)
    {
        bool addedPreviousIteration = false;
        foreach (IEquipotentialLineViewDescription dpercent in connectorSideFrom.FoundedGroups)
        {
            // FoundedGroupsSet is used for the membership test, while FoundedGroups supplies the
            // iteration order.
            if (connectorSideTo.FoundedGroupsSet.Contains(dpercent))
            {
                double value = dpercent.AbsoluteValue;
                Vector3D pointFrom = connectorSideFrom.GetInterpolatedPoint(value);
                Vector3D pointTo = connectorSideTo.GetInterpolatedPoint(value);
                Line3D notch = new Line3D(pointFrom, pointTo);
                // The list for a level is created on first use, so the dictionary gains keys only
                // for levels that actually produce a segment.
                if (!eqlines.ContainsKey(dpercent))
                {
                    eqlines.Add(dpercent, new List<Line3D>());
                }
                eqlines[dpercent].Add(notch);
                addedPreviousIteration = true;
            }
            else if (addedPreviousIteration)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Selects the per-vertex value list for a mesh kind. Any kind other than VoltageDrop or
    /// CurrentDensity throws, rather than returning an empty list.
    /// </summary>
    private IList<double> ExtractUsingValues(IMeshItemResultDataModel meshDescription, MeshKind meshKind)
    {
        switch (meshKind)
        {
            case MeshKind.VoltageDrop:
                return meshDescription.Voltage;
            case MeshKind.CurrentDensity:
                return meshDescription.CurrentDensity;

            default:
                throw new ArgumentOutOfRangeException(nameof(meshKind), meshKind, null);
        }
    }

    /// <summary>
    /// Maps layer GUIDs to a layer type and its display name. Isolation, Core and Prepreg each
    /// appear under two different GUIDs, so a reverse lookup by type is not unique. The names are
    /// read from Resources once, when the static field is initialised.
    /// </summary>
    private static readonly Dictionary<Guid, Tuple<LayerType, string>> LayerTypeToNameMap = new Dictionary<Guid, Tuple<LayerType, string>>
    {
        { new Guid("{5EE2359D-AD77-4DAD-BD77-5A2334695235}"), Tuple.Create(LayerType.Abstract, Resources.LayerName_Abstract) },
        { new Guid("{4AF561F4-6919-43D8-942A-D3579B371C26}"), Tuple.Create(LayerType.Unknown, Resources.LayerName_Unknown) },
        { new Guid("{DAA9ECCC-0064-462D-854E-0B9E829EF563}"), Tuple.Create(LayerType.Physical, Resources.LayerName_Physical) },
        { new Guid("{56EB1CA5-014A-4387-A43E-1485F44F081E}"), Tuple.Create(LayerType.Dielectric, Resources.LayerName_Dielectric) },
        { new Guid("{C7EF040E-8D00-490B-B00C-A7E7823FF174}"), Tuple.Create(LayerType.Overlay, Resources.LayerName_Overlay) },
        { new Guid("{7B384237-13D8-4318-8BCB-ACCD8D9A51E7}"), Tuple.Create(LayerType.SolderMask, Resources.LayerName_SolderMask) },
        { new Guid("{8DE65238-89ED-47C5-BBF8-0F6F02D1899C}"), Tuple.Create(LayerType.Coverlay, Resources.LayerName_Coverlay) },
        { new Guid("{E6A36257-B90F-45E5-9F8D-A213ECDB687C}"), Tuple.Create(LayerType.PasteMask, Resources.LayerName_PasteMask) },
        { new Guid("{7A47E6B3-B591-41F7-A27B-8C6B0477E458}"), Tuple.Create(LayerType.Mechanical, Resources.LayerName_Mechanical) },
        { new Guid("{31E48829-E750-4C28-95E0-1A8313F0158E}"), Tuple.Create(LayerType.Foil, Resources.LayerName_Foil) },
        { new Guid("{F59FAB94-C5ED-467D-94CD-F60A323C5D5B}"), Tuple.Create(LayerType.Plane, Resources.LayerName_Plane) },
        { new Guid("{F4ECCD87-2CFB-4F37-BE50-4F3A272B4D01}"), Tuple.Create(LayerType.Signal, Resources.LayerName_Signal) },
        { new Guid("{B0827674-798C-4CF8-807C-8E6C2A11C145}"), Tuple.Create(LayerType.SurfaceFinish, Resources.LayerName_SurfaceFinish) },
        { new Guid("{92B02D5E-8D69-48A8-880E-AC4B77DB099D}"), Tuple.Create(LayerType.Isolation, Resources.LayerName_Isolation) },
        { new Guid("{136C62EF-1FA6-4897-AE71-7E797B632B92}"), Tuple.Create(LayerType.Core, Resources.LayerName_Core) },
        { new Guid("{1A79611A-039D-4D40-A204-53C26C50F8B5}"), Tuple.Create(LayerType.Prepreg, Resources.LayerName_Prepreg) },
        { new Guid("{90B89AA0-A48A-45F4-82F5-B3ECA4EC8CCE}"), Tuple.Create(LayerType.Plating, Resources.LayerName_Plating) },
        { new Guid("{448F9952-79BA-41D8-A8F4-4713EE7A3828}"), Tuple.Create(LayerType.Adhesive, Resources.LayerName_Adhesive) },
        { new Guid("{9FD889FA-C97A-401C-A066-E5F746678381}"), Tuple.Create(LayerType.Stiffener, Resources.LayerName_Stiffener) },
        { new Guid("{786B5F28-F093-4084-BBA7-46E8F4F24F55}"), Tuple.Create(LayerType.Misc, Resources.LayerName_Misc) },
        { new Guid("{886956F5-B2E9-4114-93F3-F69AF872BFFB}"), Tuple.Create(LayerType.Marking, Resources.LayerName_Marking) },
        { new Guid("{8053A284-8886-43E8-BAA0-5AA1D8DE97D1}"), Tuple.Create(LayerType.PELayer, Resources.LayerName_PELayer) },
        { new Guid("{C558FE3F-D914-4761-9D82-A12591CEB133}"), Tuple.Create(LayerType.Conductive, Resources.LayerName_Conductive) },
        { new Guid("{18BE3C27-BFEB-4BBA-8E9A-DF4CAEEE1731}"), Tuple.Create(LayerType.NonConductive, Resources.LayerName_NonConductive) },

        { new Guid("{8590CC63-42D8-48CB-8307-72991910BCC9}"), Tuple.Create(LayerType.Isolation, Resources.LayerName_Isolation) },
        { new Guid("{E9A93AD8-17EE-438C-A1B6-92A3995DFDA8}"), Tuple.Create(LayerType.Core, Resources.LayerName_Core) },
        { new Guid("{743DE2F9-2902-4E35-B39C-BACD385F87DD}"), Tuple.Create(LayerType.Prepreg, Resources.LayerName_Prepreg) },
    };


    /// <summary>
    /// These setters, like the others below, cast to the concrete VisualisationSettings. Passing
    /// any other IVisualisationSettings implementation throws InvalidCastException, and passing
    /// null throws NullReferenceException.
    /// </summary>
    public void SetCurrentDensityUnit(IVisualisationSettings settings, CurrentDensityUnit value)
    {
        ((VisualisationSettings)settings).CurrentDensityUnit = value;
    }
    public void SetVisualDisplayMode(IVisualisationSettings settings, VisualDisplayMode value)
    {
        ((VisualisationSettings)settings).VisualDisplayMode = value;
    }
    public void SetVisualOverlayMode(IVisualisationSettings settings, VisualOverlayMode value)
    {
        ((VisualisationSettings)settings).VisualOverlayMode = value;
    }
    public void SetDensityVisualScaleType(IVisualisationSettings settings, VisualScaleType value)
    {
        ((VisualisationSettings)settings).DensityVisualScaleType = value;
    }

    public void SetVoltageVisualScaleType(IVisualisationSettings settings, VisualScaleType value)
    {
        ((VisualisationSettings)settings).VoltageVisualScaleType = value;
    }

    public void SetDensityManualScaleMinValue(IVisualisationSettings settings, double value)
    {
        ((VisualisationSettings)settings).DensityManualScaleMinValue = value;
    }

    public void SetDensityManualScaleMaxValue(IVisualisationSettings settings, double value)
    {
        ((VisualisationSettings)settings).DensityManualScaleMaxValue = value;
    }

    public void SetVoltageManualScaleMinValue(IVisualisationSettings settings, double value)
    {
        ((VisualisationSettings)settings).VoltageManualScaleMinValue = value;
    }

    public void SetVoltageManualScaleMaxValue(IVisualisationSettings settings, double value)
    {
        ((VisualisationSettings)settings).VoltageManualScaleMaxValue = value;
    }

    public void SetMeshKind(IVisualisationSettings settings, MeshKind value)
    {
        ((VisualisationSettings)settings).MeshKind = value;
    }

    public void SetXOffsetMils(IVisualisationSettings settings, double value)
    {
        ((VisualisationSettings)settings).XOffsetMils = value;
    }

    public void SetYOffsetMils(IVisualisationSettings settings, double value)
    {
        ((VisualisationSettings)settings).YOffsetMils = value;
    }
    /// <summary>
    /// The enumerable is stored as given, without being materialised. A deferred query will be
    /// re-evaluated each time a reader enumerates it.
    /// </summary>
    public void SetCurrentNetsDataModel(IVisualisationSettings settings, IEnumerable<INetDataModel> value)
    {
        ((VisualisationSettings)settings).CurrentNets = value;
    }

    public void SetCurrentDensityArrowsType(IVisualisationSettings settings, CurrentDirectionArrowsType value)
    {
        ((VisualisationSettings)settings).CurrentDirectionArrowsType = value;
    }

    public void SetColorFocusPdnResult(IVisualisationSettings settings, bool value)
    {
        ((VisualisationSettings)settings).ColorFocusPdnResult = value;
    }

    public void SetDrawEquipotentialLines(IVisualisationSettings settings, bool value)
    {
        ((VisualisationSettings)settings).DrawEquipotentialLines = value;
    }

    public void SetVoltageHeatmapDisplayMode(IVisualisationSettings settings, VoltageHeatmapDisplayMode value)
    {
        ((VisualisationSettings)settings).VoltageHeatmapDisplayMode = value;
    }

    /// <summary>
    /// The array reference itself is stored. Later changes to its elements by the caller alter the
    /// levels that GetLineViewDescriptionFromPoints yields.
    /// </summary>
    public void SetEquipotentialLinesPoints(IVisualisationSettings settings, double[] value)
    {
        ((VisualisationSettings)settings).EquipotentialLinesPoints = value;
    }

    /// <summary>
    /// Zeroes all four manual bounds and returns both scale types to Auto. The log-scale flag and
    /// every other setting are left unchanged.
    /// </summary>
    public void ResetScaleValues(IVisualisationSettings settings)
    {
        ((VisualisationSettings)settings).DensityManualScaleMinValue = 0;
        ((VisualisationSettings)settings).DensityManualScaleMaxValue = 0;
        ((VisualisationSettings)settings).VoltageManualScaleMinValue = 0;
        ((VisualisationSettings)settings).VoltageManualScaleMaxValue = 0;
        ((VisualisationSettings)settings).VoltageVisualScaleType = VisualScaleType.Auto;
        ((VisualisationSettings)settings).DensityVisualScaleType = VisualScaleType.Auto;
    }

    public void SetUseLogarithmicScale(IVisualisationSettings settings, bool value)
    {
        ((VisualisationSettings)settings).UseLogScale = value;
    }

    /// <summary>
    /// The same array instance is returned on every access, so a caller that writes to its elements
    /// changes it for all users.
    /// </summary>
    public static string[] FeedbackPinNames { get; } = new[] { "FB", "Feedback" };

    /// <summary>
    /// Does nothing unless cancellation has been requested. When it has, unused cached report
    /// images are cleared first, and then OperationCanceledException is thrown, so the cleanup runs
    /// before the stack unwinds.
    /// </summary>
    private void ThrowIfCancelled(ref CancellationContext context)
    {
        if (context.cancelToken.IsCancellationRequested)
        {
            AnalyzeFullReport.ClearUnusedCacheImages();
            context.cancelToken.ThrowIfCancellationRequested();
        }
    }
}
