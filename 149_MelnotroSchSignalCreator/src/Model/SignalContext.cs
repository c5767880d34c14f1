using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.SignalCreator.Extensions;
using Melnotro.Sch.SignalCreator.Signals;

namespace Melnotro.Sch.SignalCreator.Model;

/// <summary>
/// The SignalContext contains all information about pins or objects (ports, sheet entries, and net lables) that are visited when compiling a signal, which has name.
/// Context itself is useless without an instance of <see cref="SignalInfo"/>.
/// <br/>Also the SignalContext class contains a method to add or get unique pins and to sort pins by component designator and pin name.
/// </summary>
public class SignalContext 
{

    private readonly ObjectInfoCollection<PinInfo> pins = new(10);

    private readonly ObjectInfoCollection<ObjectInfo> objects = new(10);

    private SignalInfo? signal;

    /// <summary>
    /// An enumeration of all objects (ports, sheet entries, and net labels), which are visited when compiling
    /// </summary>
    public IReadOnlyObjectInfoCollection<ObjectInfo> Objects => objects;

    /// <summary>
    /// Counts pins and other objects together, duplicates included.
    /// </summary>
    public int ContentCount => objects.Count + pins.Count;

    public IEnumerable<BaseObjectInfo> Content => ObjectInfoCollection<BaseObjectInfo>.Concat<ObjectInfo, PinInfo>(objects, pins);

    /// <summary>
    /// Set once any added pin belongs to a multi-part owner; it never resets.
    /// </summary>
    private bool canContainDuplicatedPins;

    public virtual SignalType GetSignalType()
    {
        return SignalType.eNormal;
    }

    /// <summary>
    /// Gets collection of all visited pins in given signal group.
    /// </summary>
    /// <returns>Collection of all pins for this <see cref="SignalContext"/>.</returns>
    public IReadOnlyObjectInfoCollection<PinInfo> GetAllPins() => pins;
    
    /// <summary>
    /// Gets collection of all UNIQUE visited pins in given signal group.
    /// Only applicable for multi-sheet feature, when the single sheet is being used multiple times on a schematic page.
    /// </summary>
    /// <returns>Collection of all UNIQUE pins for this <see cref="SignalContext"/>.</returns>
    public IReadOnlyObjectInfoCollection<PinInfo> GetUniquePins(SignalUniquePinsQueryContext context)
    {
        // Without multi-part pins every pin is already unique, so the full collection is returned
        // directly.
        if (!canContainDuplicatedPins) return pins;
        
        // multipart cleanup logic
        context.BeginQuery(pins.Count);
        foreach (var pin in pins)
        {
            var pinDesignator = pin.GetDesignator();
            if (context.AddFirstOccurrence(pin, pinDesignator, out var uniquePin))
            {
                // first occurrence, just add the pin and continue with the next one
                context.AddPin(pin);
            }
            else
            {
                // some pin occurrence for this designator already exists
                var existingPinComponentIds = context.GetPinDesignatorToComponentsIdsList(pinDesignator);

                // handling legacy mode, when this list is not filled during the first occurrence
                if (existingPinComponentIds.Count == 0)
                {
                    // The first occurrence's owner id is added late so the comparison below still
                    // sees it.
                    existingPinComponentIds.Add(uniquePin!.Part.GetOwnerPart().Id);
                }

                var currentPinComponentId = pin.Part.GetOwnerPart().Id;
                // A repeated designator is kept only when it comes from a different owner
                // component; repeats from the same owner are dropped.
                if (!existingPinComponentIds.Contains(currentPinComponentId))
                {
                    context.AddPin(pin);
                    existingPinComponentIds.Add(currentPinComponentId);
                }
            }
        }
        // The result is held by the query context, so it is valid only until that context starts
        // another query.
        context.EndQuery();

        return context.GetPins();
    }

    /// <summary>
    /// Method to add a new pin to the signal group.
    /// </summary>
    /// <param name="newPin"></param>
    public void AddPin(PinInfo newPin)
    {
        // SetSignal must be called first; every added pin and object is tied to that one signal.
        if (signal == null)
        {
            throw new InvalidOperationException("There is no SignalInfo attached to this SignalContext.");
        }
        newPin.SetSignal(signal);

        pins.Add(newPin);

        this.canContainDuplicatedPins |= newPin.Value.OwnerObject.IsMultiPart();
    }

    /// <summary>
    /// Method to add a new object to the signal group.
    /// </summary>
    /// <param name="newObject"></param>
    private void AddObject(ObjectInfo newObject)
    {
        if (signal == null)
        {
            throw new InvalidOperationException("There is no SignalInfo attached to this SignalContext.");
        }

        newObject.SetSignal(signal);

        objects.Add(newObject);
    }

    /// <summary>
    /// Method to add all new objects to the signal group.
    /// </summary>
    /// <param name="newObjects"></param>
    public void AddObjects(IReadOnlyObjectInfoCollection<ObjectInfo> newObjects)
    {
        // Reserves room for all new objects at once to avoid repeated growth.
        objects.EnsureCapacity(objects.Count + newObjects.Count);
        foreach (var o in newObjects)
        {
            AddObject(o);
        }
    }

    /// <summary>
    /// Method to add all new objects to the signal group.
    /// </summary>
    public void AddObjects(VisitedObjectsManager visitedObjectsManager)
    {
        objects.EnsureCapacity(objects.Count + visitedObjectsManager.GetVisitedObjects().Count);
        foreach (var o in visitedObjectsManager.GetVisitedObjects())
        {
            AddObject(o);
        }
    }

    public void SetSignal(SignalInfo signal)
    {
        // A context can be attached to one signal only; a second call throws.
        if (this.signal != null)
        {
            throw new InvalidOperationException("There is already one SignalInfo attached to this SignalContext.");
        }
        this.signal = signal;
    }

    /// <summary>
    /// Method to sort all pins in this <see cref="SignalContext"/> by component designator and pin name.
    /// </summary>
    public void SortPins()
    {
        pins.Sort((pin1, pin2) => 
        {
            // Alphanumeric comparison orders "R2" before "R10"; ties fall back to the pin name.
            var comparisonResult = AlphaNumericComparatorFast.CompareStr(pin1.ComponentDesignator,
                pin2.ComponentDesignator);
            if (comparisonResult != 0)
            {
                return comparisonResult;
            }
            return AlphaNumericComparatorFast.CompareStr(pin1.PinName, pin2.PinName);
        });
    }

    /// <summary>
    /// Method to sort all objects in this <see cref="SignalContext"/> by type and location.
    /// </summary>
    public void SortObjects()
    {
        objects.Sort((object1, object2) =>          
        {
            // Object types first; subtraction is safe here because the type values are small.
            var comparisonResult = object1.Type - object2.Type;
            if (comparisonResult != 0)
            {
                return comparisonResult;
            }

            if (object1.Value is IConnectionItem connectionItem1 && 
                object2.Value is IConnectionItem connectionItem2)
            {
                return connectionItem1.Location.CompareTo(connectionItem2.Location);
            }

            // Objects without a connection location are ordered by schematic name,
            // case-sensitively.
            return string.Compare(object1.Value.GetSchematicName(), object2.Value.GetSchematicName(), StringComparison.Ordinal);
        });
    }
}
