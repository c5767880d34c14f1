/*
 * Static extension helpers shared by the PCB change appliers. They navigate comparison results by
 * finding collection differences and expanding them into object differences. They reorder property
 * values so chosen names come first or last, parse space-separated coordinate strings, and rank
 * differences by change kind and object kind. Others split compound handles and turn JSON geometry
 * into polygon, board outline, region, arc and geometric polygon shapes through the serializer and
 * geometry converter from Factory. The rest build wire loops, map enum values by name, attach
 * primitives to parent groups and clear the last state of each board primitive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using Melnotro.Implementation.PcbObjectModel;
using Newtonsoft.Json;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_PCB;
using RT_PCB.Geometry;

namespace Melnotro.ChangesApplier.Pcb;

internal static class CommonHelper
{
    public static ICMP_CollectionPropertyDifference FindCollectionDifferenceByName(
        this IEnumerable<ICMP_PropertyDifference> propDifferences, string propName)
    {
        // Returns the first collection difference with that name, or null when there is none;
        // non-collection differences with the same name are skipped.
        return propDifferences.Where(p => p is ICMP_CollectionPropertyDifference collectionDifference
                                          && collectionDifference.GetName() == propName)
            .Cast<ICMP_CollectionPropertyDifference>()
            .FirstOrDefault();
    }

    public static IEnumerable<ICMP_ObjectDifference> ExpandCollection(
        this ICMP_CollectionPropertyDifference collectionDifference)
    {
        // Lazy: nothing is read until enumeration, and the count is fetched again on each pass of
        // the loop.
        for (var i = 0; i < collectionDifference.GetObjectDifferenceCount(); i++)
        {
            yield return collectionDifference.GetObjectDifference(i);
        }
    }

    private static int GetPropValueOrder(ICMP_PropertyValue propValue, List<string> propsToSort)
    {
        // IndexOf gives -1 for names not listed, so after adding 1, unlisted properties get 0 and
        // listed ones get 1 to n in the order given.
        return propsToSort.IndexOf(propValue.GetName()) + 1;
    }

    private static IEnumerable<ICMP_PropertyValue> GetSorted(
        this IEnumerable<ICMP_PropertyValue> propertyValues, bool ascendingOrder, params string[] propsToSort)
    {
        var propsToSortList = new List<string>(propsToSort);
        var resultList = propertyValues.ToList();
        // List.Sort is not stable, so properties sharing an order value, such as all unlisted
        // ones, may come out in any relative order.
        resultList.Sort((p1, p2) =>
        {
            var objOrder1 = GetPropValueOrder(p1, propsToSortList);
            var objOrder2 = GetPropValueOrder(p2, propsToSortList);
            if (ascendingOrder)
            {
                return objOrder1.CompareTo(objOrder2);
            }

            // Descending order puts listed names first but reversed. With names "A", "B", B gets 2
            // and A gets 1, so B comes before A, followed by the unlisted zeros.
            return objOrder2.CompareTo(objOrder1);
        });
        return resultList;
    }

    public static IEnumerable<ICMP_PropertyValue> PutPropertiesAtStart(
        this IEnumerable<ICMP_PropertyValue> propertyValues, params string[] propsToSort)
    {
        // Listed names lead, with the last-listed name first, as traced in GetSorted.
        return propertyValues.GetSorted(false, propsToSort);
    }

    public static IEnumerable<ICMP_PropertyValue> PutPropertiesAtEnd(
        this IEnumerable<ICMP_PropertyValue> propertyValues, params string[] propsToSort)
    {
        // Ascending order puts the unlisted properties first, followed by the listed ones in the
        // order given.
        return propertyValues.GetSorted(true, propsToSort);
    }

    public static bool ParseLocationString(string s, out double x, out double y)
    {
        // Example: s = "385.292mil 98.7874mil"
        var splitted = s?.Split(' ').ToArray();
        // Splits on single spaces, and tokens beyond the second are ignored. A null string gives a
        // null array, which fails the pattern check.
        if (splitted is {Length: >= 2} && MathHelper.TryConvertToDouble(splitted[0], out x)
                                       && MathHelper.TryConvertToDouble(splitted[1], out y))
        {
            return true;
        }

        // On any failure both outputs are reset to 0, even if the first token parsed.
        x = 0;
        y = 0;
        return false;
    }

    public static bool ParseRectString(string s, out double x1, out double y1, out double x2, out double y2)
    {
        // Example: s = "385.292mil 98.7874mil 450.416mil 170.709mil"
        var splitted = s?.Split(' ').ToArray();
        // Needs at least four tokens, parsed in the order x1, y1, x2, y2; extra tokens are ignored
        // and any failure zeroes all four outputs.
        if (splitted is {Length: >= 4} && MathHelper.TryConvertToDouble(splitted[0], out x1)
                                 && MathHelper.TryConvertToDouble(splitted[1], out y1)
                                 && MathHelper.TryConvertToDouble(splitted[2], out x2)
                                 && MathHelper.TryConvertToDouble(splitted[3], out y2))
        {
            return true;
        }

        x1 = 0;
        y1 = 0;
        x2 = 0;
        y2 = 0;
        return false;
    }


    public static int GetChangeKindPriority(this ICMP_ObjectDifference diff)
    {
        // Removals rank 0, updates 1, additions 2, and any other kind 100.
        switch (diff.GetChangesKind())
        {
            case TCMP_ChangesKind.Removed:
                return 0;
            case TCMP_ChangesKind.Updated:
                return 1;
            case TCMP_ChangesKind.Added:
                return 2;
            default:
                return 100;
        }
    }

    public static int GetObjectKindPriority(this ICMP_ObjectDifference diff)
    {
        // Values 0 to 13 cover the generic kinds and 15 to 30 the specific ones. 14 is left for
        // the Rules group, and anything else gets 100.
        switch (diff.GetObjectKind())
        {
            // Generic notation
            case "Substack":
                return 0;
            case "Layer":
                return 1;
            case "MechanicalLayerPair":
                return 2;
            case "MechanicalLayer":
                return 3;
            case "BoardShape":
                return 4;
            case "SplitLine":
                return 5;
            case "BoardRegion":
                return 6;
            case "BendingLine":
                return 7;
            case "ImpedanceProfile":
                return 8;
            case "TraceImpedance":
                return 9;
            case "Net":
                return 10;
            case "ObjectClass":
                return 11;
            case "DesignChannel":
                return 12;
            case "Union":
                return 13;

            // Specific notation
            case "DifferentialPair":
                return 15;
            case "Component":
                return 16;
            case "Pad":
                return 17;
            case "Track":
                return 18;
            case "Arc":
                return 19;
            case "DrillTable":
                return 20;
            case "DrillTableColumn":
                return 21;
            case "LayerStackTable":
                return 22;
            case "LayerStackTableColumn":
                return 23;
            case "Region":
                return 24;
            case "Via":
                return 25;
            case "PolygonPour":
                return 26;
            case "ViaShielding":
                return 27;
            case "ViaStitching":
                return 28;
            case "WirebondTemplate":
                return 29;
            case "Wirebond":
                return 30;

            default:
                // Priority for all object belong to Rules group. We need to insert rules after
                // dataroom object classes (but before any explicit rules of the board creation)
                if (diff.GetObjectGroup() == "Rules")
                {
                    return 14;
                }

                // Objects with an unlisted kind outside the "Rules" group share rank 100. A Rules
                // object whose kind is listed above keeps that kind's rank, because kinds are
                // matched first.
                return 100;
        }
    }


    /// <summary>
    /// Splits a string of brace-delimited parts joined by "}-{" into its parts, braces kept:
    /// "{a}-{b}" gives "{a}" and "{b}". A string without the separator comes back as one element,
    /// and null or empty gives null.
    /// </summary>
    public static string[] SplitGuid(string guid)
    {
        if (string.IsNullOrEmpty(guid))
        {
            return null;
        }

        var list = new List<string>();
        var startIndex = 0;
        do
        {
            // IndexOf points at the closing brace, so adding 1 makes endIndex the position just
            // after it, and a miss (-1) becomes 0. Trace for "{a}-{b}": the first pass has
            // endIndex 3, giving "{a}", and startIndex 4 skips the dash. The second pass finds
            // nothing, endIndex becomes 7, giving "{b}", and startIndex 8 ends the loop.
            var endIndex = guid.IndexOf("}-{", startIndex) + 1;
            if (endIndex == 0)
            {
                endIndex = guid.Length;
            }

            var part = guid.Substring(startIndex, endIndex - startIndex);
            list.Add(part);

            startIndex = endIndex + 1;
        } while (startIndex < guid.Length);

        return list.ToArray();
    }

    public static bool SplitTableColumnHandle(string handle, out string tableHandle, out string tableColumnHandle)
    {
        tableHandle = null;
        tableColumnHandle = null;
        if (string.IsNullOrEmpty(handle))
        {
            return false;
        }

        // The last space separates the parts, so "T 1 C" gives table "T 1" and column "C". With no
        // space, both outputs stay null and false is returned.
        var idSplitter = handle.LastIndexOf(' ');
        if (idSplitter < 0)
        {
            return false;
        }

        tableColumnHandle = handle.Substring(idSplitter + 1, handle.Length - idSplitter - 1).Trim();
        tableHandle = handle.Substring(0, idSplitter).Trim();
        return true;
    }


    private static ICMP_CurvedPolygonGeometry GetCurvedPolygonGeometryFromJsonString(string jsonGeometryStr)
    {
        // Null or empty input returns null before the serializer is created.
        if (string.IsNullOrEmpty(jsonGeometryStr))
        {
            return null;
        }

        var jsonSerializer = Factory.CreatePCBObjectsSerializer();
        // The data may consist of several ICMP_CurvedPolygonGeometry structures (for example, board outline)
        // but we should process only the first structure. The other part of data will be processed later
        try
        {
            // Any exception from deserialization, or a result of another type, yields null.
            return jsonSerializer.Deserialize(jsonGeometryStr) as ICMP_CurvedPolygonGeometry;
        }
        catch (Exception ex)
        {
            return null;
        }
    }

    private static ICMP_PolygonGeometry GetGeometricPolygonGeometryFromJsonString(string jsonGeometryStr)
    {
        // Unlike the curved variant there is no empty-string check here, but an exception from the
        // serializer still ends as null.
        var jsonSerializer = Factory.CreatePCBObjectsSerializer();
        // The data may consist of several ICMP_PolygonGeometry structures (for example, Copper Pour)
        // but we should process only the first structure. The other part of data will be processed later
        try
        {
            return jsonSerializer.Deserialize(jsonGeometryStr) as ICMP_PolygonGeometry;
        }
        catch (Exception ex)
        {
            return null;
        }
    }

    private static ICMP_ArcGeometry GetArcGeometryFromJsonString(string jsonGeometryStr)
    {
        var jsonSerializer = Factory.CreatePCBObjectsSerializer();
        try
        {
            // Exceptions and results that are not arc geometry both yield null.
            return jsonSerializer.Deserialize(jsonGeometryStr) as ICMP_ArcGeometry;
        }
        catch (Exception ex)
        {
            return null;
        }
    }

    private static ICMP_PointList? GetPointListGeometryFromJsonString(string jsonGeometryStr)
    {
        var jsonSerializer = Factory.CreatePCBObjectsSerializer();
        try
        {
            // Point lists use the dedicated DeserializePointList call; exceptions give null.
            return jsonSerializer.DeserializePointList(jsonGeometryStr);
        }
        catch (Exception ex)
        {
            return null;
        }
    }

    public static bool SetGeometryFromJsonString(this IPCB_Polygon pcbPolygon, string jsonGeometryStr)
    {
        // If parsing fails, the polygon is left untouched and false is returned; the other
        // overloads behave the same way.
        var polygonGeometry = GetCurvedPolygonGeometryFromJsonString(jsonGeometryStr);
        if (polygonGeometry == null)
        {
            return false;
        }

        // The converter is created without a client here, as in the geometric polygon overload;
        // the board outline, region and arc overloads pass one.
        var geometryConverter = Factory.CreateGeometryConverter(null);
        geometryConverter.SetPCBPolygonGeometry(pcbPolygon, polygonGeometry);

        return true;
    }

    public static bool SetGeometryFromJsonString(this IPCB_BoardOutline pcbBoardOutline, IClient client, string jsonGeometryStr)
    {
        var polygonGeometry = GetCurvedPolygonGeometryFromJsonString(jsonGeometryStr);
        if (polygonGeometry == null)
        {
            return false;
        }

        var geometryConverter = Factory.CreateGeometryConverter(client);
        geometryConverter.SetPCBBoardOutlineGeometry(pcbBoardOutline, polygonGeometry);

        return true;
    }

    public static bool SetGeometryFromJsonString(this IPCB_Region pcbRegion, IClient client, string jsonGeometryStr)
    {
        var polygonGeometry = GetCurvedPolygonGeometryFromJsonString(jsonGeometryStr);
        if (polygonGeometry == null)
        {
            return false;
        }

        var geometryConverter = Factory.CreateGeometryConverter(client);
        geometryConverter.SetPCBRegionGeometryFromCurvedPoly(pcbRegion, polygonGeometry);

        return true;
    }

    public static bool SetGeometryFromJsonString(this IPCB_Arc pcbArc, IClient client, string jsonGeometryStr)
    {
        var arcGeometry = GetArcGeometryFromJsonString(jsonGeometryStr);
        if (arcGeometry == null)
        {
            return false;
        }

        var geometryConverter = Factory.CreateGeometryConverter(client);
        // Arc geometry comes from the arc-specific parser, so JSON that is not arc geometry gives
        // null and false.
        geometryConverter.SetPCBArcGeometry(pcbArc, arcGeometry);
        
        return true;
    }

    public static bool SetGeometryFromJsonString(this IPCB_GeometricPolygon pcbGeometricPolygon, string jsonGeometryStr)
    {
        var polygonGeometry = GetGeometricPolygonGeometryFromJsonString(jsonGeometryStr);
        if (polygonGeometry == null)
        {
            return false;
        }

        var geometryConverter = Factory.CreateGeometryConverter(null);
        geometryConverter.SetPCBGeometricPolygonGeometry(pcbGeometricPolygon, polygonGeometry);

        return true;
    }

    public static IPCB_WireLoop CreateWireLoopFromJsonString(this IPCB_WirebondTemplateFactory templateFactory,
        string wireLoopStr)
    {
        // The JSON is mapped onto PcbWireLoop with Newtonsoft, and its WirebondStandard selects
        // the builder.
        var jsonWireLoop = JsonConvert.DeserializeObject<PcbWireLoop>(wireLoopStr);
        // Only a builder that is an IPCB_WireLoopJedecBuilder is handled; any other builder, or
        // none, reaches the NotImplementedException below.
        if (templateFactory.CreateWireLoopBuilder(jsonWireLoop.WirebondStandard)
            is IPCB_WireLoopJedecBuilder jedecBuilder)
        {
            // Missing angles default to 0, and the height goes through MathHelper.MilToCoord
            // before it is set.
            jedecBuilder.SetProperty_StartAngle(jsonWireLoop.StartAngle ?? 0);
            jedecBuilder.SetProperty_EndAngle(jsonWireLoop.EndAngle ?? 0);
            jedecBuilder.SetProperty_Height(MathHelper.MilToCoord(jsonWireLoop.Height));

            return jedecBuilder.GetWireLoop();
        }

        throw new NotImplementedException($"Not supported wireloop kind {jsonWireLoop.WirebondStandard}");
    }

    public static TTarget ConvertEnum<TSource, TTarget>(this TSource source, string sourcePrefix = null, string targetPrefix = null)
        where TSource : struct where TTarget : struct
    {
        // Maps by name, not by numeric value. The source member's name loses sourcePrefix if it
        // starts with it, gains targetPrefix, and is parsed case-insensitively: a member "eTop"
        // with sourcePrefix "e" and targetPrefix "k" is looked up as "kTop". Enum.Parse throws
        // ArgumentException when no target member has that name.
        var srcStr = source.ToString();
        if (!string.IsNullOrEmpty(sourcePrefix))
        {
            // A name that lacks sourcePrefix is used unchanged.
            if (srcStr.StartsWith(sourcePrefix))
            {
                srcStr = srcStr.Remove(0, sourcePrefix.Length);
            }
        }

        if (string.IsNullOrEmpty(targetPrefix))
        {
            return (TTarget) Enum.Parse(typeof(TTarget), srcStr, true);
        }

        return (TTarget) Enum.Parse(typeof(TTarget), targetPrefix + srcStr, true);
    }

    public static void AddChildIfNeeded(this object parent, IPCB_Primitive prim)
    {
        // Null and non-group parents are ignored, so callers can pass parentObject without
        // checking it.
        if (!(parent is IPCB_Group group))
        {
            return;
        }

        // Keeps the same primitive from being added to the group twice.
        if (group.GetGroupObjects().Contains(prim))
        {
            // already added
            return;
        }

        // For components, the name and comment primitives are compared by reference and are not
        // added as children.
        var pcbComponent = group as IPCB_Component;
        if (pcbComponent != null)
        {
            if (pcbComponent.GetState_Name() == prim || pcbComponent.GetState_Comment() == prim)
            {
                // Skip synthetic (hidden) reference
                return;
            }
        }

        group.AddPCBObject(prim);
    }
    
    public static void ClearPrimitivesLastState(this IPCB_Board board)
    {
        // Both filter arguments are null. Each object returned is cast to IPCB_Primitive3 and has
        // its last state cleared.
        var boardObjects = board.GetBoardObjects2(null, null);
        foreach (IPCB_Primitive? primitive in boardObjects)
        {
            (primitive as PCBInterfaces.IPCB_Primitive3).ClearLastState();
        }
    }
}
