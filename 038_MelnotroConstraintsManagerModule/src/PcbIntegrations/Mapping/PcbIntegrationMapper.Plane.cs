/*
 * Registers two-way mappings between constraint data objects and PCB rule objects for plane
 * clearance, power plane connect style and polygon connect style, plus the enum conversions those
 * mappings need. Each data-to-PCB lambda casts the constraint to its rule interface and pushes the
 * data values into it. Each PCB-to-data lambda reads the rule back into a data object. Lengths go
 * out through PcbHelper.ToPCBCoords and come back as CoordToMils times Length.Mil. Connect-style
 * rules are written either per primitive type or with one shared set of values, chosen by Advanced
 * on the way out and by GetState_SamePadAndViaParams on the way back.
 */
using System;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.Data.Dimensional;
using RT_PCB;


namespace Melnotro.ConstraintsManager.Module.PcbIntegrations.Mapping
{
    public partial class PcbIntegrationMapper
    {
        /// <summary>
        /// Adds three pairs of mappings, one pair per data type, through RegisterDataToPcbMapping
        /// and RegisterPcbToDataMapping. The mappings exist only after this method has run.
        /// </summary>
        private static void CreatePlaneRuleTypeMapping()
        {
            RegisterDataToPcbMapping<PlaneClearanceData>((data, constraint, provider) =>
            {
                // A direct cast, so a constraint of any other rule type throws
                // InvalidCastException instead of being skipped. Only the clearance is written;
                // priority is read back but never pushed.
                IPCB_PowerPlaneClearanceRule rule = (IPCB_PowerPlaneClearanceRule)constraint;
                rule.SetState_Clearance(PcbHelper.ToPCBCoords(data.Clearance));
            });

            RegisterPcbToDataMapping<PlaneClearanceData>((constraint, data, provider) =>
            {
                var rule = (IPCB_PowerPlaneClearanceRule)constraint;
                data.InternalPriority = (uint)rule.Priority();
                // Round trip of a length: for example, if CoordToMils returns 10 for the stored
                // coordinate, Clearance becomes 10 × Length.Mil, a dimensioned 10 mil value.
                data.Clearance = CoordToMils(rule.GetState_Clearance()) * Length.Mil;
            });

            RegisterDataToPcbMapping<PowerPlaneConnectStyleData>((data, constraint, provider) =>
            {
                IPCB_PowerPlaneConnectStyleRule rule = (IPCB_PowerPlaneConnectStyleRule)constraint;
                // Advanced chooses which setters run: per-type setters for each listed primitive,
                // or the single shared setters. The setters of the other mode are not touched.
                if (data.Advanced)
                {
                    foreach (PowerPlaneConnectStyleByTypeData planeStyle in data.PlaneConnectTypes)
                    {
                        // Only Track maps to the track primitive; every other Type value, Arc
                        // included, is written as PlaneConnectArc.
                        TPlaneConnectPrimitiveType connectType = planeStyle.Type == PlaneConnectPrimitiveType.Track ? TPlaneConnectPrimitiveType.PlaneConnectTrack : TPlaneConnectPrimitiveType.PlaneConnectArc;

                        rule.SetState_ReliefExpansionByType(connectType, PcbHelper.ToPCBCoords(planeStyle.Expansion));
                        rule.SetState_ReliefAirGapByType(connectType, PcbHelper.ToPCBCoords(planeStyle.AirGap));
                        rule.SetState_ReliefConductorWidthByType(connectType, PcbHelper.ToPCBCoords(planeStyle.ConductorWidth));
                        rule.SetState_PlaneConnectStyleByType(connectType, GetPlaneConnectStyle(planeStyle.ConnectStyle));
                        // The count enum becomes a relief entry number: TwoConductors gives 2, and
                        // any other value gives 4.
                        rule.SetState_ReliefEntriesByType(connectType, planeStyle.ConductorsCount == ConductorsCountType.TwoConductors ? 2 : 4);
                    }
                }
                else
                {
                    rule.SetState_ReliefExpansion(PcbHelper.ToPCBCoords(data.Expansion));
                    rule.SetState_ReliefAirGap(PcbHelper.ToPCBCoords(data.AirGap));
                    rule.SetState_ReliefConductorWidth(PcbHelper.ToPCBCoords(data.ConductorWidth));
                    rule.SetState_PlaneConnectStyle(GetPlaneConnectStyle(data.ConnectStyle));
                    rule.SetState_ReliefEntries(data.ConductorsCount == ConductorsCountType.TwoConductors ? 2 : 4);
                }
            });

            RegisterPcbToDataMapping<PowerPlaneConnectStyleData>((constraint, data, provider) =>
            {
                IPCB_PowerPlaneConnectStyleRule rule = (IPCB_PowerPlaneConnectStyleRule)constraint;
                // Priority is copied so the data side keeps the rule's ordering.
                data.InternalPriority = (uint)rule.Priority();

                // The rule's shared-parameter flag, not the incoming data, decides which mode is
                // read, so Advanced on the data object is overwritten to match the rule.
                bool sameParams = rule.GetState_SamePadAndViaParams();
                if (sameParams)
                {
                    data.Advanced = false;
                    data.Expansion = CoordToMils(rule.GetState_ReliefExpansion()) * Length.Mil;
                    data.AirGap = CoordToMils(rule.GetState_ReliefAirGap()) * Length.Mil;
                    data.ConductorWidth = CoordToMils(rule.GetState_ReliefConductorWidth()) * Length.Mil;
                    data.ConnectStyle = GetConnectStyle(rule.GetState_PlaneConnectStyle());
                    // Entries are collapsed to two cases by threshold: 0 to 3 read as
                    // TwoConductors, 4 or more read as FourConductors, so a value of 3 comes back
                    // as two conductors.
                    data.ConductorsCount = rule.GetState_ReliefEntries() < 4 ? ConductorsCountType.TwoConductors : ConductorsCountType.FourConductors;
                }
                else
                {
                    data.Advanced = true;

                    // PlaneConnectTypes must already hold an entry of type Track, because First
                    // throws InvalidOperationException when none matches. The found object is
                    // filled in place instead of being replaced.
                    PowerPlaneConnectStyleByTypeData planeTrackStyle = data.PlaneConnectTypes.First(x => x.Type == PlaneConnectPrimitiveType.Track);
                    planeTrackStyle.Expansion = CoordToMils(rule.GetState_ReliefExpansionByType(TPlaneConnectPrimitiveType.PlaneConnectTrack)) * Length.Mil;
                    planeTrackStyle.AirGap = CoordToMils(rule.GetState_ReliefAirGapByType(TPlaneConnectPrimitiveType.PlaneConnectTrack)) * Length.Mil;
                    planeTrackStyle.ConductorWidth = CoordToMils(rule.GetState_ReliefConductorWidthByType(TPlaneConnectPrimitiveType.PlaneConnectTrack)) * Length.Mil;
                    planeTrackStyle.ConnectStyle = GetConnectStyle(rule.GetState_PlaneConnectStyleByType(TPlaneConnectPrimitiveType.PlaneConnectTrack));
                    planeTrackStyle.ConductorsCount = rule.GetState_ReliefEntriesByType(TPlaneConnectPrimitiveType.PlaneConnectTrack) < 4 ? ConductorsCountType.TwoConductors : ConductorsCountType.FourConductors;

                    // The Arc entry is handled the same way and must also exist. In this branch
                    // the shared Expansion, AirGap and other top-level fields keep whatever values
                    // they had before.
                    PowerPlaneConnectStyleByTypeData planeArcStyle = data.PlaneConnectTypes.First(x => x.Type == PlaneConnectPrimitiveType.Arc);
                    planeArcStyle.Expansion = CoordToMils(rule.GetState_ReliefExpansionByType(TPlaneConnectPrimitiveType.PlaneConnectArc)) * Length.Mil;
                    planeArcStyle.AirGap = CoordToMils(rule.GetState_ReliefAirGapByType(TPlaneConnectPrimitiveType.PlaneConnectArc)) * Length.Mil;
                    planeArcStyle.ConductorWidth = CoordToMils(rule.GetState_ReliefConductorWidthByType(TPlaneConnectPrimitiveType.PlaneConnectArc)) * Length.Mil;
                    planeArcStyle.ConnectStyle = GetConnectStyle(rule.GetState_PlaneConnectStyleByType(TPlaneConnectPrimitiveType.PlaneConnectArc));
                    planeArcStyle.ConductorsCount = rule.GetState_ReliefEntriesByType(TPlaneConnectPrimitiveType.PlaneConnectArc) < 4 ? ConductorsCountType.TwoConductors : ConductorsCountType.FourConductors;
                }
            });

            RegisterDataToPcbMapping<PolygonConnectStyleData>((data, constraint, provider) =>
            {
                // Unlike the plane rule, the polygon rule has no expansion setting, so only air
                // gap, conductor width, style, relief angle and entries are mapped.
                IPCB_PolygonConnectStyleRule rule = (IPCB_PolygonConnectStyleRule)constraint;
                if (data.Advanced)
                {
                    // Entries are written in collection order; if two entries share a type, the
                    // later one's values are set last for that primitive.
                    foreach (PolygonConnectStyleByTypeData polygonStyle in data.PolygonConnectStyle)
                    {
                        // Track and Via map to their own primitives; any other type is written as
                        // the pad primitive.
                        TPolygonConnectPrimitiveType connectType = GetConnectType(polygonStyle);

                        rule.SetState_ReliefAirGapByType(connectType, PcbHelper.ToPCBCoords(polygonStyle.AirGap));
                        rule.SetState_ReliefConductorWidthByType(connectType, PcbHelper.ToPCBCoords(polygonStyle.ConductorWidth));
                        rule.SetState_ConnectStyleByType(connectType, GetPlaneConnectStyle(polygonStyle.ConnectStyle));
                        // Rotation goes through GetRotation, so any rotation other than 90, 45 or
                        // 5 degrees is written as 0 degrees.
                        rule.SetState_PolygonReliefAngleByType(connectType, GetRotation(polygonStyle.Rotation));
                        rule.SetState_ReliefEntriesByType(connectType, polygonStyle.ConductorsCount == ConductorsCountType.TwoConductors ? 2 : 4);
                    }
                }
                else
                {
                    rule.SetState_ReliefAirGap(PcbHelper.ToPCBCoords(data.AirGap));
                    rule.SetState_ReliefConductorWidth(PcbHelper.ToPCBCoords(data.ConductorWidth));
                    rule.SetState_ConnectStyle(GetPlaneConnectStyle(data.ConnectStyle));
                    rule.SetState_PolygonReliefAngle(GetRotation(data.Rotation));
                    rule.SetState_ReliefEntries(data.ConductorsCount == ConductorsCountType.TwoConductors ? 2 : 4);
                }
            });

            RegisterPcbToDataMapping<PolygonConnectStyleData>((constraint, data, provider) =>
            {
                IPCB_PolygonConnectStyleRule rule = (IPCB_PolygonConnectStyleRule)constraint;
                data.InternalPriority = (uint)rule.Priority();

                // As with plane connect style, the rule's flag decides between reading shared
                // values and reading the per-type values.
                bool sameParams = rule.GetState_SamePadAndViaParams();
                if (sameParams)
                {
                    data.Advanced = false;
                    data.AirGap = CoordToMils(rule.GetState_ReliefAirGap()) * Length.Mil;
                    data.ConductorWidth = CoordToMils(rule.GetState_ReliefConductorWidth()) * Length.Mil;
                    data.ConnectStyle = GetConnectStyle(rule.GetState_ConnectStyle());
                    data.Rotation = GetPlaneRotation(rule.GetState_PolygonReliefAngle());
                    // Same threshold as the plane mapping: fewer than 4 entries read as two
                    // conductors.
                    data.ConductorsCount = rule.GetState_ReliefEntries() < 4 ? ConductorsCountType.TwoConductors : ConductorsCountType.FourConductors;
                }
                else
                {
                    data.Advanced = true;

                    // Pad, Via and Track entries must all be present in PolygonConnectStyle; a
                    // missing one makes First throw before the remaining types are read.
                    PolygonConnectStyleByTypeData pad = data.PolygonConnectStyle.First(x => x.Type == PolygonConnectPrimitiveType.Pad);
                    pad.AirGap = CoordToMils(rule.GetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.PolygonConnectPAD)) * Length.Mil;
                    pad.ConductorWidth = CoordToMils(rule.GetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.PolygonConnectPAD)) * Length.Mil;
                    pad.ConnectStyle = GetConnectStyle(rule.GetState_ConnectStyleByType(TPolygonConnectPrimitiveType.PolygonConnectPAD));
                    pad.Rotation = GetPlaneRotation(rule.GetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.PolygonConnectPAD));
                    pad.ConductorsCount = rule.GetState_ReliefEntriesByType(TPolygonConnectPrimitiveType.PolygonConnectPAD) < 4 ? ConductorsCountType.TwoConductors : ConductorsCountType.FourConductors;

                    // The via entry receives the values stored for the via primitive, independent
                    // of the pad values read just above.
                    PolygonConnectStyleByTypeData via = data.PolygonConnectStyle.First(x => x.Type == PolygonConnectPrimitiveType.Via);
                    via.AirGap = CoordToMils(rule.GetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.PolygonConnectVia)) * Length.Mil;
                    via.ConductorWidth = CoordToMils(rule.GetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.PolygonConnectVia)) * Length.Mil;
                    via.ConnectStyle = GetConnectStyle(rule.GetState_ConnectStyleByType(TPolygonConnectPrimitiveType.PolygonConnectVia));
                    via.Rotation = GetPlaneRotation(rule.GetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.PolygonConnectVia));
                    via.ConductorsCount = rule.GetState_ReliefEntriesByType(TPolygonConnectPrimitiveType.PolygonConnectVia) < 4 ? ConductorsCountType.TwoConductors : ConductorsCountType.FourConductors;

                    // Track is the last of the three primitive types read in advanced mode; other
                    // entries in the collection are left unchanged.
                    PolygonConnectStyleByTypeData track = data.PolygonConnectStyle.First(x => x.Type == PolygonConnectPrimitiveType.Track);
                    track.AirGap = CoordToMils(rule.GetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.PolygonConnectTrack)) * Length.Mil;
                    track.ConductorWidth = CoordToMils(rule.GetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.PolygonConnectTrack)) * Length.Mil;
                    track.ConnectStyle = GetConnectStyle(rule.GetState_ConnectStyleByType(TPolygonConnectPrimitiveType.PolygonConnectTrack));
                    track.Rotation = GetPlaneRotation(rule.GetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.PolygonConnectTrack));
                    track.ConductorsCount = rule.GetState_ReliefEntriesByType(TPolygonConnectPrimitiveType.PolygonConnectTrack) < 4 ? ConductorsCountType.TwoConductors : ConductorsCountType.FourConductors;
                }
            });
        }

        /// <summary>
        /// Converts the PCB relief angle to the data enum. 90, 45 and 5 degrees map directly; every
        /// other angle, including 0, becomes _0Degrees.
        /// </summary>
        private static PlaneRotation GetPlaneRotation(TPolygonReliefAngle angle)
        {
            switch (angle)
            {
                case TPolygonReliefAngle.PolygonRelief90Degrees:
                    return PlaneRotation._90Degrees;
                case TPolygonReliefAngle.PolygonRelief45Degrees:
                    return PlaneRotation._45Degrees;
                case TPolygonReliefAngle.PolygonRelief5Degrees:
                    return PlaneRotation._5Degrees;
                default:
                    return PlaneRotation._0Degrees;
            }
        }

        /// <summary>
        /// Inverse of GetPlaneRotation: the three named rotations map directly and anything else
        /// becomes 0 degrees, so those four values survive a round trip unchanged.
        /// </summary>
        private static TPolygonReliefAngle GetRotation(PlaneRotation rotation)
        {
            switch (rotation)
            {
                case PlaneRotation._90Degrees:
                    return TPolygonReliefAngle.PolygonRelief90Degrees;
                case PlaneRotation._45Degrees:
                    return TPolygonReliefAngle.PolygonRelief45Degrees;
                case PlaneRotation._5Degrees:
                    return TPolygonReliefAngle.PolygonRelief5Degrees;
                default:
                    return TPolygonReliefAngle.PolygonRelief0Degrees;

            }
        }

        /// <summary>
        /// Tests Track first, then treats anything that is not Via as a pad. For example, Type
        /// Track gives PolygonConnectTrack, Via gives PolygonConnectVia, and Pad or any other value
        /// gives PolygonConnectPAD.
        /// </summary>
        private static TPolygonConnectPrimitiveType GetConnectType(PolygonConnectStyleByTypeData connectStyle)
        {
            if (connectStyle.Type == PolygonConnectPrimitiveType.Track)
            {
                return TPolygonConnectPrimitiveType.PolygonConnectTrack;
            }

            if (connectStyle.Type != PolygonConnectPrimitiveType.Via)
            {
                return TPolygonConnectPrimitiveType.PolygonConnectPAD;
            }

            return TPolygonConnectPrimitiveType.PolygonConnectVia;
        }

        /// <summary>
        /// ReliefConnected and Direct map to their PCB styles; any other style value is sent as
        /// PlaneNoConnect.
        /// </summary>
        private static TPlaneConnectStyle GetPlaneConnectStyle(PlaneConnectStyle style)
        {
            switch (style)
            {
                case PlaneConnectStyle.ReliefConnected:
                    return TPlaneConnectStyle.PlaneRelief;
                case PlaneConnectStyle.Direct:
                    return TPlaneConnectStyle.PlaneDirect;
                default:
                    return TPlaneConnectStyle.PlaneNoConnect;
            }
        }

        /// <summary>
        /// Inverse of GetPlaneConnectStyle: relief and direct map back, and every other PCB style
        /// reads as NoConnect.
        /// </summary>
        private static PlaneConnectStyle GetConnectStyle(TPlaneConnectStyle style)
        {
            switch (style)
            {
                case TPlaneConnectStyle.PlaneRelief:
                    return PlaneConnectStyle.ReliefConnected;

                case TPlaneConnectStyle.PlaneDirect:
                    return PlaneConnectStyle.Direct;

                default:
                    return PlaneConnectStyle.NoConnect;
            }
        }

        /// <summary>
        /// Returns true only when the layer supports IPCB_PhysicalLayer2, is marked additive and
        /// has a resistivity greater than zero. A null layer or a layer of another type gives null
        /// from the as cast and so returns false.
        /// </summary>
        private static bool IsDielectricForPrintedElectronics(IPCB_LayerObject layer)
        {
            var layerAdditive = layer as IPCB_PhysicalLayer2;
            return layerAdditive != null && layerAdditive.GetIsAdditiveLayer() && layerAdditive.GetElectricalResistivity() > 0;
        }
    }
}
