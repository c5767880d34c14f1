#region (using, namespace)

using System;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Security;

#endregion

// ReSharper disable once CheckNamespace
namespace PDNAnalyzer.Contracts.Helpers;

/// <summary>
/// A set of common API operations which abstract access to shortcuts for the selected objects
/// </summary>
public static class PcbHelper
{
    [DllImport("kernel32")]
    static extern bool AllocConsole();

    #region Type Conversions

    /// <summary>
    /// Converts a given value in Coord to MIL (Coord/1e4)
    /// </summary>
    /// <param name="v">The value to be converted</param>
    /// <returns>Returns the converted value</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double CoordToMil(double v) => v * 1e-4;

    /// <summary>
    /// Converts a given value from MIL to Coord (MIL*1e4)
    /// </summary>
    /// <param name="v">The value to be converted</param>
    /// <returns>Returns the converted value</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int MilToCoord(double v) => (int)Math.Round(v * 1e4);

    /// <summary>
    /// Converts a given value from MIL to MM (MIL/39.37)
    /// </summary>
    /// <param name="v">The value to be converted</param>
    /// <returns>Returns the converted value</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double MilToMillimeters(double v) => v * 0.0254;

    /// <summary>
    /// Converts a given value from MM to MIL (MM*39.37)
    /// </summary>
    /// <param name="v">The value to be converted</param>
    /// <returns>Returns the converted value</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double MillimetersToMil(double v) => v / 0.0254;

    /// <summary>
    /// Converts a given value from MIL to M
    /// </summary>
    /// <param name="v">The value to be converted</param>
    /// <returns>Returns the converted value</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double MilToMeters(double v) => MilToMillimeters(v) * 0.001;

    /// <summary>
    /// Converts a given value from M to MIL
    /// </summary>
    /// <param name="v">The value to be converted</param>
    /// <returns>Returns the converted value</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double MetersToMil(double v) => MillimetersToMil(v * 1000);

    /// <summary>
    /// Converts a given value in Coord to MM
    /// </summary>
    /// <param name="v">The value to be converted</param>
    /// <returns>Returns the converted value</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double CoordToMillimeters(double v) => MilToMillimeters(CoordToMil(v));

    /// <summary>
    /// Converts a given value from MM to Coord
    /// </summary>
    /// <param name="v">The value to be converted</param>
    /// <returns>Returns the converted value</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int MillimetersToCoord(double v) => MilToCoord(MillimetersToMil(v));

    /// <summary>
    /// Converts a given value in Coord to M
    /// </summary>
    /// <param name="v">The value to be converted</param>
    /// <returns>Returns the converted value</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double CoordToMeters(double v) => CoordToMillimeters(v) * 0.001;

    /// <summary>
    /// Converts a given value from M to Coord
    /// </summary>
    /// <param name="v">The value to be converted</param>
    /// <returns>Returns the converted value</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int MetersToCoord(double v) => MillimetersToCoord(v * 1000);

    /// <summary>
    /// Converts a given value in Coord to MIL as a string (with invariant culture)
    /// </summary>
    /// <param name="v">The value to be converted</param>
    /// <returns>Returns a string with the converted value</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string CoordToMilStr(double v) => CoordToMil(v).ToString("0.####", System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// Converts a given value in Coord to M as a string (with invariant culture)
    /// </summary>
    /// <param name="v">The value to be converted</param>
    /// <returns>Returns a string with the converted value</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string CoordToMeterStr(double v) => CoordToMeters(v).ToString("0.##################", System.Globalization.CultureInfo.InvariantCulture);

    #endregion

    /// <summary>
    /// Gets the <see cref="PCB.IPCB_ServerInterface"/> interface of the PCB server module
    /// </summary>
    /// <param name="client">The <see cref="RT_ClientServerInterface.IClient"/> client interface</param>
    /// <returns>Returns an <see cref="PCB.IPCB_ServerInterface"/> interface</returns>
    /// <exception cref="Exception">When the server module could not be retrieved</exception>
    public static RT_PCB.IPCB_ServerInterface GetPcbServer(this RT_ClientServerInterface.IClient client)
    {
        // The server is started before it is looked up, so the lookup does not find the module
        // missing when it has not been loaded yet.
        client.StartServer("PCB");
        // The pattern match also rejects a module that is found but does not implement the PCB
        // server interface, so both cases end in the exception below.
        if (DXP.IClientHelper.GetServerModuleByName(client, "PCB") is RT_PCB.IPCB_ServerInterface pcbServerInterface) return pcbServerInterface;
        throw new Exception("Failed to get PCB server");
    }

    /// <summary>
    /// Gets an enumerator which iterates on all the layers of a <see cref="PCB.IPCB_Board"/> interface
    /// </summary>
    /// <param name="pcbBoard">The <see cref="PCB.IPCB_Board"/> interface</param>
    /// <param name="includeDielectrics">Whether to iterate on the dielectric layers or not</param>
    /// <param name="includeMechanical">Whether to iterate on the mechanical layers or not</param>
    /// <returns>An <see cref="IEnumerable{T}"/> of type <see cref="PCB.IPCB_LayerObject"/> which represents the layers of the <see cref="PCB.IPCB_Board"/></returns>
    public static IEnumerable<RT_PCB.IPCB_LayerObject> GetLayerObjects(this RT_PCB.IPCB_Board pcbBoard,
        bool includeDielectrics, bool includeMechanical)
    {
        // If the master stack cannot be cast to the second interface, layerStack is null and is
        // passed on unchecked to the iterator and to the mechanical-layer lookup.
        var layerStack = PCB.IPCB_BoardHelper.GetState_MasterStack(pcbBoard) as RT_PCB.IPCB_MasterLayerStack2;
        var layerIterator = PCB.IPCB_LayerStackBaseHelper.Iterator(layerStack);

        while (layerIterator.Next())
        {
            var layerObj = PCB.IPCB_LayerObjectIteratorHelper.LayerObject(layerIterator);
            // Non-dielectric layers are always yielded. Dielectric layers are yielded only when
            // asked for, and they keep their position in the stack order.
            if (!layerObj.IsDielectric() || includeDielectrics)
            {
                yield return layerObj;
            }
        }

        // Mechanical layers are appended after the whole stack, so callers that rely on stack
        // order see them only at the end.
        if (!includeMechanical) yield break;
        // The mechanical layer indices run from 1 to 16 inclusive, and only the enabled ones are
        // returned.
        for (var i = 1; i <= 16; i++)
        {
            var mechLayerObj = PCB.IPCB_MasterLayerStack2Helper.GetMechanicalLayer(layerStack, i);
            if (mechLayerObj.GetState_MechLayerEnabled())
            {
                yield return mechLayerObj;
            }
        }
    }

    /// <summary>
    /// Gets a list of all the electrical <see cref="PCB.IPCB_LayerObject"/> layers of a current <see cref="PCB.IPCB_Board"/>
    /// </summary>
    /// <param name="board">The current <see cref="PCB.IPCB_Board"/> </param>
    /// <returns>An <see cref="IList{T}"/> of type <see cref="PCB.IPCB_LayerObject"/> which contains the electrical layers of the board</returns>
    public static IList<RT_PCB.IPCB_LayerObject> GetElectricalLayers(this RT_PCB.IPCB_Board board)
    {
        return board.GetLayerObjects(includeDielectrics: false, includeMechanical: false)
            .Where(l => l.IsElectrical()).ToList();
    }

    /// <summary>
    /// Gets a list of all the inner dielectric <see cref="PCB.IPCB_LayerObject"/> layers of a current <see cref="PCB.IPCB_Board"/>
    /// </summary>
    /// <param name="board">The current <see cref="PCB.IPCB_Board"/> </param>
    /// <returns>An <see cref="IList{T}"/> of type <see cref="PCB.IPCB_LayerObject"/> which contains the inner dielectric layers of the board</returns>
    public static IList<RT_PCB.IPCB_LayerObject> GetInnerDielectricLayers(this RT_PCB.IPCB_Board board)
    {
        return board.GetLayerObjects(includeDielectrics: true, includeMechanical: false)
            .Where(l => l.IsInnerDielectric()).ToList();
    }

    /// <summary>
    /// Gets a list of all the electrical and inner dielectric <see cref="PCB.IPCB_LayerObject"/> layers of a current <see cref="PCB.IPCB_Board"/> in sequence
    /// </summary>
    /// <param name="board">The current <see cref="PCB.IPCB_Board"/> </param>
    /// <returns>An <see cref="IList{T}"/> of type <see cref="PCB.IPCB_LayerObject"/> which contains the electrical layers of the board</returns>
    public static IList<RT_PCB.IPCB_LayerObject> GetElectricalLayersWithInnerDielectrics(this RT_PCB.IPCB_Board board)
    {
        // The layers stay in stack order, so copper and the dielectric between layers alternate.
        // Solder-mask dielectrics are left out by the inner-dielectric test.
        return board.GetLayerObjects(includeDielectrics: true, includeMechanical: false)
            .Where(l => l.IsElectrical() || l.IsInnerDielectric()).ToList();
    }

    /// <summary>
    /// Gets an enumerator which iterates on objects of a <see cref="PCB.IPCB_Board"/> interface, optionally limited to a set of layers
    /// </summary>
    /// <param name="pcbBoard">The <see cref="PCB.IPCB_Board"/> interface</param>
    /// <param name="layerSet">The <see cref="PCB.IPCB_LayerSet"/> set of layers to limit the scope to. Optional.</param>
    /// <param name="acceptPrimitiveFunc">A delegate used to explicitly accept or decline certain <see cref="PCB.IPCB_Primitive"/> objects</param>
    /// <param name="objectIds">The types of objects to iterate on, from <see cref="PCB.TObjectId"/>. If none provided, all primitives shall iterate</param>
    /// <returns>An <see cref="IEnumerable{T}"/> of type <see cref="PCB.IPCB_Primitive"/> which iterates on the Board Objects</returns>
    public static IEnumerable<RT_PCB.IPCB_Primitive> GetBoardObjects(this RT_PCB.IPCB_Board pcbBoard, RT_PCB.IPCB_LayerSet? layerSet, Predicate<RT_PCB.IPCB_Primitive>? acceptPrimitiveFunc = null, params RT_PCB.TObjectId[] objectIds)
    {
        // The iterator is created on the board and must be destroyed on the same board. The
        // finally block also runs when the caller stops enumerating early.
        var boardIterator = PCB.IPCB_BoardHelper.BoardIterator_Create(pcbBoard);
        try
        {
            // An empty type list means every object type is iterated, not none.
            if (objectIds.Count() == 0)
            {
                boardIterator.SetState_FilterAll();
            }
            else
            {
                // Only object types in the set are iterated. Any layer filter below is applied on
                // top of this type filter.
                PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, new PCB.TObjectSet(objectIds));
            }

            if (layerSet is not null)
            {
                boardIterator.AddFilter_IPCB_LayerSet(layerSet);
            }

            var foundObject = PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);
            while (foundObject is not null)
            {
                // A null predicate accepts every object the iterator returns.
                if (acceptPrimitiveFunc == null || acceptPrimitiveFunc(foundObject))
                {
                    yield return foundObject;
                }

                foundObject = PCB.IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
            }
        }
        finally
        {
            PCB.IPCB_BoardHelper.BoardIterator_Destroy(pcbBoard, ref boardIterator);
        }

        // The board outline is yielded after the iterator is destroyed, and only when its type was
        // asked for explicitly. It is not checked against the layer set or the predicate, and an
        // empty type list never yields it.
        if (objectIds.Contains(RT_PCB.TObjectId.eBoardOutlineObject))
        {
            yield return PCB.IPCB_BoardHelper.GetState_BoardOutline(pcbBoard);
        }
    }

    /// <summary>
    /// Determines whether a layer object is dielectric 
    /// </summary>
    /// <param name="layerObj">The layer object</param>
    /// <returns>True if the layer is dielectric</returns>
    public static bool IsDielectric(this RT_PCB.IPCB_LayerObject layerObj)
    {
        var layer = new PCB.V7_Layer(PCB.IPCB_LayerObjectHelper.V7_LayerID(layerObj));
        return layer.IsDielectricLayer();
    }

    /// <summary>
    /// Determines whether a layer object is an inner dielectric layer 
    /// </summary>
    /// <param name="layerObj">The layer object</param>
    /// <returns>True if the layer is dielectric and is not solder-mask</returns>
    public static bool IsInnerDielectric(this RT_PCB.IPCB_LayerObject layerObj)
    {
        // Solder-mask layers also count as dielectric, so they are excluded here to leave only the
        // dielectric between copper layers.
        return layerObj.IsDielectric() && !layerObj.IsSolderMask();
    }

    /// <summary>
    /// Determines whether a layer object is a solder-mask layer 
    /// </summary>
    /// <param name="layerObj">The layer object</param>
    /// <returns>True if the layer is solder-mask</returns>
    public static bool IsSolderMask(this RT_PCB.IPCB_LayerObject layerObj)
    {
        var layer = new PCB.V7_Layer(PCB.IPCB_LayerObjectHelper.V7_LayerID(layerObj));
        return layer.IsSolderMaskLayer();
    }

    /// <summary>
    /// Determines whether a layer object is electrical
    /// </summary>
    /// <param name="layerObj">The layer object</param>
    /// <returns>True if the layer object is electrical</returns>
    public static bool IsElectrical(this RT_PCB.IPCB_LayerObject layerObj)
    {
        var layer = new PCB.V7_Layer(PCB.IPCB_LayerObjectHelper.V7_LayerID(layerObj));
        return layer.IsElectricalLayer();
    }

    /// <summary>
    /// Determines whether a layer object is an internal plane layer 
    /// </summary>
    /// <param name="layerObj">The layer object</param>
    /// <returns>True if the layer is an internal plane</returns>
    public static bool IsInternalPlane(this RT_PCB.IPCB_LayerObject layerObj)
    {
        var layer = new PCB.V7_Layer(PCB.IPCB_LayerObjectHelper.V7_LayerID(layerObj));
        return layer.IsInternalPlaneLayer();
    }

    /// <summary>
    /// Gets the thickness of a <see cref="PCB.IPCB_LayerObject"/> layer 
    /// </summary>
    /// <param name="layerObj">The layer object</param>
    /// <returns>Thickness of the layer (in Coord units)</returns>
    public static int GetThickness(this RT_PCB.IPCB_LayerObject layerObj)
    {
        if (layerObj.IsElectrical())
        {
            // The cast is assumed to succeed for every electrical layer. If it does not, the
            // null-forgiving operator leads to a null reference exception.
            return (layerObj as RT_PCB.IPCB_ElectricalLayer)!.GetState_CopperThickness();
        }

        if (layerObj.IsDielectric())
        {
            return (layerObj as RT_PCB.IPCB_DielectricLayer)!.GetState_DielectricHeight();
        }

        // Layers that are neither electrical nor dielectric, such as mechanical layers, report a
        // thickness of zero.
        return 0;
    }

    /// <summary>
    /// Determines whether a <see cref="PCB.IPCB_LayerObject"/> layer is bottom-oriented
    /// </summary>
    /// <param name="board">The <see cref="PCB.IPCB_Board"/>. Mandatory.</param>
    /// <param name="layerObj">The layer object</param>
    /// <returns>True if the layer is bottom-oriented</returns>
    public static bool IsBottomOrientedLayer(this RT_PCB.IPCB_Board board, RT_PCB.IPCB_LayerObject layerObj)
    {
        var layerObject = new PCB.V7_Layer(PCB.IPCB_LayerObjectHelper.V7_LayerID(layerObj));
        if (layerObject.IsBottomSideLayer())
        {
            return true;
        }

        // An electrical layer that is not on the bottom side can still have its copper facing the
        // bottom, so the copper orientation decides.
        if (layerObject.IsElectricalLayer())
        {
            return PCB.IPCB_ElectricalLayer2Helper.GetState_CopperOrientation(layerObj as RT_PCB.IPCB_ElectricalLayer2) ==
                   RT_PCB.TCopperOrientation.Below;
        }

        if (layerObject.IsDielectricLayer())
        {
            // A dielectric takes its orientation from the electrical layer before it in the stack.
            // When there is no such layer, for example at the top of the stack, the method falls
            // through to false.
            var dielectricLayer = PCB.IPCB_LayerStackBaseHelper.Previous(PCB.IPCB_BoardHelper.GetState_LayerStack(board), RT_PCB.TLayerClassID.eLayerClass_Electrical, layerObj);
            if (dielectricLayer is not null)
                return PCB.IPCB_ElectricalLayer2Helper.GetState_CopperOrientation(dielectricLayer as RT_PCB.IPCB_ElectricalLayer2) ==
                       RT_PCB.TCopperOrientation.Below;
        }

        return false;
    }

    /// <summary>
    /// Gets an enumerator on the layers of a PCB pad traits - including multi-layer pads
    /// </summary>
    /// <param name="pcbBoard">The <see cref="PCB.IPCB_Board"/> interface</param>
    /// <param name="pcbPad">The <see cref="PCB.IPCB_Pad"/> pad which we investigate</param>
    /// <returns>An <see cref="IEnumerable{T}"/> which iterates over the electrical layers the pad is defined in</returns>
    public static IEnumerable<RT_PCB.IPCB_ElectricalLayer> GetPadLayers(this RT_PCB.IPCB_Board pcbBoard, RT_PCB.IPCB_Pad pcbPad)
    {
        var layerObjId = new PCB.V7_Layer(PCB.IPCB_PrimitiveHelper.GetState_Layer(pcbPad));
        // The cast assumes that every layer passing the InElectricalLayers test implements the
        // electrical layer interface, or enumeration throws.
        var electricalLayers = pcbBoard.GetLayerObjects(includeDielectrics: false, includeMechanical: false)
            .Where(l => new PCB.V7_Layer(PCB.IPCB_LayerObjectHelper.V7_LayerID(l)).InElectricalLayers()).Cast<RT_PCB.IPCB_ElectricalLayer>().ToList();

        var layerObjects = new List<RT_PCB.IPCB_ElectricalLayer>();
        // multi layer pads exist in all layers
        if (layerObjId.IsMultiLayer())
        {
            layerObjects.AddRange(electricalLayers);
        }
        else
        {
            // search if the element is defined also in the parent layers of the pad
            var lyrObjParent = electricalLayers.Where(l => PCB.IPCB_LayerObjectHelper.V7_LayerID(l).ID == layerObjId.ID).FirstOrDefault();
            // A pad on a layer that is not in the electrical stack, such as a non-copper layer,
            // returns an empty list.
            if (lyrObjParent != null)
            {
                layerObjects.Add(lyrObjParent);
            }
        }

        return layerObjects;
    }

    /// <summary>
    /// Gets the <see cref="PCB.IPCB_LayerObject"/> where a primitive lies
    /// </summary>
    /// <param name="pcbBoard">The <see cref="PCB.IPCB_Board"/> interface</param>
    /// <param name="prim">The primitive</param>
    /// <returns>An <see cref="PCB.IPCB_LayerObject"/> interface to the layer where the primitive lies, or null if not found or it's a multilayer object (i.e. via, multi-layer pad)</returns>
    public static RT_PCB.IPCB_LayerObject? GetPrimitiveLayer(this RT_PCB.IPCB_Board pcbBoard, RT_PCB.IPCB_Primitive prim)
    {
        var layerObjId = new PCB.V7_Layer(PCB.IPCB_PrimitiveHelper.GetState_Layer(prim));
        // Vias and multi-layer pads have no single layer, so null here does not mean that the
        // lookup failed.
        if (layerObjId.IsMultiLayer())
        {
            return null;
        }
        
        // Mechanical layers are included so primitives on them can be resolved. Dielectrics are
        // not, because primitives do not sit on them.
        var matchingLayer = pcbBoard.GetLayerObjects(includeDielectrics: false, includeMechanical: true)
            .Where(l => PCB.IPCB_LayerObjectHelper.V7_LayerID(l).ID == layerObjId.ID).FirstOrDefault();
        return matchingLayer;
    }

    /// <summary>
    /// Determines whether a PCB primitive is defined on a specific <see cref="PCB.V7_LayerBase"/>  Layer
    /// </summary>
    /// <param name="prim">The <see cref="PCB.IPCB_Primitive"/> interface to the primitive</param>
    /// <param name="layer">The <see cref="PCB.V7_LayerBase"/>  layer</param>
    /// <returns>True if the pad is defined on the layer</returns>
    public static bool DefinedOnLayer(this RT_PCB.IPCB_Primitive prim, PCB.V7_LayerBase layer)
    {
        var objId = PCB.IPCB_PrimitiveHelper.GetState_ObjectID(prim);

        var valid = false;
        switch (objId)
        {
            case RT_PCB.TObjectId.ePadObject:
                var pad = prim as RT_PCB.IPCB_Pad;
                // A pad counts as present on a layer only when its X size there is positive. A
                // zero size means the pad is not defined on that layer.
                valid = pad!.GetState_XSizeOnLayer(layer) > 0;

                break;
            case RT_PCB.TObjectId.eViaObject:
                var via = prim as RT_PCB.IPCB_Via;
                valid = via!.GetState_SizeOnLayer(layer) > 0; // if is 0 it means that it is not in the range
                break;

            default:
                // Any other primitive type lives on one layer and must match it exactly. A
                // multi-layer primitive of another type will not match a single layer.
                valid = layer.DEBUGV6LAYER == PCB.IPCB_PrimitiveHelper.GetState_Layer(prim);
                break;
        }

        return valid;
    }

    /// <summary>
    /// Determines whether a PCB primitive is defined on a specific <see cref="PCB.IPCB_LayerObject"/> Layer
    /// </summary>
    /// <param name="prim">The <see cref="PCB.IPCB_Primitive"/> interface to the primitive</param>
    /// <param name="layer">The <see cref="PCB.IPCB_LayerObject"/> layer</param>
    /// <returns>True if the pad is defined on the layer</returns>
    public static bool DefinedOnLayer(this RT_PCB.IPCB_Primitive prim, RT_PCB.IPCB_LayerObject layer)
    {
        var layerObject = PCB.IPCB_LayerObjectHelper.V7_LayerID(layer);
        return prim.DefinedOnLayer(layerObject);
    }

    /// <summary>
    /// Gets an enumerator which iterates on objects of a <see cref="PCB.IPCB_Group"/> interface
    /// </summary>
    /// <param name="pcbGroup">The <see cref="PCB.IPCB_Group"/> interface</param>
    /// <param name="acceptPrimitiveFunc">A delegate used to explicitly accept or decline certain <see cref="PCB.IPCB_Primitive"/> objects</param>
    /// <param name="objectIds">The types of objects to iterate on, from <see cref="PCB.TObjectId"/>. If none provided, all primitives shall iterate</param>
    /// <returns>An <see cref="IEnumerable{T}"/> of type <see cref="PCB.IPCB_Primitive"/> which iterates on the group objects</returns>
    public static IEnumerable<RT_PCB.IPCB_Primitive> GetGroupObjects(this RT_PCB.IPCB_Group pcbGroup, Predicate<RT_PCB.IPCB_Primitive>? acceptPrimitiveFunc = null, params RT_PCB.TObjectId[] objectIds)
    {
        var groupIterator = PCB.IPCB_GroupHelper.GroupIterator_Create(pcbGroup);
        try
        {
            if (objectIds.Count() == 0)
            {
                groupIterator.SetState_FilterAll();
            }
            else
            {
                PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(groupIterator, new PCB.TObjectSet(objectIds));
            }

            var foundObject = PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(groupIterator);
            while (foundObject is not null)
            {
                if (acceptPrimitiveFunc == null || acceptPrimitiveFunc(foundObject))
                {
                    yield return foundObject;
                }

                foundObject = PCB.IPCB_AbstractIteratorHelper.NextPCBObject(groupIterator);
            }
        }
        finally
        {
            PCB.IPCB_GroupHelper.GroupIterator_Destroy(pcbGroup, ref groupIterator);
        }
    }

    /// <summary>
    /// Gets an IEnumerable{IPCB_Primitive} on a primitive. This will also expand an <see cref="PCB.IPCB_Group"/> if the selected object is a group, or will return the name/comment when the object is a <see cref="PCB.IPCB_Component"/> and so on.
    /// </summary>
    /// <param name="prim">The <see cref="PCB.IPCB_Primitive"/> interface</param>
    /// <returns>An <see cref="IEnumerable{T}"/> of type <see cref="PCB.IPCB_Primitive"/> which iterates on all innermost selected elements</returns>
    public static IEnumerable<RT_PCB.IPCB_Primitive> ExpandPrimitive(this RT_PCB.IPCB_Primitive prim)
    {
        // The primitive itself always comes first, before any group members or component texts.
        yield return prim;
        if (prim is RT_PCB.IPCB_Group group)
        {
            foreach (var innerPrim in group.GetGroupObjects())
            {
                yield return innerPrim;
            }
        }

        if (prim is RT_PCB.IPCB_Component comp)
        {
            // A component yields its name and comment text primitives as well as its group
            // members, because a component also matches the group case above.
            yield return comp.GetState_Name();
            yield return comp.GetState_Comment();
        }
    }

    /// <summary>
    /// Determines whether a PCB primitive belongs to a split plane
    /// </summary>
    /// <param name="pcbPrim">The primitive</param>
    /// <returns>True if the primitive belongs to a split plane</returns>
    public static bool BelongsToSplitPlane(this RT_PCB.IPCB_Primitive pcbPrim)
    {
        // A primitive that is in a polygon but has no polygon parent is taken to be a split-plane
        // member.
        return pcbPrim.GetState_InPolygon() && PCB.IPCB_PrimitiveHelper.GetState_Polygon(pcbPrim) is null;
    }

    /// <summary>
    /// Gets the split plane of a primitive
    /// </summary>
    /// <param name="pcbPrim">The primitive</param>
    /// <returns>The <see cref="PCB.IPCB_SplitPlane"/> interface where the primitive lies</returns>
    public static RT_PCB.IPCB_SplitPlane? GetParentSplitPlane(this RT_PCB.IPCB_Primitive pcbPrim)
    {
        if (pcbPrim.GetState_Board() is not null)
        {
            var splitPlanes = pcbPrim.GetState_Board().GetBoardObjects(null, null, RT_PCB.TObjectId.eSplitPlaneObject)
                .Cast<RT_PCB.IPCB_SplitPlane>().ToList();

            // This is a linear search through every split plane and each of its members, so the
            // cost grows with board size on every call.
            foreach (var pour in splitPlanes)
            {
                if (pour.GetGroupObjects().FirstOrDefault(p => p == pcbPrim) is not null)
                {
                    return pour;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Gets the <see cref="PCB.IPCB_Net"/> object which defines a primitive. This takes also in account if a primitive belongs to a split plane
    /// </summary>
    /// <param name="pcbPrim">The primitive</param>
    /// <returns>The <see cref="PCB.IPCB_Net"/> object attached to the primitive, or null if not found</returns>
    public static RT_PCB.IPCB_Net? GetPrimitiveNet(this RT_PCB.IPCB_Primitive pcbPrim)
    {
        var prim = pcbPrim.GetState_Net();
        // A primitive without its own net falls back to the net of its polygon, and then to the
        // net of its split plane. The first net found is used.
        if (prim is null && pcbPrim.GetState_Polygon() is not null)
        {
            // it means that the connection is defined on the polygon
            prim = pcbPrim.GetState_Polygon()!.GetState_Net();
        }

        if (prim is null && pcbPrim.BelongsToSplitPlane())
        {
            // means that it's the child of a split plane, get the split plane
            var splitPlane = pcbPrim.GetParentSplitPlane();
            prim = splitPlane?.GetState_Net();
        }

        return prim;
    }

    /// <summary>
    /// Every split plane on the board is poured again. The list is built before any pour so that
    /// the board iterator is closed by then.
    /// </summary>
    public static void RepourSplitPlanes(this RT_PCB.IPCB_Board pcbBoard)
    {
        var splitPlanes = pcbBoard.GetBoardObjects(null, null, RT_PCB.TObjectId.eSplitPlaneObject)
            .Cast<RT_PCB.IPCB_SplitPlane>().ToList();

        foreach (var pour in splitPlanes)
        {
            pour.Pour();
        }
    }

    /// <summary>
    /// Gets an enumerator which iterates on primitives at a certain coordinate on the board
    /// </summary>
    /// <param name="board">The board interface</param>
    /// <param name="x">X coordinate expressed in Coord units</param>
    /// <param name="y">Y coordinate expressed in Coord units</param>
    /// <param name="layer">The <see cref="PCB.V7_LayerBase"/> layer to iterate on</param>
    /// <param name="objectIds">The object Ids which represent primitives to iterate on, from <see cref="PCB.TObjectId"/> enum. If omitted, all primitives shall be iterated.</param>
    /// <returns>An <see cref="IEnumerable{T}"/> which iterates on objects at a certain coordinate
    /// on the board and returns <see cref="PCB.IPCB_Primitive"/> primitives</returns>
    public static IEnumerable<RT_PCB.IPCB_Primitive> GetPrimitivesAtPoint(this RT_PCB.IPCB_Board board, int x, int y, PCB.V7_LayerBase layer, params RT_PCB.TObjectId[] objectIds)
    {
        // A fresh layer set is built on every call and holds only the given layer.
        var cachedLayerSet = PCB.IPCB_LayerSetUtilsHelper.CreateLayerSet(PCB.IPCB_ServerInterfaceHelper.LayerSet(PCB.GlobalVars.PCBServer));
        PCB.IPCB_LayerSetHelper.Include(cachedLayerSet, layer);
        return board.GetPrimitivesAtPoint(x, y, cachedLayerSet, objectIds);
    }

    /// <summary>
    /// Gets an enumerator which iterates on primitives at a certain coordinate on the board
    /// </summary>
    /// <param name="board">The board interface</param>
    /// <param name="x">X coordinate expressed in Coord units</param>
    /// <param name="y">Y coordinate expressed in Coord units</param>
    /// <param name="layerSet">The <see cref="PCB.IPCB_LayerSet"/> layers to iterate on</param>
    /// <param name="objectIds">The object Ids which represent primitives to iterate on, from <see cref="PCB.TObjectId"/> enum. If omitted, all primitives shall be iterated.</param>
    /// <returns>An <see cref="IEnumerable{T}"/> which iterates on objects at a certain coordinate
    /// on the board and returns <see cref="PCB.IPCB_Primitive"/> primitives</returns>
    public static IEnumerable<RT_PCB.IPCB_Primitive> GetPrimitivesAtPoint(this RT_PCB.IPCB_Board board, int x, int y, RT_PCB.IPCB_LayerSet layerSet, params RT_PCB.TObjectId[] objectIds)
    {
        var boardIterator = PCB.IPCB_BoardHelper.SpatialIterator_Create(board);
        try
        {
            boardIterator.SetState_FilterAll();
            // A zero-size area filter at the point returns the primitives whose area covers that
            // single coordinate.
            boardIterator.AddFilter_Area(x, y, x, y);

            // A null layer set leaves the layer filter off, so every layer is searched.
            if (!(layerSet is null))
                boardIterator.AddFilter_LayerSet(layerSet);

            // With no object types given, the earlier FilterAll stays in effect and every type is
            // returned.
            if (objectIds.Count() > 0)
                PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, new PCB.TObjectSet(objectIds));

            var foundObject = PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);
            while (foundObject is not null)
            {
                yield return foundObject;
                foundObject = PCB.IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
            }
        }
        finally
        {
            PCB.IPCB_BoardHelper.SpatialIterator_Destroy(board, ref boardIterator);
        }
    }

    /// <summary>
    /// The electricalLayers list must be in stack order from top to bottom, with the via's low
    /// layer at a lower index than its high layer. If either layer is not in the list, both outputs
    /// stay null.
    /// </summary>
    public static void GetViaConnectedLayers(this RT_PCB.IPCB_Board board, RT_PCB.IPCB_Via via, List<RT_PCB.IPCB_LayerObject> electricalLayers, out RT_PCB.IPCB_LayerObject? topLayer, out RT_PCB.IPCB_LayerObject? bottomLayer)
    {
        topLayer = null;
        bottomLayer = null;
        // The low layer is treated as the top end of the via and the high layer as the bottom end.
        var topViaLayer = via.GetState_LowLayer();
        var bottomViaLayer = via.GetState_HighLayer();

        // get the index of the start of the via layer
        var topIdx = electricalLayers.FindIndex(l => PCB.IPCB_LayerObjectHelper.V7_LayerID(l).ID == topViaLayer.ID);
        // get the index of the end of the via layer
        var botIdx = electricalLayers.FindIndex(l => PCB.IPCB_LayerObjectHelper.V7_LayerID(l).ID == bottomViaLayer.ID);

        if (topIdx < 0 || botIdx < 0) return;

        // go from start to end
        for (var lIdx = topIdx; lIdx < botIdx; lIdx++)
        {
            var layer = electricalLayers[lIdx];
            if (board.ViaHasConnectionOnLayer(via, PCB.IPCB_LayerObjectHelper.V7_LayerID(layer)))
            {
                topLayer = layer;
                break;
            }
        }
        
        // go from end to start
        for (var lIdx = botIdx; lIdx > topIdx; lIdx--)
        {
            var layer = electricalLayers[lIdx];
            if (board.ViaHasConnectionOnLayer(via, PCB.IPCB_LayerObjectHelper.V7_LayerID(layer)))
            {
                bottomLayer = layer;
                break;
            }
        }
    }
    
    public static void GetViaConnectedLayers(this RT_PCB.IPCB_Board board, RT_PCB.IPCB_Via via, out RT_PCB.IPCB_LayerObject? topLayer, out RT_PCB.IPCB_LayerObject? bottomLayer)
    {
        // This overload builds the electrical layer list again on each call. Use the other
        // overload when many vias are checked.
        board.GetViaConnectedLayers(via, board.GetElectricalLayers().ToList(), out topLayer, out bottomLayer);
    }
}
