/*
 * Applies comparison differences of kind "Accordion" to the destination board by creating,
 * deleting and recreating smart-union accordion objects. Additions go through AddOrModifyObject.
 * It needs a non-empty handle and a non-empty "Geometry" property, picks the single or
 * differential-pair union type from the last character of that geometry, creates the union, then
 * deserializes the geometry into it. Only accordions created by this instance are remembered in
 * accordionsDict, so removals and updates can reach only those. An update is a removal followed by
 * a fresh addition under the same handle.
 */
using Differences.Interfaces;
using TeldeZa.Helpers;
using Newtonsoft.Json;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using PCBInterfaces;

namespace Melnotro.ChangesApplier.Pcb.Appliers;

using RT_ClientServerInterface;

internal class AccordionChangesApplier : BaseChangesApplier
{
    /// <summary>
    /// Accordions added by this applier, keyed by handle, so later removals and updates can find
    /// them.
    /// </summary>
    private Dictionary<string, IPCB_Accordion2> accordionsDict = new Dictionary<string, IPCB_Accordion2>();

    public AccordionChangesApplier(IClient client, ILogger logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "Accordion";
    }

    /// <summary>
    /// Looks only in accordionsDict, so an accordion already on the board but not created through
    /// this instance gives null.
    /// </summary>
    private IPCB_Accordion2 FindAccordionByHandle(string handle)
    {
        if (accordionsDict.TryGetValue(handle, out var accordion))
        {
            return accordion;
        }

        return null;
    }

    protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
        AddOrModifyObject(changes);
    }

    void AddOrModifyObject(ICMP_ObjectDifference changes)
    {
        if (string.IsNullOrEmpty(changes.GetHandle()))
        {
            LogWithCallback(changes, false, "InvalidArgument",
                $"Cannot add/modify \"{changes.GetDisplayText()}\" because object handle is empty");
            return;
        }

        // For an Added difference the property differences are converted to property values; for
        // any other kind, such as the update path, the property values are read directly.
        var enumProps = changes.GetChangesKind() == TCMP_ChangesKind.Added
            ? DiffHelper.EnumeratePropertyDifferences(changes).ConvertToPropertyValues().ToList()
            : DiffHelper.EnumeratePropertyValues(changes).ToList();

        var geometry = DiffHelper.FindPropertyByName(enumProps, "Geometry");
        // Geometry is used twice: its last character selects the union type and its content is
        // deserialized into the accordion, so without it nothing is created.
        if (string.IsNullOrEmpty(geometry?.GetMetadata()))
        {
            LogWithCallback(changes, false, "TargetNotFound",
                $"Cannot add/modify \"{changes.GetDisplayText()}\" because required property \"Geometry\" not found or is empty");
            return;
        }

        var accordion = CreateAccordion(changes, IsDiffPair(geometry.GetMetadata()));

        // An empty property list skips property setting and the accordion is kept. When setting
        // fails, the freshly created smart union is removed again so no half-built object stays on
        // the board.
        if (enumProps.Any() && !SetAccordionProperties(changes, accordion, enumProps))
        {
            var unionManager = DestinationBoard.GetUnionManager();
            unionManager.RemoveSmartUnion(accordion as IPCB_SmartUnionObject);

            LogWithCallback(changes, false, "UnknownError",
                $"Cannot add \"{changes.GetDisplayText()}\"");
            return;
        }

        // Stored only after success; an earlier entry with the same handle is overwritten.
        accordionsDict[changes.GetHandle()] = accordion;
        HasModifications = true;
        LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
    }

    private IPCB_Accordion2 CreateAccordion(ICMP_ObjectDifference changes, bool isDiffPair)
    {
        var type = isDiffPair ? TSmartUnionObjectType.eAccordionDiffPair : TSmartUnionObjectType.eAccordion;
        var unionManager = DestinationBoard.GetUnionManager();
        var accordion = unionManager.CreateSmartUnion(type) as IPCB_Accordion2;
        PcbHandles.SetHandle(accordion, changes.GetHandle());
        return accordion;
    }

    private bool IsDiffPair(string data)
    {
        // Reads the final character of the geometry metadata as a digit. Metadata ending in "01"
        // gives 1, which is greater than 0, so a differential-pair accordion is made; ending in
        // "0" gives a plain one. int.Parse throws FormatException when that character is not a
        // digit.
        return int.Parse(data.Last().ToString()) > 0;
    }

    protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
        var accordion = FindAccordionByHandle(changes.GetHandle());
        if (accordion == null)
        {
            LogWithCallback(changes, false, "TargetNotFound",
                $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        RemoveAccordion(accordion);
        accordionsDict.Remove(changes.GetHandle());

        HasModifications = true;
        LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
    }

    private void RemoveAccordion(IPCB_Accordion2 accordionToRemove)
    {
        var unionManager = DestinationBoard.GetUnionManager();
        unionManager.RemoveSmartUnion(accordionToRemove as IPCB_SmartUnionObject);
    }

    protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
        // If the handle is not in accordionsDict, the removal logs TargetNotFound but the addition
        // still runs, so an update can also create an accordion that did not exist.
        HandleRemoveObject(changes);
        AddOrModifyObject(changes);
        // This entry is logged in addition to those already written by the removal and the
        // addition.
        LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" updated");
    }

    private bool SetAccordionProperties(ICMP_ObjectDifference changes,
        IPCB_Accordion2 accordion, IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        if (!propertyValues.Any())
        {
            return false;
        }

        // Setup base props of primitive
        SetBaseProperties(changes, accordion, propertyValues);

        try
        {
            foreach (var propVal in propertyValues)
            {
                switch (propVal.GetName())
                {
                    case "Geometry":
                    {
                        // The two-character tag is cut off first. Then any non-zero union index in
                        // the serialized geometry is replaced with the index the new accordion
                        // already has, so the data refers to this union rather than the index it
                        // was serialized with.
                        accordion.Deserialize(FixUnionIndex(DetachTypeTag(propVal.GetMetadata()), accordion.GetState_UnionIndex()));
                        break;
                    }
                }
            }
        }
        finally
        {
            (accordion as IPCB_SmartUnionObject).Invalidate();
            // Sits in the finally block, so the union is invalidated and refreshed even when
            // Deserialize throws.
            accordion.UpdateAfterStateChanged();
        }

        // Returns true for any non-empty list, even one without "Geometry"; only an exception
        // stops it.
        return true;
    }

    /// <summary>
    /// Removes the two-character type tag from the end of the metadata.
    /// </summary>
    private string DetachTypeTag(string data)
    {
        var tagLength = 2;
        // For example, "abc01" becomes "abc"; a string shorter than two characters makes Substring
        // throw ArgumentOutOfRangeException.
        return data.Substring(0, data.Length - tagLength);
    }

    /// <summary>
    /// Replaces a non-zero union index in the geometry data with the given index.
    /// </summary>
    private string FixUnionIndex(string data, int newUnionIndex)
    {
        // The negative lookahead leaves a zero index alone. With newUnionIndex 7, "UNIONINDEX=12"
        // becomes "UNIONINDEX=7", while "UNIONINDEX=0" and "UNIONINDEX=05" stay unchanged. Every
        // matching occurrence is replaced.
        var match = @"UNIONINDEX=(?!0)\d+";
        var updatedUnionIndexProp = $@"UNIONINDEX={newUnionIndex}";

        return Regex.Replace(data, match, updatedUnionIndexProp);
    }
}
