/*
 * Saves the pin function settings of a component before an update from the library and reapplies
 * them afterwards. The PinFunctionsState constructor records each first-level pin that has
 * selected or defined functions. For each such pin it keeps the hide-name flag and copies of both
 * function lists, keyed by PinInfo. RestoreStateAfterUpdateFromLibrary looks up pins by the same
 * key and restores the flag. It refills defined functions only when the library left them empty,
 * and reselects saved selections that are still defined. Construct the state before the update and
 * call restore after it.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils;

/// <summary>
/// Both lists are copied into new objects, so later edits to the pin do not change the snapshot.
/// </summary>
public struct PinFunctionsData
{
    public bool HidePinNameAsFunction { get; }
    public ISchDataPinFunctions SelectedPinFunctions { get; }
    public ISchDataPinFunctions DefinedPinFunctions { get; }

    public PinFunctionsData(bool hidePinNameAsFunction, ISchDataPinFunctions selectedFunctions, ISchDataPinFunctions definedFunctions)
    {
        HidePinNameAsFunction = hidePinNameAsFunction;

        SelectedPinFunctions = new SchDataPinFunctions(); 
        SelectedPinFunctions.CopyFrom(selectedFunctions);
        
        DefinedPinFunctions = new SchDataPinFunctions();
        DefinedPinFunctions.CopyFrom(definedFunctions);
    }
}

public class PinFunctionsState
{
    /// <summary>
    /// Pins with equal keys overwrite each other, so the last one read is kept.
    /// </summary>
    private readonly Dictionary<PinInfo, PinFunctionsData> pinsFunctions = new Dictionary<PinInfo, PinFunctionsData>();

    public PinFunctionsState(SchComponent schComponent)
    {
        foreach (var obj in schComponent.DataObject.GetObjects<ISchPin>(TLookupDepth.eLookupFirstLevel, schComponent.GetPinType()))
        {
            if (obj is SchPin schPin)
            {
                var dataPin = schPin.DataObject;

                var hidePinNameAsFunction = dataPin.GetHidePinNameAsFunction();
                var selectedFunctions = dataPin.GetSelectedFunctions();
                var definedFunctions = dataPin.GetDefinedFunctions();

                // Pins without any functions are not stored, so restore leaves them alone.
                if (selectedFunctions.GetFunctionCount() > 0 || definedFunctions.GetFunctionCount() > 0)
                {
                    pinsFunctions[new PinInfo(dataPin)] = new PinFunctionsData(hidePinNameAsFunction, selectedFunctions, definedFunctions);
                }
            }
        }
    }

    public void RestoreStateAfterUpdateFromLibrary(SchComponent schComponent)
    {
        // The hover cache is cleared before pin functions change.
        schComponent.GetState_AlternatePinFunctionHover().ClearHoverCache();

        foreach (var obj in schComponent.DataObject.GetObjects<ISchPin>(TLookupDepth.eLookupFirstLevel, schComponent.GetPinType()))
        {
            if (obj is SchPin schPin && pinsFunctions.TryGetValue(new PinInfo(schPin.DataObject), out var data))
            {
                schPin.SetState_HidePinNameAsFunction(data.HidePinNameAsFunction);

                var definedFunctions = schPin.DataObject.GetDefinedFunctions();
                // Functions defined by the library take precedence; the saved set is used only
                // when the library defines none.
                if (definedFunctions.GetFunctionCount() == 0)
                {
                    definedFunctions.CopyFrom(data.DefinedPinFunctions);
                }

                // The selection is cleared even if no saved function is added back.
                schPin.ClearSelectedFunctions();
                
                // Function indices are 1-based.
                for (var i = 1; i <= data.SelectedPinFunctions.GetFunctionCount(); i++)
                {
                    var function = data.SelectedPinFunctions.GetFunction(i);
                    // Example: saved selection A, B with library-defined A, C reselects only A.
                    if (definedFunctions.Contains(function))
                    {
                        schPin.AddSelectedFunction(function);
                    }
                }
            }
        }
    }
}

/// <summary>
/// Both constructors read the same four values, one from a data pin and one from a schematic pin,
/// so either form gives equal keys for the same pin. Null name or designator becomes empty, which
/// keeps equality and hashing from failing, and makes null and empty count as the same.
/// </summary>
public struct PinInfo : IEquatable<PinInfo>
{
    private readonly string pinName;
    private readonly string pinDesignator;
    private readonly int displayMode;
    private readonly int partId;

    public PinInfo(ISchDataPin dataPin)
    {
        pinName = dataPin.GetName() ?? string.Empty;
        pinDesignator = dataPin.GetDesignator() ?? string.Empty;
        displayMode = dataPin.GetOwnerPartDisplayMode();
        partId = dataPin.GetOwnerPartId();
    }

    public PinInfo(ISchPin schPin)
    {
        pinName = schPin.GetState_Name() ?? string.Empty;
        pinDesignator = schPin.GetState_Designator() ?? string.Empty;
        displayMode = schPin.GetState_OwnerPartDisplayMode();
        partId = schPin.GetState_OwnerPartId();
    }

    public bool Equals(PinInfo other)
    {
        return pinName == other.pinName && pinDesignator == other.pinDesignator && displayMode == other.displayMode && partId == other.partId;
    }

    public override bool Equals(object obj)
    {
        return obj is PinInfo other && Equals(other);
    }

    public override int GetHashCode()
    {
        // Combines the fields with multiply-by-397 and XOR, using the same fields as Equals so
        // that equal keys hash alike.
        return (((pinName.GetHashCode() * 397) ^ pinDesignator.GetHashCode()) * 397 ^ displayMode) * 397 ^ partId;
    }
}
