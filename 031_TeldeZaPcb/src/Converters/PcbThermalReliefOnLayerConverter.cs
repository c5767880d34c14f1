/*
 * Describes a pad's or via's thermal relief settings on a layer in two forms, chosen by the
 * userRepresentation flag. The display form names only the source of the settings when they come
 * from a rule or default, and spells out the values when they were set by the user. The other form
 * serializes user-set data to JSON through PcbThermalReliefData and gives null otherwise. The
 * three private helpers turn enum fields into short words used only by the display form.
 */
using TeldeZa.Contracts.Json;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converter of PCB property on layer to thermal relief settings.
/// </summary>
internal class PcbThermalReliefOnLayerConverter : PcbPropertyOnLayerConverter<RT_PCB.TPadViaThermalReliefData>
{
    public PcbThermalReliefOnLayerConverter(Func<RT_PCB.IPCB_Primitive, Basic.TV7_Layer, RT_PCB.TPadViaThermalReliefData> propOnLayerCallback)
        : base(propOnLayerCallback)
    {

    }

    /// <summary>
    /// trdUser maps to "Manual" here, but ValueToStringUser never sends trdUser to this method
    /// because that case builds the detailed text instead.
    /// </summary>
    private string DefinedTypeToString(RT_PCB.TThermalReliefDefinedType value)
    {
        return value switch
        {
            RT_PCB.TThermalReliefDefinedType.trdRule => "FromRule",
            RT_PCB.TThermalReliefDefinedType.trdUser => "Manual",
            RT_PCB.TThermalReliefDefinedType.trdDefault => "Default",
            _ => "Unknown"
        };
    }

    private string PlaneConnectStyleToString(RT_PCB.TPlaneConnectStyle value)
    {
        return value switch
        {
            RT_PCB.TPlaneConnectStyle.eReliefConnectToPlane => "Relief",
            RT_PCB.TPlaneConnectStyle.eDirectConnectToPlane => "Direct",
            RT_PCB.TPlaneConnectStyle.eNoConnect => "No",
            _ => "Unknown"
        };
    }

    /// <summary>
    /// Converts the angle enum to its degree count as plain digits with no unit.
    /// </summary>
    private string PolygonReliefAngleToString(RT_PCB.TPolygonReliefAngle value)
    {
        return value switch
        {
            RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_0 => "0",
            RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_45 => "45",
            RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_90 => "90",
            RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_135 => "135",
            _ => "Unknown"
        };
    }

    private string ValueToStringUser(RT_PCB.TPadViaThermalReliefData value, IPcbComparisonContext context)
    {
        // Custom settings.
        if (value.DefinedType == RT_PCB.TThermalReliefDefinedType.trdUser)
        {
            // Gathers the words in output order, then joins them with single spaces.
            var sb = new List<string>();
            
            sb.Add(PlaneConnectStyleToString(value.ConnectStyle));

            // Relief and no-connect both include the air gap width. Direct connect adds nothing
            // after its style word, so it reads just "Direct".
            if (value.ConnectStyle == RT_PCB.TPlaneConnectStyle.eReliefConnectToPlane || value.ConnectStyle == RT_PCB.TPlaneConnectStyle.eNoConnect)
            {
                sb.Add(MathHelper.CoordToStr(value.AirGapWidth, context.LengthUnit, DiffHelper.DecimalDigits(context.LengthUnit)));
            }

            // Conductor width, entry count and angle are added only for relief. For example,
            // relief with 4 entries at 45 gives "Relief <gap> <width> 4 45", with the widths in
            // the context's length unit.
            if (value.ConnectStyle == RT_PCB.TPlaneConnectStyle.eReliefConnectToPlane)
            {
                sb.Add(MathHelper.CoordToStr(value.ConductorWidth, context.LengthUnit, DiffHelper.DecimalDigits(context.LengthUnit)));
                sb.Add(value.Entries.ToString());
                sb.Add(PolygonReliefAngleToString(value.Rotation));
            }

            return string.Join(" ", sb);
        }
        else
        {
            // Rule and default settings show only their source, so the values behind them do not
            // appear in this text.
            return DefinedTypeToString(value.DefinedType);
        }
    }

    private string? ValueToStringMetadata(RT_PCB.TPadViaThermalReliefData value, IPcbComparisonContext context)
    {
        // Custom settings.
        if (value.DefinedType == RT_PCB.TThermalReliefDefinedType.trdUser)
        {
            // The data goes into a PcbThermalReliefData object, and Newtonsoft.Json serializes
            // that object.
            PcbThermalReliefData reliefData = new PcbThermalReliefData(value);
            return JsonConvert.SerializeObject(reliefData);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Picks the display form or the JSON form. The result can be null only in the non-user form.
    /// </summary>
    protected override string? ValueToString(RT_PCB.TPadViaThermalReliefData value, IPcbComparisonContext context, bool userRepresentation)
    {
        return userRepresentation
            ? ValueToStringUser(value, context)
            : ValueToStringMetadata(value, context);
    }
}
