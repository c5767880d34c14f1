/*
 * Reads the pins of the current part of the open schematic library component and guesses their
 * layout style. It also places a generated body and pins into that library, or into a new library
 * saved to a file. Placement is wrapped in process and modify messages to the robot manager. Every
 * primitive it creates or removes is queued in undoList and sent as a registration message once
 * the primitives are back in the editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DXP;
using SCH;
using SchLibGenerationTool.Common.Raters;
using SchLibGenerationTool.Model;

namespace SchLibGenerationTool.Common.SchLib;

/// <summary>
/// ExistingComponent replaces the current part's pins, NewComponent always creates a component, and
/// NewPart switches to a part with no pins or adds one.
/// </summary>
public enum PlacementMode
{
    ExistingComponent,
    NewComponent,
    NewPart
}

public class SchLibManager
{
    /// <summary>
    /// Robot manager message codes: process start and end bracket a whole placement, and begin and
    /// end modify bracket the changes to one component.
    /// </summary>
    private const ushort PrimitiveRegistrationMessage = 1;
    private const ushort BeginModifyMessage = 2;
    private const ushort EndModifyMessage = 3;
    private const ushort ProcessStartMessage = 8;
    private const ushort ProcessEndMessage = 9;

    private ISch_ServerInterface server;
    /// <summary>
    /// Null when the current document is not a schematic library; PlaceSymbol replaces it when it
    /// is given a file name.
    /// </summary>
    private ISch_Lib library;
    /// <summary>
    /// Primitives created or removed during one placement, each held once; ApplyUndo sends them and
    /// then empties the list.
    /// </summary>
    private readonly List<ISch_BasicContainer> undoList = new List<ISch_BasicContainer>();

    public SchLibManager()
    {
        server = SCH.GlobalVars.SchServer;
        library = server.GetCurrentSchDocument() as ISch_Lib;
    }

    /// <summary>
    /// Returns null when there is no library or no current component. Otherwise it returns the
    /// current part's pins in sorted order, with Position counted from 1. The style is guessed only
    /// when at least one pin exists.
    /// </summary>
    public PinsInfo GetPinsOfExistsComponent()
    {
        var currentComponent = library?.GetState_Current_SchComponent();
        if (currentComponent is null)
            return null;

        var schPins = new List<ISch_Pin>();
        var rightSide = new SortedList<string, int>();

        currentComponent.ItemAction<ISch_Pin>(TObjectId.ePin, m =>
        {
            if (m.GetState_OwnerPartId() == currentComponent.GetState_CurrentPartID())
            {
                schPins.Add(m);
            }
            return false;
        });

        // Sorts by side in enum order, then along each side: left pins by falling Y, bottom pins
        // by rising X, right pins by rising Y and top pins by falling X.
        schPins.Sort((a, b) =>
        {
            var sidesA = a.GetState_Orientation().ConvertSide();
            var sidesB = b.GetState_Orientation().ConvertSide();
            var result = sidesA.CompareTo(sidesB);
            if (result == 0)
            {
                switch (sidesA)
                {
                    case Sides.Left:
                        return b.GetState_Location().GetY().CompareTo(a.GetState_Location().GetY());
                    case Sides.Bottom:
                        return a.GetState_Location().GetX().CompareTo(b.GetState_Location().GetX());
                    case Sides.Right:
                        return a.GetState_Location().GetY().CompareTo(b.GetState_Location().GetY());
                    case Sides.Top:
                        return b.GetState_Location().GetX().CompareTo(a.GetState_Location().GetX());
                }
            }
            return result;
        });

        var pins = new List<Pin>();
        for (var i = 0; i < schPins.Count; i++)
        {
            var schPin = schPins[i];
            var side = schPin.GetState_Orientation().ConvertSide();
            var pin = new Pin
            {
                Side = side,
                Designator = schPin.GetState_Designator(),
                DisplayName = schPin.GetState_Name(),
                Description = schPin.GetState_Description(),
                ElectricalType = schPin.GetState_Electrical(),
                Position = i + 1
            };
            pins.Add(pin);
            // Keeps only the first right pin with a given designator, because SortedList.Add
            // throws on a duplicate key.
            if (side == Sides.Right && !rightSide.ContainsKey(pin.Designator))
            {
                var point = schPin.GetState_Location();
                rightSide.Add(pin.Designator, point.GetY());
            }
        }

        var pinsInfo = new PinsInfo
        {
            Pins = pins
        };

        if (schPins.Count > 0)
            pinsInfo.PinLayoutStyle = DefinePinLayoutStyles(pins, rightSide);

        return pinsInfo;
    }

    /// <summary>
    /// All pins on the left gives SingleInLine. Lacking either left or right pins gives Manual.
    /// Left and right plus any top or bottom pin gives QuadSide. Left and right only are then told
    /// apart by the right-side pins.
    /// </summary>
    private static PinLayoutStyles DefinePinLayoutStyles(List<Pin> list, SortedList<string, int> rights)
    {
        if (list.Any(m => m.Side != Sides.Left))
        {
            if (list.Any(m => m.Side == Sides.Left))
            {
                if (list.Any(m => m.Side == Sides.Right))
                {
                    if (list.Any(m => m.Side is Sides.Top or Sides.Bottom))
                    {
                        return PinLayoutStyles.QuadSide;
                    }

                    // Takes the right-pin Y values in designator order; DualInLine when the last
                    // designator lies at a greater Y than the first. A single right pin makes the
                    // two equal, so it falls through.
                    var ds = rights.OrderBy(m => m.Key).Select(m => m.Value).ToList();
                    if (ds.Last() > ds.First())
                        return PinLayoutStyles.DualInLine;

                    // Compares the designator of the last left pin in sorted order ordinally with
                    // that of the first right pin; greater gives Connector, anything else gives
                    // ConnectorZigZag.
                    if (string.CompareOrdinal(list.Last(m => m.Side == Sides.Left).Designator, list.First(m => m.Side == Sides.Right).Designator) > 0)
                        return PinLayoutStyles.Connector;

                    return PinLayoutStyles.ConnectorZigZag;
                }
            }
            return PinLayoutStyles.Manual;
        }

        return PinLayoutStyles.SingleInLine;
    }

    /// <summary>
    /// With a file name, the symbol goes into a new library, which is saved, opened and shown, and
    /// which remains in the library field afterwards. Both paths end with a zoom.
    /// </summary>
    public void PlaceSymbol(PinsInfo pinsInfo, PlacementMode placementMode, string fileName)
    {
        if (!string.IsNullOrEmpty(fileName))
        {
            library = server.CreateSchLibrary();
        }
        PlaceInternal(pinsInfo, placementMode, server, library);
        if (!string.IsNullOrEmpty(fileName))
        {
            library.SaveToFile(fileName);
            var newDoc = DXP.GlobalVars.Client.OpenDocument("SCHLIB", fileName);
            if (newDoc is not null)
                DXP.GlobalVars.Client.ShowDocument(newDoc);
        }
        ZoomToDocLib();
    }

    /// <summary>
    /// Order: process start, pull primitives back from the editor, prepare the component and part,
    /// add the rectangle and pins, push primitives to the editor, send registrations, then end
    /// modify, end process and repaint.
    /// </summary>
    private void PlaceInternal(PinsInfo pinsInfo, PlacementMode placementMode, ISch_ServerInterface server, ISch_Lib library)
    {
        var manager = server.GetState_RobotManager();
        manager.SendMessage(library, SCHConstant.BroadCast, ProcessStartMessage, SCHConstant.NoEventData);
        library.TransferComponentsPrimitivesBackFromEditor();

        var factory = new SchFactory(server, library.GetState_UnitSystem());
        var component = library.GetState_Current_SchComponent();

        // With no current component every mode creates one; begin modify is sent only once the
        // component exists.
        if (component is null || placementMode == PlacementMode.NewComponent)
        {
            component = AddComponent(factory);
            manager.SendMessage(component, SCHConstant.BroadCast, BeginModifyMessage, SCHConstant.NoEventData);
        }
        else
        {
            manager.SendMessage(component, SCHConstant.BroadCast, BeginModifyMessage, SCHConstant.NoEventData);
            switch (placementMode)
            {
                case PlacementMode.ExistingComponent:
                    {
                        // An empty current part is reused as it is; otherwise its pins are removed
                        // first.
                        if (IsCurrentPartEmpty())
                            break;
                        ClearCurrentPartPins(component);
                        break;
                    }
                case PlacementMode.NewPart:
                    {
                        FindEmptyPartOrAdd(component);
                        break;
                    }
            }
        }

        var calcEngine = new CalcEngine(pinsInfo, server.CreateDocumentPainter(), factory);

        var rectangle = factory.AddOrUpdateRect(component, calcEngine);
        RegistrationUndo(rectangle);

        AddPins(pinsInfo, factory, calcEngine, component);

        library.TransferComponentsPrimitivesToEditor();

        ApplyUndo(manager, library);

        manager.SendMessage(component, SCHConstant.BroadCast, EndModifyMessage, SCHConstant.NoEventData);
        manager.SendMessage(library, SCHConstant.BroadCast, ProcessEndMessage, SCHConstant.NoEventData);
        library.GraphicallyInvalidate();
    }

    /// <summary>
    /// Only pins count: true when there is no library or component, or when no pin belongs to the
    /// library's current part id.
    /// </summary>
    public bool IsCurrentPartEmpty()
    {
        if (library?.GetState_Current_SchComponent() is not { } component)
        {
            return true;
        }
        var currentPartId = library.GetState_CurrentSchComponentPartId();
        return !component.GetList<ISch_GraphicalObject>(new TObjectSet { TObjectId.ePin }).Where(go => go.GetState_OwnerPartId() == currentPartId).Any();
    }

    /// <summary>
    /// Gives the new component a unique library reference, adds it to the library, makes it current
    /// and refreshes the editor.
    /// </summary>
    private ISch_Component AddComponent(SchFactory factory)
    {
        var addedComponent = factory.CreateComponent();
        addedComponent.SetState_LibReference(factory.GenerateUniqueComponentName(library));
        library.AddSchComponent(addedComponent); // To add a component to Library browser
        library.SetState_Current_SchComponent(addedComponent);

        library.Notify_FullUpdate(); // Refresh Editor
        return addedComponent;
    }

    /// <summary>
    /// Removes every pin of the current part and queues each one for registration; returns at once
    /// when the part has none.
    /// </summary>
    private void ClearCurrentPartPins(ISch_Component component)
    {
        var currentPartId = library.GetState_CurrentSchComponentPartId();
        var pinsByCurrentParts = component.GetList<ISch_GraphicalObject>(new TObjectSet { TObjectId.ePin })
            .Where(go => go.GetState_OwnerPartId() == currentPartId);
        if (!pinsByCurrentParts.Any())
            return;

        foreach (var schGraphicalObject in pinsByCurrentParts)
        {
            component.RemoveSchObject(schGraphicalObject);
            RegistrationUndo(schGraphicalObject);
        }
    }

    /// <summary>
    /// Makes the first part with no pins current; with three parts and pins only in part 1, part 2
    /// is chosen. If every part has pins, a part is added and selected.
    /// </summary>
    private void FindEmptyPartOrAdd(ISch_Component component)
    {
        var currentPartId = library.GetState_CurrentSchComponentPartId();
        var pins = component.GetList<ISch_GraphicalObject>(new TObjectSet { TObjectId.ePin });
        for (var partId = 1; partId <= component.GetState_PartCountNoPart0(); partId++)
        {
            if (!pins.Where(m => m.GetState_OwnerPartId() == partId).Any())
            {
                library.SetState_CurrentSchComponentPartId(partId);
                library.Notify_FullUpdate();
                return;
            }
        }

        component.AddPart();
        library.SetState_CurrentSchComponentPartId(component.GetState_PartCountNoPart0());
        library.Notify_FullUpdate();
    }

    private void ZoomToDocLib()
    {
        var emptyParams = string.Empty;
        Utils.SetParamterValue(ref emptyParams, @"Action", @"All");
        var currentView = DXP.GlobalVars.Client.GetCurrentView();
        Utils.RunCommand("SCH:Zoom", emptyParams, currentView);
    }

    /// <summary>
    /// Each pin joins the component's current part and display mode and is queued for registration.
    /// </summary>
    private void AddPins(PinsInfo pinsInfo, SchFactory factory, CalcEngine calcEngine, ISch_Component component)
    {
        foreach (var pin in pinsInfo.Pins)
        {
            var factoryPin = factory.CreatePin(pin, calcEngine);
            factoryPin.SetState_OwnerPartId(component.GetState_CurrentPartID());
            factoryPin.SetState_OwnerPartDisplayMode(component.GetState_DisplayMode());
            component.AddSchObject(factoryPin);
            RegistrationUndo(factoryPin);
        }
    }

    /// <summary>
    /// Sends each queued primitive to the library with the registration message, then clears the
    /// list so the next placement starts empty.
    /// </summary>
    private void ApplyUndo(ISch_RobotManager robotManager, ISch_Lib currentLib)
    {
        foreach (var schBasicContainer in undoList)
        {
            robotManager.SendMessage(currentLib, null, PrimitiveRegistrationMessage, schBasicContainer);
        }
        undoList.Clear();
    }

    private void RegistrationUndo(ISch_BasicContainer obj)
    {
        if (undoList.Contains(obj))
            return;
        undoList.Add(obj);
    }
}
