/*
 * Works out the harness type, an inferred flag, a harness-object flag and, for ports and sheet
 * entries, a harness colour. A masked object returns its own harness type, not inferred, not a
 * harness object and the default colour. Otherwise the object's own values are the starting point.
 * A type found through an unmasked signal-harness connection link overrides the type and sets the
 * inferred flag. A port has two such links, so the calculator must choose between them. The colour
 * comes from the connected SignalHarness when it is not SignalHarnessEmpty.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Layer2Base.Design;
using RT_SchDataModel;
using SCHInterfaces;


namespace Melnotro.Sch.Core.Model.ScrapCompile;


public static class HarnessPropertiesCalculator
{
    /// <summary>
    /// Colour used for masked objects and for owners that do not carry a harness colour state.
    /// </summary>
    private const uint DefaultHarnessColor = 15187117u;


    public static (string HarnessType, bool IsInferred, bool IsHarnessObject, uint HarnessColor) 
        Calculate(Port port, SchematicData schematic)
    {
        if (schematic.IsMasked(port))
            return (port.GetHarnessType(), false, false, DefaultHarnessColor);


        var harnessType = port.GetHarnessType();
        var harnessTypeIsFromConnection = false;
        // An own non-empty type makes the object a harness object. The local helper also sets this
        // flag when a link is an unmasked signal harness, even if it yields no type.
        var isHarnessObject = harnessType.Length != 0;
        var harnessColor = port.SchData.GetOwner() is ISchPort schPort 
            ? schPort.GetState_HarnessColor()
            : DefaultHarnessColor;

        var link1HarnessType = TryGetLinkHarnessType(port.GetPin1().GetConnectionId(), out var link1Name, out var link1IsMasked);
        var link2HarnessType = TryGetLinkHarnessType(port.GetPin2().GetConnectionId(), out var link2Name, out var link2IsMasked);

        var connectionWithHarness = Layer2Id.Empty;
        
        // When both links give a type, a mixed precedence decides. Link 1 wins if it sorts lower
        // and is non-empty, or if link 2 is empty; otherwise link 2 wins. For example, "A" against
        // "B" picks link 1. If the names compare equal, link 1's name is used but no connection is
        // recorded, so the colour falls to the fallback branches below.
        if (link1HarnessType && link2HarnessType)
        {
            harnessTypeIsFromConnection = true;
            var compareResult = AlphaNumericComparatorFast.CompareStr(link1Name, link2Name);
            if (compareResult == 0)
                harnessType = link1Name;
            else if (compareResult < 0 && link1Name.Length != 0 || link2Name.Length == 0)
            {
                harnessType = link1Name;
                connectionWithHarness = port.GetPin1().GetConnectionId();
            }
            else
            {
                harnessType = link2Name;
                connectionWithHarness = port.GetPin2().GetConnectionId();
            }
        }
        else if (link1HarnessType)
        {
            harnessType = link1Name;
            harnessTypeIsFromConnection = true;
            connectionWithHarness = port.GetPin1().GetConnectionId();
        }
        else if (link2HarnessType)
        {
            harnessType = link2Name;
            harnessTypeIsFromConnection = true;
            connectionWithHarness = port.GetPin2().GetConnectionId();
        }


        // If a connection was chosen, only that connection can supply the colour. If it is not a
        // non-empty SignalHarness, the own colour stays. Otherwise the first unmasked non-empty
        // harness on pin 1, then pin 2, supplies the colour.
        if (connectionWithHarness != Layer2Id.Empty)
        {
            if (schematic.GetObject(connectionWithHarness) is SignalHarness connectionHarness
                && connectionHarness is not SignalHarnessEmpty)
                harnessColor = connectionHarness.Color;
        }
        else if (schematic.GetObject(port.GetPin1().GetConnectionId()) is SignalHarness link1Harness
            && link1Harness is not SignalHarnessEmpty
            && !link1IsMasked)
        {
            harnessColor = link1Harness.Color;
        }
        else if (schematic.GetObject(port.GetPin2().GetConnectionId()) is SignalHarness link2Harness
            && link2Harness is not SignalHarnessEmpty
            && !link2IsMasked)
        {
            harnessColor = link2Harness.Color;
        }


        return (harnessType, harnessTypeIsFromConnection, isHarnessObject, harnessColor);


        // The helper captures and changes isHarnessObject. It returns false with a null name when
        // the link is masked or not a signal harness. The masked flag it reports is reused by the
        // colour fallback above.
        bool TryGetLinkHarnessType(Layer2Id connectionId, out string connectionHarnessType, out bool isConnectionLinkMasked)
        {
            var connectionLink = schematic.GetConnectionLink(connectionId);
            isConnectionLinkMasked = connectionLink.IsMasked(schematic);
            if (!isConnectionLinkMasked && connectionLink.Is(ConnectionType.eSignalHarness))
            {
                isHarnessObject = true;
                return connectionLink.TryGetConnectedHarnessTypeToUse(schematic, true, out connectionHarnessType);
            }

            connectionHarnessType = null;
            return false;
        }
    }


    public static (string HarnessType, bool IsInferred, bool IsHarnessObject, uint HarnessColor) 
        Calculate(SheetEntry sheetEntry, SchematicData schematic)
    {
        // A sheet entry has a single connection, so no tie-breaking between links is needed.
        if (schematic.IsMasked(sheetEntry))
            return (sheetEntry.GetHarnessType(), false, false, DefaultHarnessColor);


        var harnessType = sheetEntry.GetHarnessType();
        var harnessTypeIsFromConnection = false;
        var isHarnessObject = harnessType.Length != 0;
        var harnessColor = sheetEntry.SchData.GetOwner() is ISchSheetEntry schSheetEntry
            ? schSheetEntry.GetState_HarnessColor()
            : DefaultHarnessColor;


        var connectionId = sheetEntry.GetConnectionId();
        var connectionLink = schematic.GetConnectionLink(connectionId);
        if (connectionLink.Is(ConnectionType.eSignalHarness) 
            && !connectionLink.IsMasked(schematic))
        {
            isHarnessObject = true;
            // The type is overridden only when the link yields one, but the colour is taken from
            // the harness regardless.
            if (connectionLink.TryGetConnectedHarnessTypeToUse(schematic, true, out var connectionHarnessType))
            {
                harnessType = connectionHarnessType;
                harnessTypeIsFromConnection = true;
            }
            
            if (schematic.GetObject(connectionId) is SignalHarness connectionHarness
                && connectionHarness is not SignalHarnessEmpty)
                harnessColor = connectionHarness.Color;
        }


        return (harnessType, harnessTypeIsFromConnection, isHarnessObject, harnessColor);
    }


    /// <summary>
    /// Same logic as the sheet entry version, but no colour is computed for harness entries.
    /// </summary>
    public static (string HarnessType, bool IsInferred, bool IsHarnessObject) 
        Calculate(HarnessEntry harnessEntry, SchematicData schematic)
    {
        if (schematic.IsMasked(harnessEntry))
            return (harnessEntry.GetHarnessType(), false, false);


        var harnessType = harnessEntry.GetHarnessType();
        var harnessTypeIsFromConnection = false;
        var isHarnessObject = harnessType.Length != 0;


        var connectionId = harnessEntry.GetConnectionId();
        var connectionLink = schematic.GetConnectionLink(connectionId);
        if (connectionLink.Is(ConnectionType.eSignalHarness) 
            && !connectionLink.IsMasked(schematic))
        {
            isHarnessObject = true;
            if (connectionLink.TryGetConnectedHarnessTypeToUse(schematic, true, out var connectionHarnessType))
            {
                harnessType = connectionHarnessType;
                harnessTypeIsFromConnection = true;
            }
        }


        return (harnessType, harnessTypeIsFromConnection, isHarnessObject);
    }
}
