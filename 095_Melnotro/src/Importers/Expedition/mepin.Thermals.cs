/*
 * Writes this pad's or via's thermal-relief settings onto a board primitive, one layer at a time,
 * from its thermal list. Each entry's layer is mapped to a board layer and its values are
 * converted to board units. Entries whose tie legs aren't a number can become custom reliefs on
 * primitives that support them, drawn from tie-leg graphics or else from a fallback spoke pattern.
 */
using System;
using Melnotro.Importers.Common.Utils;
using Melnotro.Importers.Common.Utils.Geometry;

namespace Melnotro.Importers.Expedition {
    public static partial class MEPin {
        public partial class TMEPinVia {
            /// <summary>
            /// Sets the pad's (or via's) thermal relief on each layer its thermal properties name:
            /// air gap, spoke width, spoke count and angle ("45" or orthogonal). Tie legs that are no
            /// count are drawn as custom reliefs where the primitive takes them: at the tie-leg
            /// graphics that cross its relief shape, else eight spokes around it.
            /// </summary>
            public void TranslateThermals(MELayerDefs.TMELayerDefs layerDefs, MEGraphicDefs.TMEGraphicDefs graphicDefs, RT_PCB.IPCB_PolygonThermalRelief aTR) {
                foreach (MEPin.PCustomThermal thermal in fThermals) {
                    PCB.V7_Layer layer = layerDefs.GetADLayerFromConductiveLayer(thermal.Value.LayerNumber);
                    // Skips layers that can't be mapped to a board layer.
                    if (layer.LayerPartition() == RT_PCB.TLayerPartition.eNoLayer) {
                        continue;
                    }
                    // TieLegs "4" gives legs 4 and a manual relief. Text that isn't an unsigned
                    // number leaves legs at 0 and makes the relief custom only when the primitive
                    // takes custom reliefs.
                    bool custom = !uint.TryParse(thermal.Value.TieLegs, out uint legs) && aTR is RT_PCB.IPCB_CustomThermalRelief;
                    aTR.SetProperty_ThermalReliefDataType(layer.ToTV7(), custom ? RT_PCB.TPadViaThermalReliefDataType.eCustom : RT_PCB.TPadViaThermalReliefDataType.trtManual);
                    // The data type is set first, then the layer's data is read, changed and
                    // written back whole, so fields not touched here keep the primitive's values.
                    RT_PCB.TPadViaThermalReliefData data = aTR.GetProperty_ThermalReliefData(layer.ToTV7());
                    data.DefinedType = RT_PCB.TThermalReliefDefinedType.trdUser;
                    data.ConnectStyle = RT_PCB.TPlaneConnectStyle.eReliefConnectToPlane;
                    // A negative air gap or width leaves the value as read.
                    if (thermal.Value.AirGap >= 0) {
                        data.AirGapWidth = TranslateUtils.MECoordToAD(thermal.Value.AirGap);
                    }
                    if (thermal.Value.Width >= 0) {
                        data.ConductorWidth = TranslateUtils.MECoordToAD(thermal.Value.Width);
                    }
                    // Zero legs leaves the entry count as read.
                    if (!custom && legs > 0) {
                        data.Entries = legs;
                    }
                    // Only an angle that trims to exactly "45" gives 45 degrees; null or any other
                    // text gives 90.
                    data.Rotation = string.Equals(thermal.Value.Angle?.Trim(), "45") ? RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_45 : RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_90;
                    data.UseCustomRelief = custom;
                    aTR.SetProperty_ThermalReliefData(layer.ToTV7(), data);
                    if (custom && aTR is RT_PCB.IPCB_CustomThermalRelief cTR && aTR is RT_PCB.IPCB_Primitive primitive) {
                        Basic.TCoordRect boundRect = primitive.BoundingRectangle();
                        if (!TranslateCustomThermals(layer, layerDefs, graphicDefs, cTR, boundRect)) {
                            // Midpoint of the bounds, e.g. left 0, right 100, bottom 0, top 50
                            // gives (50, 25).
                            RT_PCB.TCoordPoint center = PointUtils.FactoryCreate((boundRect.Left + boundRect.Right) / 2, (boundRect.Bottom + boundRect.Top) / 2);
                            HandleCustomThermals8(layer, center, cTR, boundRect);
                        }
                    }
                }
            }
        }
    }
}
