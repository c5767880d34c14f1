/*
 * Gathers the objects to drag, either one given object or the selected spatial objects, and
 * applies moves, rotations and mirrors to them through a command manager that keeps their
 * schematic data in step. SetDocumentWindow must come first: it creates the manager and opens a
 * drag transaction, and every transform does nothing until then. SetupToMoveObject fills the id,
 * graphical and data lists; PrepareForInteractive and UpdateAfterInteractive bracket the
 * interactive phase, disabling drawing and then storing or reverting the changes. A bounding box
 * and two redraw flags are kept in step with every change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Editor;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.ObjectDragger;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Utils;
using DXP;
using rt_basic;
using RT_CommonInterfaces;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Interactive;

public class CommandDragGroup : IDragGroup
{
    /// <summary>
    /// Serialized "objectId:uniqueId[:vertex]" strings handed to the command manager alongside
    /// dataObjects.
    /// </summary>
    private readonly ADWideStrings objectList = new();
    private readonly List<IGraphicalObject> graphicalObjects = new();
    private readonly List<ISchDataGraphicalObject> dataObjects = new();
    private readonly BoundingRectangleCalculator bboxCalculator = new(true, true, true);
    private ISchDocument schDocument;
    private BaseCommandManager commandManager;
    private bool redrawJunctionsRequired;
    private bool redrawRequired;

    public CommandDragGroup()
    {
        redrawJunctionsRequired = true;
        redrawRequired = true;
    }

    /// <summary>
    /// Shifts the box by the same offset instead of recomputing it; a (0,0) move leaves the redraw
    /// flag as it was, since |= never clears it.
    /// </summary>
    public void MoveByXY(int argDx, int argDy)
    {
        if (commandManager is null)
        {
            return;
        }

        commandManager.Move(argDx, argDy);
        commandManager.UpdateSchData();
        bboxCalculator.MoveBy(argDx, argDy);
        redrawRequired |= argDx != 0 || argDy != 0;
    }

    /// <summary>
    /// Rotation changes the extents, so the box is rebuilt from the data objects.
    /// </summary>
    public void RotateBy90(TLocation argCenter, TRotationBy90 argRotation)
    {
        if (commandManager is null)
        {
            return;
        }

        commandManager.Rotate(argCenter, argRotation);
        commandManager.UpdateSchData();
        RecalculateBBox();
        redrawRequired |= argRotation != TRotationBy90.eRotate0;
    }

    public void MirrorX(TLocation argxis)
    {
        if (commandManager is null)
        {
            return;
        }

        commandManager.Mirror(argxis);
        commandManager.UpdateSchData();
        RecalculateBBox();
        redrawRequired = true;
    }

    public void MirrorY(TLocation argxis)
    {
        if (commandManager is null)
        {
            return;
        }

        // A 180-degree rotation about the same point after Mirror gives the mirror across the
        // other axis.
        commandManager.Mirror(argxis);
        commandManager.Rotate(argxis, TRotationBy90.eRotate180);
        commandManager.UpdateSchData();
        RecalculateBBox();
        redrawRequired = true;
    }

    /// <summary>
    /// Wires are passed false as the second argument, the same rule AddSingleObject applies.
    /// </summary>
    private void RecalculateBBox()
    {
        bboxCalculator.Reset();
        foreach (var argObject in dataObjects)
        {
            bboxCalculator.ProcessObject(argObject, !(argObject is ISchDataWire));
        }
    }

    public void SnapToHotSpot(ISCH_GraphicalViewInterface argView)
    {
    }

    public void ResetWiresCrossOverArrays()
    {
    }

    public void RemoveConnections()
    {
    }

    public void Export_ToScreen_Invert(ISCH_GraphicalViewInterface argView)
    {
        graphicalObjects.ForEach(argView.DrawInverted);
        redrawRequired = false;
    }

    /// <summary>
    /// Read-and-clear: returns true once after each setup or Moved call.
    /// </summary>
    public bool RedrawJunctionsIfNeeded()
    {
        var result = redrawJunctionsRequired;
        redrawJunctionsRequired = false;
        return result;
    }

    /// <summary>
    /// A null object means the current selection; a single object is also aligned to the grid and
    /// its box rebuilt.
    /// </summary>
    public void SetupToMoveObject(IGraphicalObject argObjectToMove)
    {
        Clear();
        if (argObjectToMove is null)
        {
            AddSelection();
        }
        else
        {
            AddSingleObject(argObjectToMove);
        }

        if (commandManager is null)
        {
            return;
        }

        commandManager.SetObjects(dataObjects);
        commandManager.SetObjects(objectList);
        if (argObjectToMove != null)
        {
            commandManager.AlignToGrid();
            commandManager.UpdateSchData();
            RecalculateBBox();
            redrawRequired = true;
        }
    }

    private void Clear()
    {
        objectList.Clear();
        graphicalObjects.Clear();
        dataObjects.Clear();
        bboxCalculator.Reset();
    }

    private void AddSingleObject(IGraphicalObject graphicalObject)
    {
        if (graphicalObject is null)
        {
            return;
        }

        graphicalObjects.Add(graphicalObject);
        var objectId = graphicalObject.GetState_ObjectId();
        var uniqueId = graphicalObject.GetState_UniqueId();
        // For object id 5 and unique id U this builds "5:U"; for a wire with selected vertex 2 it
        // becomes "5:U:2".
        var serializedObjectId = new StringBuilder(16);
        serializedObjectId.Append((int) objectId);
        serializedObjectId.Append(':');
        serializedObjectId.Append(uniqueId);
        if (graphicalObject is IWire)
        {
            var selectedVertex = ((IWire) graphicalObject).GetState_SelectedVertexIndex();
            serializedObjectId.Append(':');
            serializedObjectId.Append(selectedVertex);
        }

        objectList.Add(serializedObjectId.ToString());
        // Objects without an ISchDataGraphicalObject are listed by id only and take no part in the
        // box or dataObjects.
        if (graphicalObject is IDataObjectOwner dataObjectOwner &&
            dataObjectOwner.GetDataObject() is ISchDataGraphicalObject dataObject)
        {
            bboxCalculator.ProcessObject(dataObject, graphicalObject is not IWire);
            dataObjects.Add(dataObject);
        }
    }

    private void AddSelection()
    {
        // Only selected objects whose id is in SpatialObjectsArray are taken; with no document or
        // no selection, nothing is added.
        var expectedObjects = new HashSet<TObjectId>(Rt_Schematic.Consts.SpatialObjectsArray);

        var selection = schDocument?.GetState_SelectedObjects();
        if (selection is null)
        {
            return;
        }

        foreach (var graphicalObject in ListUtils.GetObjects<IGraphicalObject>(selection.Count(), selection.At))
        {
            if (expectedObjects.Contains(graphicalObject.GetState_ObjectId()))
            {
                AddSingleObject(graphicalObject);
            }
        }
    }

    public bool HasLockedObject()
    {
        return graphicalObjects.Any(g => g.GetState_GraphicallyLocked());
    }

    public void Moved()
    {
        redrawJunctionsRequired = true;
        redrawRequired = true;
    }

    public void DoFinalize()
    {
        commandManager?.RevertChanges();
        Clear();
    }

    /// <summary>
    /// Must be paired with UpdateAfterInteractive, which re-enables drawing and ends the batch
    /// update opened here.
    /// </summary>
    public void PrepareForInteractive()
    {
        foreach (var graphicalObject in graphicalObjects)
        {
            graphicalObject.SetEnableDraw(false);
            graphicalObject.GraphicallyInvalidate();
        }

        schDocument?.GetState_ViewNotifier().Notify_BatchUpdateBegin();
    }

    public void UpdateAfterInteractive(bool interactiveResult)
    {
        if (interactiveResult)
        {
            commandManager?.StoreChanges();
        }
        else
        {
            commandManager?.RevertChanges();
        }

        foreach (var graphicalObject in graphicalObjects)
        {
            graphicalObject.SetEnableDraw(true);
            graphicalObject.GraphicallyInvalidate();
        }

        schDocument?.GetState_ViewNotifier().Notify_BatchUpdateEnd();
    }

    public void SetDocumentWindow(ISCH_DocumentInterface documentInterface)
    {
        schDocument = documentInterface.GetIData();
        var documentName = schDocument.GetState_DocumentName();
        commandManager = IoCProvider.Resolve<ISchDynamicCompilatorExt>().CreateCommandManager(null, documentName) as BaseCommandManager;
        commandManager?.BeginTransaction(TSchCommandType.eCommandDrag);
        redrawJunctionsRequired = true;
        redrawRequired = true;
    }

    /// <summary>
    /// Returns null unless exactly one data object is held.
    /// </summary>
    public IGraphicalObject GetMovingObject()
    {
        if (dataObjects.Count != 1)
        {
            return null;
        }

        return dataObjects[0].GetOwner() as IGraphicalObject;
    }

    public ISchDocument SchDocument()
    {
        return schDocument;
    }

    public bool IsRedrawRequired()
    {
        return redrawRequired;
    }

    /// <summary>
    /// Cycles the shared static mode Any, Horizontal, Vertical, ClockWise, CounterClockWise and
    /// back to Any; any other value is left as is.
    /// </summary>
    public void ChangeLineMode()
    {
        switch (ObjectDraggerUtils.CurrentLineMode)
        {
            case TLinePlaceMode.ePlaceLineAny:
                ObjectDraggerUtils.CurrentLineMode = TLinePlaceMode.ePlaceLineHorizontal;
                break;
            case TLinePlaceMode.ePlaceLineHorizontal:
                ObjectDraggerUtils.CurrentLineMode = TLinePlaceMode.ePlaceLineVertical;
                break;
            case TLinePlaceMode.ePlaceLineVertical:
                ObjectDraggerUtils.CurrentLineMode = TLinePlaceMode.ePlaceLineClockWise;
                break;
            case TLinePlaceMode.ePlaceLineClockWise:
                ObjectDraggerUtils.CurrentLineMode = TLinePlaceMode.ePlaceLineCounterClockWise;
                break;
            case TLinePlaceMode.ePlaceLineCounterClockWise:
                ObjectDraggerUtils.CurrentLineMode = TLinePlaceMode.ePlaceLineAny;
                break;
        }

        commandManager?.UpdateSchData();
    }
}
