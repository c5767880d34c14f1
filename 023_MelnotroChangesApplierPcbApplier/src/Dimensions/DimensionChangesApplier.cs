/*
 * Serves as the base for the dimension appliers and turns add, remove and update differences into
 * PCB dimension objects on the destination board. InitIfNeeded fills primsDict with board objects
 * keyed by handle. Remove and update look dimensions up there, and reference strings resolve their
 * primitives from it, so InitIfNeeded must run first. Add creates an object of the subclass's
 * DimensionKind, writes its properties, assigns the handle, puts it on the board and then applies
 * nested text, track and arc differences. SetDimensionProperties maps property names to setters,
 * and each subclass extends it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Helpers;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using static TeldeZa.Helpers.EdpHelper;
using static TeldeZa.Helpers.PcbHandles;
using static TeldeZa.Helpers.DiffHelper;
using TeldeZa.Contracts;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Dimensions;

internal abstract class DimensionChangesApplier : BaseWithChildrenChangesApplier
{
    protected abstract TViewableObjectID ViewableObjectID { get; }
    /// <summary>
    /// This kind is passed to the object factory when HandleAddObject creates a new dimension.
    /// </summary>
    protected abstract TDimensionKind DimensionKind { get; }

    /// <summary>
    /// Maps each handle to its board object; it is rebuilt by InitIfNeeded, and a repeated handle
    /// keeps the last object seen. Dimensions created by HandleAddObject are not entered here.
    /// </summary>
    private Dictionary<string, IPCB_Primitive> primsDict = new();
    
    public DimensionChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    protected override void RegisterChildrenAppliers()
    {
        base.RegisterChildrenAppliers();
        // Nested text, track and arc differences under a dimension go to these appliers, which are
        // added after whatever the base registers.
        ChildrenAppliers.Add(new TextChangesApplier(Client, Logger));
        ChildrenAppliers.Add(new TrackChangesApplier(Client, Logger));
        ChildrenAppliers.Add(new ArcChangesApplier(Client, Logger));
    }

    protected override List<ICMP_ObjectDifference> GetChildrenChanges(ICMP_ObjectDifference parentChanges)
    {
        // A dimension's children are its nested object differences, collected into a list.
        return parentChanges.EnumerateObjectDifferences(false, false).ToList();
    }

    private IPCB_Dimension? FindDimensionByHandle(string handle)
    {
        // Returns null both for an unknown handle and for an object that is not a dimension;
        // callers report both cases as TargetNotFound.
        return primsDict.TryGetValue(handle, out var prim) ? prim as IPCB_Dimension : null;
    }
    
    public override bool InitIfNeeded(IPCB_Board? destBoard)
    {
        // When base init fails, the map is left as it was and the caller gets false.
        if (!base.InitIfNeeded(destBoard))
        {
            return false;
        }
        
        // The map is cleared first so entries from an earlier board do not remain.
        primsDict.Clear();
        foreach (var prim in DestinationBoard!.GetBoardObjects2(null, null))
        {
            primsDict[prim.GetHandle()] = prim;
        }

        return true;
    }
    
    protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        // A handle is required because it is assigned to the new object below.
        if (string.IsNullOrEmpty(changes.GetHandle()))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
            return;
        }
                
        var propertyValues = changes.EnumeratePropertyValues().ToList();
        // The new dimension is created with the subclass's DimensionKind.
        var dim = EdpHelper.GetPcbServer(Client).PCBObjectFactory(TObjectId.eDimensionObject, 
            DimensionKind, TObjectCreationMode.eCreate_Default) as IPCB_Dimension;

        // The board is attached before any property is written; the object joins the board only
        // after its properties and handle are set.
        dim!.SetState_Board(DestinationBoard);
        // SetDimensionProperties returns false for an empty list, so without this guard an add
        // with no properties would be logged as a failure.
        if (propertyValues.Any())
        {
            if (!SetDimensionProperties(changes, dim, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
                // On failure the created object is never added to the board.
                return;
            }
        }

        // The difference's handle is given to the new object before it joins the board.
        PcbHandles.SetHandle(dim, changes.GetHandle());
        DestinationBoard!.AddPCBObject(dim);
        CommonHelper.AddChildIfNeeded(parentObject, dim);
        
        // Children are applied inside a modify bracket on their dimension, and finally closes the
        // bracket if a child applier throws.
        dim.BeginModify();
        try
        {
            ProcessChildren(GetChildrenChanges(changes), dim);
        }
        finally
        {
            dim.EndModify();
        }
        
        HasModifications = true;
        LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
    }
            
    protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        var dim = FindDimensionByHandle(changes.GetHandle());
        // A missing handle and an object that is not a dimension both end up here.
        if (dim == null)
        {
            LogWithCallback(changes, false, "TargetNotFound",
                $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        // The object is only removed from the board; its primsDict entry stays.
        DestinationBoard!.RemovePCBObject(dim);
        HasModifications = true;
        LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
    }
            
    protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        var dim = FindDimensionByHandle(changes.GetHandle());
        if (dim == null)
        {
            LogWithCallback(changes, false, "TargetNotFound",
                $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        // Property differences are converted to plain values, so update uses the same setter as
        // add.
        var propertyValues = changes.EnumeratePropertyDifferences().ConvertToPropertyValues().ToList();
        // As in add, an update with no property changes skips the setter, which would otherwise
        // report failure for an empty list.
        if (propertyValues.Any())
        {
            if (!SetDimensionProperties(changes, dim, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }
        }

        // Children are processed even when no property changed.
        dim.BeginModify();
        try
        {
            ProcessChildren(GetChildrenChanges(changes), dim);
        }
        finally
        {
            dim.EndModify();
        }
        
        // This is set for any dimension that was found, even when no property or child was
        // actually changed.
        HasModifications = true;
    }

    /// <summary>
    /// Reference metadata is a list of entries separated by ';', each in the form "x
    /// y[,anchor[,handle]]". Example with 3 existing references and "100 200,0,ABC; 300 400": one
    /// reference is deleted from the end, index 0 gets point (100,200), anchor 0 and
    /// primsDict["ABC"], and index 1 gets (300,400), anchor -1 and no primitive, assuming the
    /// coordinates parse.
    /// </summary>
    private bool SetReferencesString(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, IPCB_Dimension obj)
    {
        string[] lines = propValue.GetMetadata().Split(';');

        int currentCount = obj.GetState_References_Count();
        // Surplus references are deleted from the end so the count does not exceed the number of
        // entries.
        if (lines.Length < currentCount)
        {
            for (int i = 0; i < currentCount - lines.Length; i++)
            {
                obj.References_DeleteLast();
            }
        }
        
        for (int i = 0; i < lines.Length; i++)
        {
            // Trim removes the space after each ';' so the point part splits into exactly two
            // tokens.
            var parts = lines[i].Trim().Split(',');
            var coords = parts[0]?.Split(' ')?.ToArray();
            // An entry whose point part is not two tokens is skipped without a log.
            if (coords is { Length: 2 })
            {
                var reference = new TDimensionReference();
                if (!TryParseCoordValue(coords[0], out reference.Point.x) ||
                    !TryParseCoordValue(coords[1], out reference.Point.y))
                {
                    LogWithCallback(changes, false, "InvalidArgument",
                        $"Cannot parse reference coords\"{changes.GetDisplayText()}\"");
                }
                else
                {
                    // A missing anchor becomes -1.
                    reference.Anchor = parts.Length > 1 ? int.Parse(parts[1]) : -1;
                    reference.Primitive = null;
                    if (parts.Length > 2 && parts[2].Length > 0)
                    {
                        // The handle is the rest of the trimmed line after "point,anchor,", so a
                        // handle that contains commas is kept whole rather than cut at parts[2].
                        string propName = lines[i].Trim().Substring($"{parts[0]},{parts[1]},".Length);
                        reference.Primitive = primsDict[propName];
                    }

                    // Existing slots are overwritten in place through IPCB_Dimension3, and entries
                    // beyond the current count are appended.
                    if (i < currentCount)
                    {
                        (obj as PCBInterfaces.IPCB_Dimension3)!.References_Set(i, reference.Point, reference.Anchor,
                            reference.Primitive);
                    }
                    else
                    {
                        obj.References_Add(reference);
                    }
                }
            }
        }

        // This always returns true, so References counts as one applied property even if some
        // entries were skipped.
        return true;
    }

    protected virtual bool SetDimensionProperties(ICMP_ObjectDifference changes, IPCB_Dimension dim,
        IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        // An empty list yields false, which is why add and update check for properties before
        // calling.
        if (!propertyValues.Any()) return false;

        // The SetBaseProperties result counts as one success, and each property below that applies
        // adds one.
        int rc = SetBaseProperties(changes, dim, propertyValues) ? 1 : 0;
        // These four names are handed to CommonHelper.PutPropertiesAtEnd, which decides the order
        // this loop follows.
        foreach (var propValue in CommonHelper.PutPropertiesAtEnd(propertyValues,
                     PropertyNames.Location,
                     PropertyNames.Location1,
                     PropertyNames.TextLocation,
                     PropertyNames.References))
        {
            switch (propValue.GetName())
            {
                case PropertyNames.DimensionKind:
                {
                    if (SetEnumValue<TDimensionKind>(changes, propValue,
                            value => dim.SetState_DimensionKind(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.DimensionLocked:
                {
                    // Locked is inverted into moveable: a DimensionLocked value of true calls
                    // SetState_Moveable(false).
                    if (SetBoolValue(changes, propValue, value => dim.SetState_Moveable(!value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.Location:
                {
                    if (SetLocation(changes, propValue,
                            (x, y) => (dim as PCBInterfaces.IPCB_Dimension3)!.ChangeLocation(new TCoordPoint() { x = x, y = y })))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.Location1:
                {
                    if (SetLocation(changes, propValue,
                            (x, y) =>
                            {
                                dim.SetState_X1Location(x);
                                dim.SetState_Y1Location(y);
                            }))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.TextLocation:
                {
                    if (SetLocation(changes, propValue,
                            (x, y) =>
                            {
                                dim.SetState_TextX(x);
                                dim.SetState_TextY(y);
                            }))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.Size:
                {
                    if (SetCoordValue(changes, propValue, value => dim.SetState_Size(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.LineWidth:
                {
                    if (SetCoordValue(changes, propValue, value => dim.SetState_LineWidth(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.TextHeight:
                {
                    if (SetCoordValue(changes, propValue, value => dim.SetState_TextHeight(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.TextWidth:
                {
                    if (SetCoordValue(changes, propValue, value => dim.SetState_TextWidth(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.FontId:
                {
                    if (SetIntValue(changes, propValue, value => dim.SetState_TextFont(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.TextLineWidth:
                {
                    if (SetCoordValue(changes, propValue, value => dim.SetState_TextLineWidth(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.TextPosition:
                {
                    if (SetEnumValue<TDimensionTextPosition>(changes, propValue,
                            value => dim.SetState_TextPosition(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.TextGap:
                {
                    if (SetCoordValue(changes, propValue, value => dim.SetState_TextGap(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.TextFormat:
                {
                    // Text properties are written as received without parsing, and they always
                    // count as applied.
                    dim.SetState_TextFormat(propValue.GetValue());
                    rc++;
                }
                break;

                case PropertyNames.TextDimensionUnit:
                {
                    if (SetEnumValue<TDimensionUnit>(changes, propValue,
                            value => dim.SetState_TextDimensionUnit(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.TextPrecision:
                {
                    if (SetIntValue(changes, propValue, value => dim.SetState_TextPrecision(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.TextPrefix:
                {
                    dim.SetState_TextPrefix(propValue.GetValue());
                    rc++;
                }
                break;

                case PropertyNames.TextSuffix:
                {
                    dim.SetState_TextSuffix(propValue.GetValue());
                    rc++;
                }
                break;

                case PropertyNames.ArrowSize:
                {
                    if (SetCoordValue(changes, propValue, value => dim.SetState_ArrowSize(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.ArrowLineWidth:
                {
                    if (SetCoordValue(changes, propValue, value => dim.SetState_ArrowLineWidth(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.ArrowLength:
                {
                    if (SetCoordValue(changes, propValue, value => dim.SetState_ArrowLength(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.ArrowPosition:
                {
                    if (SetEnumValue<TDimensionArrowPosition>(changes, propValue,
                            value => dim.SetState_ArrowPosition(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.ExtensionOffset:
                {
                    if (SetCoordValue(changes, propValue, value => dim.SetState_ExtensionOffset(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.ExtensionLineWidth:
                {
                    if (SetCoordValue(changes, propValue, value => dim.SetState_ExtensionLineWidth(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.ExtensionPickGap:
                {
                    if (SetCoordValue(changes, propValue, value => dim.SetState_ExtensionPickGap(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.Style:
                {
                    if (SetEnumValue<TUnitStyle>(changes, propValue, value => dim.SetState_Style(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.References:
                {
                    if (SetReferencesString(changes, propValue, dim))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.UseTTFonts:
                {
                    if (SetBoolValue(changes, propValue, value => dim.SetState_UseTTFonts(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.Bold:
                {
                    if (SetBoolValue(changes, propValue, value => dim.SetState_Bold(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.Italic:
                {
                    if (SetBoolValue(changes, propValue, value => dim.SetState_Italic(value)))
                    {
                        rc++;
                    }
                }
                break;

                case PropertyNames.FontName:
                {
                    dim.SetState_FontName(propValue.GetValue());
                    rc++;
                }
                break;

                case PropertyNames.RebuildTTFPoly:
                {
                    // RebuildTTFPoly is reached through the IPCB_Dimension2 interface, not
                    // IPCB_Dimension.
                    if (SetBoolValue(changes, propValue,
                            value => (dim as PCBInterfaces.IPCB_Dimension2)!.SetState_RebuildTTFPoly(value)))
                    {
                        rc++;
                    }
                }
                break;

                // These properties are accepted and skipped; they are neither counted nor logged.
                case PropertyNames.IsKeepOutForVia:
                case PropertyNames.UniqueId:
                case PropertyNames.IsKeepOut:
                case PropertyNames.UnionIndex:
                case PropertyNames.IsTearDrop:
                case PropertyNames.IsKeepOutForTrack:
                case PropertyNames.IsKeepOutForTHPad:
                case PropertyNames.IsKeepOutForCopper:
                case PropertyNames.IsKeepOutForSMDPad:
                case PropertyNames.Layer:
                case PropertyNames.Net:
                case "Expansion.SolderMask.Mode":
                case "Expansion.SolderMask":
                case "Expansion.PasteMask.Mode":
                case "Expansion.PasteMask":
                    break;
                
                default:
                {
                    // Unknown names are logged as NotImplemented but leave rc unchanged, so the
                    // call can still succeed.
                    LogWithCallback(changes, false, "NotImplemented",
                        $"Applier for property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                }
                break;
            }
        }

        // Returns true when the base properties or at least one property here applied.
        return rc > 0;
    }
}
