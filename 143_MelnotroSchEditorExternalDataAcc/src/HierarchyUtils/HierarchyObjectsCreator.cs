/*
 * Builds schematic hierarchy objects from one another: a port from a sheet entry, a sheet entry
 * from a port, and a sheet symbol for a sheet file. Each method asks the ObjectsFactory singleton
 * for a global copy of the object type and returns null if none comes back. Otherwise it copies
 * direction, colours, name and harness type from the source object, then places the new object
 * below the ones already on its side. Callers pass the count of objects already on each side and
 * must keep those counts current between calls, or new objects land on the same spot. The
 * reversePortConnections flag swaps input and output between the two levels.
 */
using System;

using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;

using Melnotro.Sch.Editor.DataReader;

using Rt_Schematic;


using SCHInterfaces;





namespace Melnotro.Sch.Editor.ExternalDataAccess.HierarchyUtils;

public static class HierarchyObjectsCreator
{
    /// <summary>
    /// Each coordinate table is indexed by (int)unitSystem and has two entries, so only unit
    /// systems whose integer value is 0 or 1 can be looked up; any other value throws
    /// IndexOutOfRangeException in CreatePortForSheetEntry.
    /// </summary>
    private static readonly int[] LeftSidePortsLocationX = [10000000, 9842520];
    private static readonly int[] RightSidePortsLocationX = [40000000, 39370078];
    private static readonly int[] PortsGapY = [2000000, 1968504];

    ///<param name="portSide">
    ///When sheetEntry is on LeftSide, the corresponding port is on left side of SheetSymbol. Similarly for RightSide.
    ///This value is passed as output, because the port can be null, if it was not created properly.
    ///</param> 
    public static ISchPort? CreatePortForSheetEntry(ISchSheetEntry sheetEntry, bool reversePortConnections, int leftSidePortsCount, int rightSidePortsCount, 
                                                    out TLeftRightSide? portSide, TUnitSystem unitSystem)
    {
        var port = ObjectsFactory.Instance.GetGlobalCopy<ISchPort>(TObjectId.ePort, unitSystem);
        if (port is not null)
        {
            // The factory copy is reset to default state first, so nothing from an earlier use of
            // the copy carries over before the entry's values are applied.
            port.SetState_Default(unitSystem, true, false);

            // Input and output both get the left arrow style, and reversePortConnections only
            // swaps their IO type. Unspecified and bidirectional keep their type. Any other value
            // throws after the port has already been obtained.
            switch (sheetEntry.GetState_IOType())
            {
                case TPortIO.ePortUnspecified:
                    port.SetState_Style(TPortArrowStyle.ePortNone);
                    port.SetState_IOType(TPortIO.ePortUnspecified);
                    break;
                case TPortIO.ePortInput:
                    port.SetState_Style(TPortArrowStyle.ePortLeft);
                    port.SetState_IOType(reversePortConnections ? TPortIO.ePortOutput : TPortIO.ePortInput);
                    break;
                case TPortIO.ePortOutput:
                    port.SetState_Style(TPortArrowStyle.ePortLeft);
                    port.SetState_IOType(reversePortConnections ? TPortIO.ePortInput : TPortIO.ePortOutput);
                    break;
                case TPortIO.ePortBidirectional:
                    port.SetState_Style(TPortArrowStyle.ePortLeftRight);
                    port.SetState_IOType(TPortIO.ePortBidirectional);
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled TPortIO value: {sheetEntry.GetState_IOType()}.");
            }

            int portPositionX;
            int portPositionY;
            // Any side other than eRightSide is treated as left. With leftSidePortsCount 2 and
            // unit system 0, X = 10000000 and Y = -(2+1)*2000000 = -6000000, so each further port
            // sits one gap lower.
            if (sheetEntry.GetState_Side() is TLeftRightSide.eRightSide)
            {
                portPositionX = RightSidePortsLocationX[(int)unitSystem];
                portPositionY = -(rightSidePortsCount + 1) * PortsGapY[(int)unitSystem];
                portSide = TLeftRightSide.eRightSide;
            }
            else
            {
                portPositionX = LeftSidePortsLocationX[(int)unitSystem];
                portPositionY = -(leftSidePortsCount + 1) * PortsGapY[(int)unitSystem];
                portSide = TLeftRightSide.eLeftSide;
            }
            port.SetState_Location(new() { X = portPositionX, Y = portPositionY });

            port.SetState_TextColor(sheetEntry.GetState_TextColor());
            port.SetState_FontId(sheetEntry.GetState_TextFontID());
            port.SetState_Color(sheetEntry.GetState_Color());
            port.SetState_AreaColor(sheetEntry.GetState_AreaColor());
            port.SetState_Name(sheetEntry.GetState_Name());
            
            port.SetState_HarnessType(sheetEntry.GetState_HarnessType());
        }
        else
        {
            // portSide is an out parameter and must be assigned on every path; null tells the
            // caller that no port was made and that no side count should change.
            portSide = null;
        }


        return port;
    }


    /// <summary>
    /// Unlike the port case, the side here is derived from the port direction. A non-reversed input
    /// goes to the right side and a non-reversed output to the left, and reversal swaps both side
    /// and IO type. Unspecified and bidirectional ports always go to the left.
    /// </summary>
    public static ISchSheetEntry? CreateSheetEntryForPort(ISchPort port, bool reversePortConnections, int sheetEntryGridSize,
                                                          int leftSideSheetEntriesCount, int rightSideSheetEntriesCount, TUnitSystem unitSystem)
    {
        var se = ObjectsFactory.Instance.GetGlobalCopy<ISchSheetEntry>(TObjectId.eSheetEntry, unitSystem);

        if (se is not null)
        {
            switch (port.GetState_IOType())
            {
                case TPortIO.ePortUnspecified:
                    se.SetState_Side(TLeftRightSide.eLeftSide);
                    se.SetState_Style(TPortArrowStyle.ePortNone);
                    se.SetState_IOType(TPortIO.ePortUnspecified);
                    break;
                case TPortIO.ePortInput:
                    se.SetState_Style(TPortArrowStyle.ePortLeft);
                    if (reversePortConnections)
                    {
                        se.SetState_Side(TLeftRightSide.eLeftSide);
                        se.SetState_IOType(TPortIO.ePortOutput);
                    }
                    else
                    {
                        se.SetState_Side(TLeftRightSide.eRightSide);
                        se.SetState_IOType(TPortIO.ePortInput);
                    }
                    break;
                case TPortIO.ePortOutput:
                    se.SetState_Style(TPortArrowStyle.ePortLeft);
                    if (reversePortConnections)
                    {
                        se.SetState_Side(TLeftRightSide.eRightSide);
                        se.SetState_IOType(TPortIO.ePortInput);
                    }
                    else
                    {
                        se.SetState_Side(TLeftRightSide.eLeftSide);
                        se.SetState_IOType(TPortIO.ePortOutput);
                    }
                    break;
                case TPortIO.ePortBidirectional:
                    se.SetState_Side(TLeftRightSide.eLeftSide);
                    se.SetState_Style(TPortArrowStyle.ePortLeftRight);
                    se.SetState_IOType(TPortIO.ePortBidirectional);
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled TPortIO value: {port.GetState_IOType()}.");
            }

            // The count for the side chosen just above is used. For example, on the right with 3
            // existing entries and sheetEntryGridSize 100, the distance from the top is (3+1)*100
            // = 400.
            var sheetEntriesCount = se.GetState_Side() is TLeftRightSide.eLeftSide ? leftSideSheetEntriesCount : rightSideSheetEntriesCount;
            se.SetState_DistanceFromTop((sheetEntriesCount + 1) * sheetEntryGridSize);

            se.SetState_TextColor(port.GetState_TextColor());
            se.SetState_Color(port.GetState_Color());
            se.SetState_AreaColor(port.GetState_AreaColor());
            se.SetState_Name(port.GetState_Name());
            
            se.SetState_HarnessType(port.GetState_HarnessType());
        }

        return se;
    }

    public static ISchSheetSymbol? CreateSheetSymbol(TSheetSymbolType symbolType, string sheetFileName, string entityName, string? designItemId,
                                                     string? sourceLibraryName, TUnitSystem unitSystem)
    {
        // The symbol gets its type, file name and sheet name, then the design item id and source
        // library, which may be null. ResetUniqueIds is called once all of these are set.
        var ss = ObjectsFactory.Instance.GetGlobalCopy<ISchSheetSymbol>(TObjectId.eSheetSymbol, unitSystem);
        if (ss is not null)
        {
            ss.ChangeSymbolType(symbolType);
            ss.GetState_SheetFileName().SetState_Text(sheetFileName);
            // The sheet name is "U_" followed by entityName, or by sheetFileName when entityName
            // is empty. For example, entityName "" and file "cpu" give "U_cpu".
            ss.GetState_SheetName().SetState_Text("U_" + (entityName.Length is not 0 ? entityName : sheetFileName));
            ss.SetState_DesignItemId(designItemId);
            ss.SetState_SourceLibraryName(sourceLibraryName);
            ss.ResetUniqueIds();
        }

        return ss;
    }
}
