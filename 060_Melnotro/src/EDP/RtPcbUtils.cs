/*
 * Turns internal coordinates into mil or millimetre text, and builds, tests and parses TV7_Layer
 * values. Coordinates are divided by 10000 per mil, rounded to a fixed number of decimals, then
 * formatted with trailing zeros trimmed. Layers come from small factories: fixed-ID layers,
 * indexed signal, plane, mechanical and dielectric layers, and family layers. Low indices map onto
 * compact IDs, while higher ones keep the index as ID and add flags or a family.
 * FromLayerPartition, FromLayerConstant, CreateFromInt24 and StringToLayer all route through these
 * factories, and the Is* extension methods compare against them, mostly by ID alone. A separate
 * helper fetches, or starts, the SpecctraIF server through the DXP client.
 */
using System.Linq;
using Basic;
using RT_ClientServerInterface;
using DXP;
using RT_PCB;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Security.Cryptography;
using System.Timers;
using System.Windows.Controls;
using System.Windows.Forms;
using Interfaces;
using Directory = System.IO.Directory;
using DateTime = System.DateTime;
using Exception = System.Exception;
using Console = System.Console;

namespace EDP;

public static class RtPcbUtils
{
    /// <summary>
    /// Decimal digits for millimetre text; the F4 format in CoordToMMStr uses the same count.
    /// </summary>
    private const int CMMDigits = 4;

    /// <summary>
    /// Decimal digits for mil text; the F3 format in CoordToMilStr uses the same count.
    /// </summary>
    private const int CMilDigits = 3;

    /// <summary>
    /// Internal coordinate units per mil, the same divisor CoordToMils and CoordToMMs use.
    /// </summary>
    public const int KInternalUnits = 10000;

    /// <summary>
    /// Scale MilAccuracy uses to keep three decimals of the fractional part.
    /// </summary>
    public const int KMilAccuracy = 1000;

    /// <summary>
    /// Scale MMAccuracy uses to keep five decimals of the fractional part.
    /// </summary>
    public const int KMMAccuracy = 100000;

    /// <summary>
    /// Returns the object kind's short name without the "Object" suffix, and an empty string for
    /// any id not listed.
    /// </summary>
    public static string GetStateString_PcbObjectId(TObjectId id) {
        switch (id) {
            case TObjectId.eNoObject: return "No";
            case TObjectId.eArcObject: return "Arc";
            case TObjectId.ePadObject: return "Pad";
            case TObjectId.eViaObject: return "Via";
            case TObjectId.eTrackObject: return "Track";
            case TObjectId.eTextObject: return "Text";
            case TObjectId.eFillObject: return "Fill";
            case TObjectId.eConnectionObject: return "Connection";
            case TObjectId.eNetObject: return "Net";
            case TObjectId.eComponentObject: return "Component";
            case TObjectId.ePolyObject: return "Poly";
            case TObjectId.eRegionObject: return "Region";
            case TObjectId.eComponentBodyObject: return "ComponentBody";
            case TObjectId.eDimensionObject: return "Dimension";
            case TObjectId.eCoordinateObject: return "Coordinate";
            case TObjectId.eClassObject: return "Class";
            case TObjectId.eRuleObject: return "Rule";
            case TObjectId.eFromToObject: return "FromTo";
            case TObjectId.eDifferentialPairObject: return "DifferentialPair";
            case TObjectId.eViolationObject: return "Violation";
            case TObjectId.eEmbeddedObject: return "Embedded";
            case TObjectId.eEmbeddedBoardObject: return "EmbeddedBoard";
            case TObjectId.eTraceObject: return "Trace";
            case TObjectId.eSpareViaObject: return "SpareVia";
            case TObjectId.eBoardObject: return "Board";
            case TObjectId.eBoardOutlineObject: return "BoardOutline";
            case TObjectId.eSplitPlaneObject: return "SplitPlane";
            default: return string.Empty;
        }
    }

    /// <summary>
    /// Any nonzero unit selects mil text and zero selects millimetre text. For example, 10000 gives
    /// "1mil" or "0.0254mm", and 0 gives "0mil" or "0mm".
    /// </summary>
    public static string CoordUnitToString(int c, TUnit u)
    {
        if (u != 0)
        {
            return CoordToMilStr(c);
        }

        return CoordToMMStr(c);
    }

    /// <summary>
    /// Trims zeros first and then a dot, so "1.500" becomes "1.5" and "2.000" becomes "2". The
    /// input must have a dot-separated decimal part, because text like "100" would lose its integer
    /// zeros and become "1".
    /// </summary>
    public static string TrimZeroes(string s)
    {
        s = s.TrimEnd('0');
        s = s.TrimEnd('.');
        return s;
    }

    /// <summary>
    /// Rounds to five decimals in CoordToMMs, formats with four, then trims. For example, 12345
    /// units gives 0.0313563 mm, which rounds to 0.03136 and prints as "0.0314mm".
    /// </summary>
    private static string CoordToMMStr(double n)
    {
        return TrimZeroes(CoordToMMs(n).ToString($"F{4}")) + "mm";
    }

    /// <summary>
    /// Divides by 10000 to get mils, then multiplies by 0.0254 because one mil is 0.0254 mm.
    /// </summary>
    private static double CoordToMMs(double c)
    {
        return MMAccuracy(0.0254 * c / 10000.0);
    }

    /// <summary>
    /// Only the fractional part is scaled and rounded, and the whole part is added back. This keeps
    /// the multiplication by 100000 small for large values. Math.Round uses banker's rounding here,
    /// so exact halves go to the even digit. For negative input the truncated and fractional parts
    /// are both negative, so -1.234567 becomes -1.23457.
    /// </summary>
    private static double MMAccuracy(double d)
    {
        return Math.Round((d - Math.Truncate(d)) * 100000.0) / 100000.0 + Math.Truncate(d);
    }

    /// <summary>
    /// Rounds to three decimals in CoordToMils, formats with three, then trims; 15000 units gives
    /// "1.5mil".
    /// </summary>
    private static string CoordToMilStr(double n)
    {
        return TrimZeroes(CoordToMils(n).ToString($"F{3}")) + "mil";
    }

    /// <summary>
    /// One mil is 10000 internal units, so 25400 becomes 2.54.
    /// </summary>
    private static double CoordToMils(double c)
    {
        return MilAccuracy(c / 10000.0);
    }

    /// <summary>
    /// Same split as MMAccuracy but to three decimals: 2.71828 becomes 0.718 plus 2, giving 2.718.
    /// </summary>
    private static double MilAccuracy(double d)
    {
        return Math.Round((d - Math.Truncate(d)) * 1000.0) / 1000.0 + Math.Truncate(d);
    }


    /// <summary>
    /// Returns null when there is no client, when starting the server fails, or when the record
    /// found is not an IPCB_SpecctraDSNFile.
    /// </summary>
    public static IPCB_SpecctraDSNFile SpecctraIFServer()
    {
        IClient client = DXP.GlobalVars.Client;
        if (client == null)
        {
            return null;
        }
        // The as-cast yields null both when no record exists and when the record has another type;
        // either case falls through to the start attempt.
        IPCB_SpecctraDSNFile server = client.GetServerRecordByName("SpecctraIF") as IPCB_SpecctraDSNFile;
        if (server != null)
        {
            return server;
        }
        // After a successful start the record is looked up again, because the first lookup
        // returned nothing usable.
        if (client.StartServer("SpecctraIF"))
        {
            IPCB_SpecctraDSNFile startedServer = client.GetServerRecordByName("SpecctraIF") as IPCB_SpecctraDSNFile;
            if (startedServer != null)
            {
                return startedServer;
            }
        }
        return null;
    }

    /************************************************
     * TV7_Layer functions
     ************************************************/
    public const sbyte STANDARD_LAYER_FLAGS = 0;

    /// <summary>
    /// Flag value used in the Flags field of DRCDetailLayer, TopPadMasterPlot and
    /// BottomPadMasterPlot, which are identified by Species rather than ID.
    /// </summary>
    public const sbyte EXTENDED_LAYER_FLAGS = 1;

    /// <summary>
    /// Flags that IsSignalLayer accepts for signal layers outside the compact ID range; SignalLayer
    /// sets them for indices above 31.
    /// </summary>
    public const short SIGNAL_LAYER_FLAGS = 257;

    /// <summary>
    /// Flags carried by MidLayerFamily.
    /// </summary>
    public const short MID_LAYER_FLAGS = 258;

    /// <summary>
    /// Flags set by InternalPlaneLayer for indices above 16 and by InternalPlaneLayerFamily.
    /// </summary>
    public const short INTERNAL_PLANE_LAYER_FLAGS = 260;

    /// <summary>
    /// Flags set by DielectricLayer for every index.
    /// </summary>
    public const short DIELECTRIC_LAYER_FLAGS = 513;

    /// <summary>
    /// Flags that IsMechanicalLayer accepts and MechanicalLayerFamily sets.
    /// </summary>
    public const short MECHANICAL_LAYER_FLAGS = 1024;
    /// <summary>
    /// ElectricalLayerFamily, DielectricLayerFamily and MechanicalLayer (above index 16) write
    /// these values into the Family field.
    /// </summary>
    public const sbyte ELECTRICAL_LAYER_FAMILY = 1;
    public const sbyte DIELECTRIC_LAYER_FAMILY = 2;
    public const sbyte MECHANICAL_LAYER_FAMILY = 4;
    /// <summary>
    /// Each limit equals the 65535 upper bound that the indexed factories check before throwing.
    /// </summary>
    public const ushort MAX_SIGNAL_LAYER = ushort.MaxValue;
    public const ushort MAX_INTERNAL_PLANE_LAYER = ushort.MaxValue;
    public const ushort MAX_MECHANICAL_LAYER = ushort.MaxValue;
    public const ushort MAX_DIELECTRIC_LAYER = ushort.MaxValue;

    /// <summary>
    /// Compares IDs only, so two layers with equal IDs but different Flags, Family or Species count
    /// as equal.
    /// </summary>
    public static bool Equals(Basic.TV7_Layer a, Basic.TV7_Layer b)
    {
        return a.ID == b.ID;
    }

    /// <summary>
    /// Family layers are rejected first. A layer with Flags 0 counts as a signal layer when the low
    /// byte of its ID is 1 to 32, the compact top, mid and bottom range. Any other layer needs
    /// Flags 257.
    /// </summary>
    public static bool IsSignalLayer(this Basic.TV7_Layer layer)
    {
        if (layer.IsFamilyLayer())
        {
            return false;
        }
        if (layer.Flags == 0)
        {
            // The byte cast keeps only the low 8 bits of the ID, so only those bits are tested.
            return (byte)layer.ID >= 1 && (byte)layer.ID <= 32;
        }
        return layer.Flags == 257;
    }

    /// <summary>
    /// A layer is a family when Species is 0, except for NoLayer. NoLayer is excluded explicitly so
    /// the empty layer never counts as a family.
    /// </summary>
    public static bool IsFamilyLayer(this Basic.TV7_Layer layer)
    {
        return layer.Species == 0 && !layer.IsNoLayer();
    }

    public static bool IsNoLayer(this Basic.TV7_Layer layer)
    {
        return layer.ID == NoLayer().ID;
    }

    /// <summary>
    /// True for the top signal, overlay, paste and solder layers, and for top-side coverlay outline
    /// layers (even Species).
    /// </summary>
    public static bool IsTopSideLayer(this Basic.TV7_Layer layer)
    {
        if (!layer.IsTopLayer() && !layer.IsTopOverlay() && !layer.IsTopPaste() && !layer.IsTopSolder())
        {
            return layer.IsCoverlayOutlineTopLayer();
        }
        return true;
    }

    /// <summary>
    /// The empty layer with ID 0; StringToLayer, the Int24 decoder and both switch defaults fall
    /// back to it.
    /// </summary>
    public static Basic.TV7_Layer NoLayer()
    {
        var rt = new TV7_Layer();
        rt.ID = 0U;
        return rt;
    }

    /// <summary>
    /// Sets Family and Genus to 255 with Species 0 and leaves the ID untouched.
    /// </summary>
    public static Basic.TV7_Layer AllLayers()
    {
        var rt = new TV7_Layer();
        rt.Family = 255;
        rt.Genus = 255;
        rt.Species = 0;

        return rt;
    }

    public static Basic.TV7_Layer TopLayer()
    {
        return SignalLayer(1uL);
    }

    /// <summary>
    /// Compares by ID only, as do the other Is* tests that check against a single layer.
    /// </summary>
    public static bool IsTopLayer(this Basic.TV7_Layer layer)
    {
        Basic.TV7_Layer a = layer;
        return a.ID == TopLayer().ID;
    }

    /// <summary>
    /// Index 65535 is the special bottom index that SignalLayer maps to compact ID 32.
    /// </summary>
    public static Basic.TV7_Layer BottomLayer()
    {
        return SignalLayer(65535uL);
    }

    /// <summary>
    /// The fixed-ID factories below use compact IDs 33 to 38 for the overlay, paste and solder
    /// pairs, 55 and 56 for drill guide and keep-out, and 73 to 82 for the remaining special
    /// layers. IDs 39 to 54 and 57 to 72 are left to the indexed plane and mechanical layers.
    /// </summary>
    public static Basic.TV7_Layer TopOverlay()
    {
        var rt = new TV7_Layer();
        rt.ID = 33U;
        return rt;
    }

    public static bool IsTopOverlay(this Basic.TV7_Layer layer)
    {
        Basic.TV7_Layer a = layer;
        return a.ID == TopOverlay().ID;
    }

    public static Basic.TV7_Layer BottomOverlay()
    {
        var rt = new TV7_Layer();
        rt.ID = 34U;
        return rt;
    }

    public static Basic.TV7_Layer TopPaste()
    {
        var rt = new TV7_Layer();
        rt.ID = 35U;
        return rt;
    }

    public static bool IsTopPaste(this Basic.TV7_Layer layer)
    {
        Basic.TV7_Layer a = layer;
        return a.ID == TopPaste().ID;
    }

    public static Basic.TV7_Layer BottomPaste()
    {
        var rt = new TV7_Layer();
        rt.ID = 36u;
        return rt;
    }

    public static Basic.TV7_Layer TopSolder()
    {
        var rt = new TV7_Layer();
        rt.ID = 37U;
        return rt;
    }

    public static bool IsTopSolder(this Basic.TV7_Layer layer)
    {
        Basic.TV7_Layer a = layer;
        return a.ID == TopSolder().ID;
    }
    
    
    public static Basic.TV7_Layer BottomSolder()
    {
        var rt = new TV7_Layer();
        rt.ID = 38u;
        return rt;
    }

    public static Basic.TV7_Layer DrillGuide()
    {
        var rt = new TV7_Layer();
        rt.ID = 55U;
        return rt;
    }

    public static Basic.TV7_Layer KeepOutLayer()
    {
        var rt = new TV7_Layer();
        rt.ID = 56U;
        return rt;
    }

    public static Basic.TV7_Layer DrillDrawing()
    {
        var rt = new TV7_Layer();
        rt.ID = 73u;
        return rt;
    }


    public static Basic.TV7_Layer MultiLayer()
    {
        var rt = new TV7_Layer();
        rt.ID = 74U;
        return rt;
    }

    public static Basic.TV7_Layer ConnectLayer()
    {
        var rt = new TV7_Layer();
        rt.ID = 75u;
        return rt;
    }

    public static Basic.TV7_Layer BackGroundLayer()
    {
        var rt = new TV7_Layer();
        rt.ID = 76u;
        return rt;
    }

    public static Basic.TV7_Layer DRCErrorLayer()
    {
        var rt = new TV7_Layer();
        rt.ID = 77u;
        return rt;
    }

    /// <summary>
    /// Leaves the ID at its default and is identified by Flags 1 and Species 26. The pad master
    /// plots use Species 24 and 25 in the same way.
    /// </summary>
    public static Basic.TV7_Layer DRCDetailLayer()
    {
        var rt = new TV7_Layer();
        rt.Flags = 1;
        rt.Species = 26;
        return rt;
    }

    public static Basic.TV7_Layer HighlightLayer()
    {
        var rt = new TV7_Layer();
        rt.ID = 78u;
        return rt;
    }

    public static Basic.TV7_Layer GridColor1()
    {
        var rt = new TV7_Layer();
        rt.ID = 79u;

        return rt;
    }

    public static Basic.TV7_Layer GridColor10()
    {
        var rt = new TV7_Layer();
        rt.ID = 80u;

        return rt;
    }

    public static Basic.TV7_Layer PadHoleLayer()
    {
        var rt = new TV7_Layer();
        rt.ID = 81U;
        return rt;
    }

    public static Basic.TV7_Layer ViaHoleLayer()
    {
        var rt = new TV7_Layer();
        rt.ID = 82U;
        return rt;
    }

    public static Basic.TV7_Layer TopPadMasterPlot()
    {
        var rt = new TV7_Layer();
        rt.Flags = 1;
        rt.Species = 24;
        return rt;
    }

    public static Basic.TV7_Layer BottomPadMasterPlot()
    {
        var rt = new TV7_Layer();
        rt.Flags = 1;
        rt.Species = 25;
        return rt;
    }

    /// <summary>
    /// Mirrors IsSignalLayer: family layers are rejected, and for Flags 0 the ID is cast to a
    /// TV6_Layer and looked up in the mechanical set. Any other layer needs Flags 1024.
    /// </summary>
    public static bool IsMechanicalLayer(this Basic.TV7_Layer layer)
    {
        if (layer.IsFamilyLayer())
        {
            return false;
        }
        if (layer.Flags == 0)
        {
            return RT_PCB.Consts.V6_MechanicalLayers.Contains((TV6_Layer)layer.ID);
        }
        return layer.Flags == 1024;
    }

    /// <summary>
    /// A mechanical layer counts as a coverlay outline when its Species lies in the inclusive range
    /// 64530 to 65530.
    /// </summary>
    public static bool IsCoverlayOutlineLayer(this Basic.TV7_Layer layer)
    {
        if (layer.IsMechanicalLayer() && layer.Species >= COVERLAY_OUTLINE_MECHANICAL_INDEX_BASE)
        {
            return layer.Species <= COVERLAY_OUTLINE_MECHANICAL_INDEX_MAX;
        }
        return false;
    }

    /// <summary>
    /// Even Species means top and odd means bottom, matching CoverlayOutlineLayer, which adds 1 for
    /// the bottom side to an even base.
    /// </summary>
    public static bool IsCoverlayOutlineTopLayer(this Basic.TV7_Layer layer)
    {
        if (layer.IsCoverlayOutlineLayer())
        {
            return layer.Species % 2 == 0;
        }
        return false;
    }

    /// <summary>
    /// Family factories set Ord to 0 and then mark the family either through Family (electrical,
    /// dielectric) or through Flags (mechanical, plane, signal, mid).
    /// </summary>
    public static Basic.TV7_Layer ElectricalLayerFamily()
    {
        var rt = new TV7_Layer();
        rt.Ord = 0U;
        rt.Family = 1;
        return rt;
    }

    public static Basic.TV7_Layer MechanicalLayerFamily()
    {
        var rt = new TV7_Layer();
        rt.Ord = 0U;
        rt.Flags = 1024;
        return rt;
    }

    public static Basic.TV7_Layer InternalPlaneLayerFamily()
    {
        var rt = new TV7_Layer();
        rt.Ord = 0U;
        rt.Flags = 260;
        return rt;
    }

    public static Basic.TV7_Layer SignalLayerFamily()
    {
        var rt = new TV7_Layer();
        rt.Ord = 0U;
        rt.Flags = 257;
        return rt;
    }

    public static Basic.TV7_Layer AllLayerFamily()
    {
        return AllLayers();
    }

    public static Basic.TV7_Layer MidLayerFamily()
    {
        var rt = new TV7_Layer();
        rt.Ord = 0U;
        rt.Flags = 258;
        return rt;
    }

    public static Basic.TV7_Layer DielectricLayerFamily()
    {
        var rt = new TV7_Layer();
        rt.Ord = 0U;
        rt.Family = 2;
        return rt;
    }

    /// <summary>
    /// Valid indices are 1 to 65535. Index 1 maps to ID 1, indices 2 to 31 keep their value as ID,
    /// and 65535 maps to ID 32 (bottom). Indices 32 to 65534 keep the index as ID and add Flags
    /// 257, so SignalLayer(32) is not the bottom layer.
    /// </summary>
    public static Basic.TV7_Layer SignalLayer(ulong index)
    {
        TV7_Layer layer = default(TV7_Layer);
        if (index == 1L)
        {
            layer.ID = 1u;
        }
        else if (index == ushort.MaxValue)
        {
            layer.ID = 32u;
        }
        else if (index - 1 >= 1L && index - 1 <= 30L)
        {
            // Reached for index 2 to 31, where 2 + (index - 2) equals the index. For index 0,
            // index - 1 wraps to ulong.MaxValue, so this branch is skipped and the next check
            // throws.
            layer.ID = (uint)(2L + (long)(index - 2));
        }
        else
        {
            // Rejects 0 and anything above 65535 with a plain Exception that carries the index.
            if (index <= 0L || (long)index > 65535L)
            {
                throw new Exception("Creating SignalLayer(" + index + ")");
            }
            // Flags 257 marks the ID as a signal index rather than a compact ID, so ID 40 here
            // does not clash with a fixed ID.
            layer.ID = (uint)index;
            layer.Flags = 257;
        }
        return layer;
    }

    /// <summary>
    /// Planes 1 to 16 map to compact IDs 39 to 54, so plane 3 gives ID 41. Indices 17 to 65535 keep
    /// the index as ID with Flags 260, and 0 or larger values throw.
    /// </summary>
    public static Basic.TV7_Layer InternalPlaneLayer(ulong index)
    {
        TV7_Layer layer = default(TV7_Layer);
        if (index >= 1L && index <= 16L)
        {
            layer.ID = (uint)(39L + (long)(index - 1));
        }
        else
        {
            if (index <= 0L || (long)index > 65535L)
            {
                throw new Exception("Creating InternalPlaneLayer(" + index + ")");
            }
            layer.ID = (uint)index;
            layer.Flags = 260;
        }
        return layer;
    }

    /// <summary>
    /// Mechanical 1 to 16 map to compact IDs 57 to 72, so mechanical 5 gives ID 61. Indices 17 to
    /// 65535 keep the index as ID and set Family 4, and 0 or larger values throw.
    /// </summary>
    public static Basic.TV7_Layer MechanicalLayer(ulong index)
    {
        TV7_Layer layer = default(TV7_Layer);
        if (index >= 1L && index <= 16L)
        {
            layer.ID = (uint)(57L + (long)(index - 1));
        }
        else
        {
            if (index <= 0L || (long)index > 65535L)
            {
                throw new Exception("Creating MechanicalLayer(" + index + ")");
            }
            layer.ID = (uint)index;
            layer.Family = 4;
        }
        return layer;
    }

    /// <summary>
    /// Has no compact range: every index from 1 to 65535 becomes the ID with Flags 513, and 0 or
    /// larger values throw.
    /// </summary>
    public static Basic.TV7_Layer DielectricLayer(ulong index)
    {
        TV7_Layer layer = default(TV7_Layer);
        if (index <= 0L || (long)index > 65535L)
        {
            throw new Exception("Creating DielectricLayer(" + index + ")");
        }
        layer.ID = (uint)index;
        layer.Flags = 513;
        return layer;
    }

    /// <summary>
    /// Mid layer n is signal layer n + 1: mid 1 gives ID 2 and mid 30 gives ID 31. Mid 65534 lands
    /// on the bottom index 65535, and ulong.MaxValue wraps to 0 and throws.
    /// </summary>
    public static Basic.TV7_Layer MidLayer(ulong index)
    {
        return SignalLayer(index + 1);
    }

    /// <summary>
    /// Maps each partition to a single layer or to a family layer; unlisted values give NoLayer.
    /// </summary>
    public static Basic.TV7_Layer FromLayerPartition(TLayerPartition a)
    {
        switch (a) {
            case TLayerPartition.eV7_NoLayer: return NoLayer();
            case TLayerPartition.eV7_TopLayer: return TopLayer();
            case TLayerPartition.eMidLayers: return MidLayerFamily();
            case TLayerPartition.eV7_BottomLayer: return BottomLayer();
            case TLayerPartition.eV7_TopOverlay: return TopOverlay();
            case TLayerPartition.eV7_BottomOverlay: return BottomOverlay();
            case TLayerPartition.eV7_TopPaste: return TopPaste();
            case TLayerPartition.eV7_BottomPaste: return BottomPaste();
            case TLayerPartition.eV7_TopSolder: return TopSolder();
            case TLayerPartition.eV7_BottomSolder: return BottomSolder();
            case TLayerPartition.eInternalPlaneLayers: return InternalPlaneLayerFamily();
            case TLayerPartition.eV7_DrillGuide: return DrillGuide();
            case TLayerPartition.eV7_KeepOutLayer: return KeepOutLayer();
            // The mechanical and both coverlay outline partitions all return the mechanical
            // family, so the top and bottom distinction is not kept here.
            case TLayerPartition.eMechanicalLayers:
            case TLayerPartition.eTopCoverlayOutlineLayers:
            case TLayerPartition.eBottomCoverlayOutlineLayers: return MechanicalLayerFamily();
            case TLayerPartition.eV7_DrillDrawing: return DrillDrawing();
            case TLayerPartition.eV7_MultiLayer: return MultiLayer();
            case TLayerPartition.eV7_ConnectLayer: return ConnectLayer();
            case TLayerPartition.eV7_BackGroundLayer: return BackGroundLayer();
            case TLayerPartition.eV7_DRCErrorLayer: return DRCErrorLayer();
            case TLayerPartition.eV7_DRCDetailLayer: return DRCDetailLayer();
            case TLayerPartition.eV7_HighlightLayer: return HighlightLayer();
            case TLayerPartition.eV7_GridColor1: return GridColor1();
            case TLayerPartition.eV7_GridColor10: return GridColor10();
            case TLayerPartition.eV7_PadHoleLayer: return PadHoleLayer();
            case TLayerPartition.eV7_ViaHoleLayer: return ViaHoleLayer();
            case TLayerPartition.eV7_TopPadMasterPlot: return TopPadMasterPlot();
            case TLayerPartition.eV7_BottomPadMasterPlot: return BottomPadMasterPlot();
            case TLayerPartition.eMidDielectricLayers: return DielectricLayerFamily();
            default: return NoLayer();
        }
    }

    /// <summary>
    /// Indexed constants go through the indexed factories, so cMidLayer7 gives ID 8,
    /// cInternalPlane16 gives ID 54 and cMechanical16 gives ID 72. Unlisted values give NoLayer.
    /// </summary>
    public static Basic.TV7_Layer FromLayerConstant(TLayerConstant a)
    {
        switch (a) {
            case TLayerConstant.cNoLayer: return NoLayer();
            case TLayerConstant.cTopLayer: return TopLayer();
            case TLayerConstant.cMidLayer1: return MidLayer(1uL);
            case TLayerConstant.cMidLayer2: return MidLayer(2uL);
            case TLayerConstant.cMidLayer3: return MidLayer(3uL);
            case TLayerConstant.cMidLayer4: return MidLayer(4uL);
            case TLayerConstant.cMidLayer5: return MidLayer(5uL);
            case TLayerConstant.cMidLayer6: return MidLayer(6uL);
            case TLayerConstant.cMidLayer7: return MidLayer(7uL);
            case TLayerConstant.cMidLayer8: return MidLayer(8uL);
            case TLayerConstant.cMidLayer9: return MidLayer(9uL);
            case TLayerConstant.cMidLayer10: return MidLayer(10uL);
            case TLayerConstant.cMidLayer11: return MidLayer(11uL);
            case TLayerConstant.cMidLayer12: return MidLayer(12uL);
            case TLayerConstant.cMidLayer13: return MidLayer(13uL);
            case TLayerConstant.cMidLayer14: return MidLayer(14uL);
            case TLayerConstant.cMidLayer15: return MidLayer(15uL);
            case TLayerConstant.cMidLayer16: return MidLayer(16uL);
            case TLayerConstant.cMidLayer17: return MidLayer(17uL);
            case TLayerConstant.cMidLayer18: return MidLayer(18uL);
            case TLayerConstant.cMidLayer19: return MidLayer(19uL);
            case TLayerConstant.cMidLayer20: return MidLayer(20uL);
            case TLayerConstant.cMidLayer21: return MidLayer(21uL);
            case TLayerConstant.cMidLayer22: return MidLayer(22uL);
            case TLayerConstant.cMidLayer23: return MidLayer(23uL);
            case TLayerConstant.cMidLayer24: return MidLayer(24uL);
            case TLayerConstant.cMidLayer25: return MidLayer(25uL);
            case TLayerConstant.cMidLayer26: return MidLayer(26uL);
            case TLayerConstant.cMidLayer27: return MidLayer(27uL);
            case TLayerConstant.cMidLayer28: return MidLayer(28uL);
            case TLayerConstant.cMidLayer29: return MidLayer(29uL);
            case TLayerConstant.cMidLayer30: return MidLayer(30uL);
            case TLayerConstant.cBottomLayer: return BottomLayer();
            case TLayerConstant.cTopOverlay: return TopOverlay();
            case TLayerConstant.cBottomOverlay: return BottomOverlay();
            case TLayerConstant.cTopPaste: return TopPaste();
            case TLayerConstant.cBottomPaste: return BottomPaste();
            case TLayerConstant.cTopSolder: return TopSolder();
            case TLayerConstant.cBottomSolder: return BottomSolder();
            case TLayerConstant.cInternalPlane1: return InternalPlaneLayer(1uL);
            case TLayerConstant.cInternalPlane2: return InternalPlaneLayer(2uL);
            case TLayerConstant.cInternalPlane3: return InternalPlaneLayer(3uL);
            case TLayerConstant.cInternalPlane4: return InternalPlaneLayer(4uL);
            case TLayerConstant.cInternalPlane5: return InternalPlaneLayer(5uL);
            case TLayerConstant.cInternalPlane6: return InternalPlaneLayer(6uL);
            case TLayerConstant.cInternalPlane7: return InternalPlaneLayer(7uL);
            case TLayerConstant.cInternalPlane8: return InternalPlaneLayer(8uL);
            case TLayerConstant.cInternalPlane9: return InternalPlaneLayer(9uL);
            case TLayerConstant.cInternalPlane10: return InternalPlaneLayer(10uL);
            case TLayerConstant.cInternalPlane11: return InternalPlaneLayer(11uL);
            case TLayerConstant.cInternalPlane12: return InternalPlaneLayer(12uL);
            case TLayerConstant.cInternalPlane13: return InternalPlaneLayer(13uL);
            case TLayerConstant.cInternalPlane14: return InternalPlaneLayer(14uL);
            case TLayerConstant.cInternalPlane15: return InternalPlaneLayer(15uL);
            case TLayerConstant.cInternalPlane16: return InternalPlaneLayer(16uL);
            case TLayerConstant.cDrillGuide: return DrillGuide();
            case TLayerConstant.cKeepOutLayer: return KeepOutLayer();
            case TLayerConstant.cMechanical1: return MechanicalLayer(1uL);
            case TLayerConstant.cMechanical2: return MechanicalLayer(2uL);
            case TLayerConstant.cMechanical3: return MechanicalLayer(3uL);
            case TLayerConstant.cMechanical4: return MechanicalLayer(4uL);
            case TLayerConstant.cMechanical5: return MechanicalLayer(5uL);
            case TLayerConstant.cMechanical6: return MechanicalLayer(6uL);
            case TLayerConstant.cMechanical7: return MechanicalLayer(7uL);
            case TLayerConstant.cMechanical8: return MechanicalLayer(8uL);
            case TLayerConstant.cMechanical9: return MechanicalLayer(9uL);
            case TLayerConstant.cMechanical10: return MechanicalLayer(10uL);
            case TLayerConstant.cMechanical11: return MechanicalLayer(11uL);
            case TLayerConstant.cMechanical12: return MechanicalLayer(12uL);
            case TLayerConstant.cMechanical13: return MechanicalLayer(13uL);
            case TLayerConstant.cMechanical14: return MechanicalLayer(14uL);
            case TLayerConstant.cMechanical15: return MechanicalLayer(15uL);
            case TLayerConstant.cMechanical16: return MechanicalLayer(16uL);
            case TLayerConstant.cDrillDrawing: return DrillDrawing();
            case TLayerConstant.cMultiLayer: return MultiLayer();
            case TLayerConstant.cConnectLayer: return ConnectLayer();
            case TLayerConstant.cBackGroundLayer: return BackGroundLayer();
            case TLayerConstant.cDRCErrorLayer: return DRCErrorLayer();
            case TLayerConstant.cDRCDetailLayer: return DRCDetailLayer();
            case TLayerConstant.cHighlightLayer: return HighlightLayer();
            case TLayerConstant.cGridColor1: return GridColor1();
            case TLayerConstant.cGridColor10: return GridColor10();
            case TLayerConstant.cPadHoleLayer: return PadHoleLayer();
            case TLayerConstant.cViaHoleLayer: return ViaHoleLayer();
            case TLayerConstant.cSignalLayers: return SignalLayerFamily();
            case TLayerConstant.cInternalPlaneLayers: return InternalPlaneLayerFamily();
            case TLayerConstant.cMechanicalLayers: return MechanicalLayerFamily();
            case TLayerConstant.cElectricalLayers: return ElectricalLayerFamily();
            case TLayerConstant.cDielectricLayers: return DielectricLayerFamily();
            case TLayerConstant.cAllLayers: return AllLayerFamily();
            case TLayerConstant.cV7_MidLayers: return MidLayerFamily();
            case TLayerConstant.cTopPadMasterPlot: return TopPadMasterPlot();
            case TLayerConstant.cBottomPadMasterPlot: return BottomPadMasterPlot();
            default: return NoLayer();
        }
    }

    /// <summary>
    /// Only values with bit 24 set are accepted, and anything else throws. The low 24 bits are
    /// decoded by CreateFromInt24, so 0x01020005 becomes mechanical 5 with ID 61.
    /// </summary>
    public static Basic.TV7_Layer CreateFromInteger_ForSave(int i)
    {
        if ((i & 0x1000000) != 0)
        {
            int value = i & 0xFFFFFF;
            return CreateFromInt24(value);
        }
        throw new Exception("CreateFromInteger_ForSave(" + i + ")");
    }

    /// <summary>
    /// Zero means no layer. Otherwise bits 16 to 23 pick the kind and bits 0 to 15 give the index:
    /// 0 is signal, 1 plane, 2 mechanical, 3 partition, 4 dielectric and 128 family. Unknown kinds
    /// give NoLayer.
    /// </summary>
    public static Basic.TV7_Layer CreateFromInt24(int i)
    {

        if (i == 0)
        {
            return NoLayer();
        }
        // For example, 0x010003 splits into kind 1 and index 3, giving internal plane 3 with ID
        // 41. The value 0x000020 gives SignalLayer(32), an ID with Flags 257 rather than the
        // bottom layer.
        int index = i & 0xFFFF;
        int kind = (i & 0xFF0000) >> 16;
        switch (kind)
        {
            case 0:
                return SignalLayer((ulong)index);
            case 1:
                return InternalPlaneLayer((ulong)index);
            case 2:
                return MechanicalLayer((ulong)index);
            case 3:
                // The 16-bit index is cast straight to the partition enum, so values that match no
                // case fall to NoLayer inside FromLayerPartition.
                return FromLayerPartition((TLayerPartition)index);
            case 4:
                return DielectricLayer((ulong)index);
            case 128:
                return DoCreateFamily(index);
            default:
                return NoLayer();
        }
    }

    /// <summary>
    /// Starts from NoLayer, so a family id with no matching case returns the empty layer.
    /// </summary>
    private static Basic.TV7_Layer DoCreateFamily(int n1) {
        Basic.TV7_Layer rr = NoLayer();
        switch ((TV7_LayerFamilyId)n1) {
            case TV7_LayerFamilyId.eElectricalFamily: rr = ElectricalLayerFamily(); break;
            case TV7_LayerFamilyId.eMechanicalFamily: rr = MechanicalLayerFamily(); break;
            case TV7_LayerFamilyId.eInternalPlaneFamily: rr = InternalPlaneLayerFamily(); break;
            case TV7_LayerFamilyId.eSignalFamily: rr = SignalLayerFamily(); break;
            case TV7_LayerFamilyId.eAllFamily: rr = AllLayerFamily(); break;
            case TV7_LayerFamilyId.eMidFamily: rr = MidLayerFamily(); break;
            case TV7_LayerFamilyId.eDielectricFamily: rr = DielectricLayerFamily(); break;
        }

        return rr;
    }

    /// <summary>
    /// Coverlay outline layers use mechanical indices from this even base upward, two per
    /// sub-stack. The field is static and writable rather than const.
    /// </summary>
    public static int COVERLAY_OUTLINE_MECHANICAL_INDEX_BASE = 64530;

    /// <summary>
    /// Computed once during type initialisation from the base declared just above, giving 65530.
    /// Reassigning the base later does not move this bound, and placing this line above the base
    /// would make it 1000.
    /// </summary>
    public static int COVERLAY_OUTLINE_MECHANICAL_INDEX_MAX = COVERLAY_OUTLINE_MECHANICAL_INDEX_BASE + 1000;

    /// <summary>
    /// The top side uses base + 2 × subStack and the bottom side adds 1. Sub-stack 0 gives 64530
    /// and 64531, and sub-stack 3 gives 64536 and 64537. MechanicalLayer throws once the result
    /// exceeds 65535, which starts at sub-stack 503 on the top side.
    /// </summary>
    public static Basic.TV7_Layer CoverlayOutlineLayer(int aSubStackIndex, bool aTop = true)
    {
        int index = COVERLAY_OUTLINE_MECHANICAL_INDEX_BASE + aSubStackIndex * 2;
        if (!aTop)
        {
            index++;
        }
        return MechanicalLayer((ulong)index);
    }

    public delegate string TLayerPartitionToStringFunction(TLayerPartition l);

    public delegate string TLayerConstantToStringFunction(TLayerConstant l);

    /// <summary>
    /// baseNames is called before any check, so it must not be null. The indexed prefixes are tried
    /// first and the first match wins. Exact names of the fixed partitions are tried next, then
    /// family names if familyNames is given. When nothing matches, the result is NoLayer.
    /// </summary>
    public static TV7_Layer StringToLayer(string s, TLayerPartitionToStringFunction baseNames,TLayerConstantToStringFunction familyNames=null)
    {
        Basic.TV7_Layer result = NoLayer();
        int index = 0;
        // The coverlay prefixes are tested before the mechanical prefix. A name that also starts
        // with a later prefix therefore resolves as the earlier, more specific kind.
        if (RtStrUtils.GetString_PrefixAndIndex(s, baseNames(TLayerPartition.eTopCoverlayOutlineLayers), ref index))
        {
            // Coverlay numbers in the text start at 1, while CoverlayOutlineLayer expects a
            // 0-based sub-stack, hence the subtraction.
            result = CoverlayOutlineLayer(index - 1);
        }
        else if (RtStrUtils.GetString_PrefixAndIndex(s, baseNames(TLayerPartition.eBottomCoverlayOutlineLayers), ref index))
        {
            result = CoverlayOutlineLayer(index - 1, aTop: false);
        }
        else if (RtStrUtils.GetString_PrefixAndIndex(s, baseNames(TLayerPartition.eMechanicalLayers), ref index))
        {
            // The parsed number goes straight to the factory. Numbers outside 1 to 65535 throw
            // there instead of returning NoLayer.
            result = MechanicalLayer((ulong)index);
        }
        else if (RtStrUtils.GetString_PrefixAndIndex(s, baseNames(TLayerPartition.eMidLayers), ref index))
        {
            result = MidLayer((ulong)index);
        }
        else if (RtStrUtils.GetString_PrefixAndIndex(s, baseNames(TLayerPartition.eInternalPlaneLayers), ref index))
        {
            result = InternalPlaneLayer((ulong)index);
        }
        else if (RtStrUtils.GetString_PrefixAndIndex(s, baseNames(TLayerPartition.eMidDielectricLayers), ref index))
        {
            result = DielectricLayer((ulong)index);
        }
        else
        {
            // Exact-name candidates for the single layers. eMidDielectricLayers is listed too, so
            // if its prefix test above fails, an exact match of the same name still yields the
            // dielectric family.
            TLayerPartition[] partitions = new TLayerPartition[25]
            {
                TLayerPartition.eV7_NoLayer,
                TLayerPartition.eV7_TopLayer,
                TLayerPartition.eV7_BottomLayer,
                TLayerPartition.eV7_TopOverlay,
                TLayerPartition.eV7_BottomOverlay,
                TLayerPartition.eV7_TopPaste,
                TLayerPartition.eV7_BottomPaste,
                TLayerPartition.eV7_TopSolder,
                TLayerPartition.eV7_BottomSolder,
                TLayerPartition.eV7_DrillGuide,
                TLayerPartition.eV7_KeepOutLayer,
                TLayerPartition.eV7_DrillDrawing,
                TLayerPartition.eV7_MultiLayer,
                TLayerPartition.eV7_ConnectLayer,
                TLayerPartition.eV7_BackGroundLayer,
                TLayerPartition.eV7_DRCErrorLayer,
                TLayerPartition.eV7_DRCDetailLayer,
                TLayerPartition.eV7_HighlightLayer,
                TLayerPartition.eV7_GridColor1,
                TLayerPartition.eV7_GridColor10,
                TLayerPartition.eV7_PadHoleLayer,
                TLayerPartition.eV7_ViaHoleLayer,
                TLayerPartition.eV7_TopPadMasterPlot,
                TLayerPartition.eV7_BottomPadMasterPlot,
                TLayerPartition.eMidDielectricLayers
            };
            // The first name that matches returns at once, so earlier entries win over later ones
            // with the same name.
            foreach (TLayerPartition partition in partitions)
            {
                if (StringUtils.SameText(baseNames(partition), s))
                {
                    return FromLayerPartition(partition);
                }
            }
            // Without family names the lookup ends here and returns NoLayer.
            if (familyNames == null)
            {
                return result;
            }
            // Family names that may be matched when familyNames is supplied; each one resolves
            // through FromLayerConstant.
            TLayerConstant[] families = new TLayerConstant[6]
            {
                TLayerConstant.cElectricalLayers,
                TLayerConstant.cMechanicalLayers,
                TLayerConstant.cInternalPlaneLayers,
                TLayerConstant.cSignalLayers,
                TLayerConstant.cAllLayers,
                TLayerConstant.cV7_MidLayers
            };
            foreach (TLayerConstant family in families)
            {
                if (StringUtils.SameText(familyNames(family), s))
                {
                    return FromLayerConstant(family);
                }
            }
        }
        // Holds an indexed layer when a prefix matched, or NoLayer when nothing did.
        return result;
    }


    /// <summary>
    /// A shared, writable set of 75 V6 layers in order: top, mid 1 to 30, bottom, the overlay,
    /// paste and solder pairs, planes 1 to 16, drill guide, keep-out, mechanical 1 to 16, drill
    /// drawing, multi-layer and connect.
    /// </summary>
    public static TV6_LayerSet V6AllLayers = new TV6_LayerSet(
        TV6_Layer.eV6_TopLayer,
        TV6_Layer.eV6_MidLayer1,
        TV6_Layer.eV6_MidLayer2,
        TV6_Layer.eV6_MidLayer3,
        TV6_Layer.eV6_MidLayer4,
        TV6_Layer.eV6_MidLayer5,
        TV6_Layer.eV6_MidLayer6,
        TV6_Layer.eV6_MidLayer7,
        TV6_Layer.eV6_MidLayer8,
        TV6_Layer.eV6_MidLayer9,
        TV6_Layer.eV6_MidLayer10,
        TV6_Layer.eV6_MidLayer11,
        TV6_Layer.eV6_MidLayer12,
        TV6_Layer.eV6_MidLayer13,
        TV6_Layer.eV6_MidLayer14,
        TV6_Layer.eV6_MidLayer15,
        TV6_Layer.eV6_MidLayer16,
        TV6_Layer.eV6_MidLayer17,
        TV6_Layer.eV6_MidLayer18,
        TV6_Layer.eV6_MidLayer19,
        TV6_Layer.eV6_MidLayer20,
        TV6_Layer.eV6_MidLayer21,
        TV6_Layer.eV6_MidLayer22,
        TV6_Layer.eV6_MidLayer23,
        TV6_Layer.eV6_MidLayer24,
        TV6_Layer.eV6_MidLayer25,
        TV6_Layer.eV6_MidLayer26,
        TV6_Layer.eV6_MidLayer27,
        TV6_Layer.eV6_MidLayer28,
        TV6_Layer.eV6_MidLayer29,
        TV6_Layer.eV6_MidLayer30,
        TV6_Layer.eV6_BottomLayer,
        TV6_Layer.eV6_TopOverlay,
        TV6_Layer.eV6_BottomOverlay,
        TV6_Layer.eV6_TopPaste,
        TV6_Layer.eV6_BottomPaste,
        TV6_Layer.eV6_TopSolder,
        TV6_Layer.eV6_BottomSolder,
        TV6_Layer.eV6_InternalPlane1,
        TV6_Layer.eV6_InternalPlane2,
        TV6_Layer.eV6_InternalPlane3,
        TV6_Layer.eV6_InternalPlane4,
        TV6_Layer.eV6_InternalPlane5,
        TV6_Layer.eV6_InternalPlane6,
        TV6_Layer.eV6_InternalPlane7,
        TV6_Layer.eV6_InternalPlane8,
        TV6_Layer.eV6_InternalPlane9,
        TV6_Layer.eV6_InternalPlane10,
        TV6_Layer.eV6_InternalPlane11,
        TV6_Layer.eV6_InternalPlane12,
        TV6_Layer.eV6_InternalPlane13,
        TV6_Layer.eV6_InternalPlane14,
        TV6_Layer.eV6_InternalPlane15,
        TV6_Layer.eV6_InternalPlane16,
        TV6_Layer.eV6_DrillGuide,
        TV6_Layer.eV6_KeepOutLayer,
        TV6_Layer.eV6_Mechanical1,
        TV6_Layer.eV6_Mechanical2,
        TV6_Layer.eV6_Mechanical3,
        TV6_Layer.eV6_Mechanical4,
        TV6_Layer.eV6_Mechanical5,
        TV6_Layer.eV6_Mechanical6,
        TV6_Layer.eV6_Mechanical7,
        TV6_Layer.eV6_Mechanical8,
        TV6_Layer.eV6_Mechanical9,
        TV6_Layer.eV6_Mechanical10,
        TV6_Layer.eV6_Mechanical11,
        TV6_Layer.eV6_Mechanical12,
        TV6_Layer.eV6_Mechanical13,
        TV6_Layer.eV6_Mechanical14,
        TV6_Layer.eV6_Mechanical15,
        TV6_Layer.eV6_Mechanical16,
        TV6_Layer.eV6_DrillDrawing,
        TV6_Layer.eV6_MultiLayer,
        TV6_Layer.eV6_ConnectLayer);
}
