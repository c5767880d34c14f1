/*
 * Implements a drag group that moves, rotates and mirrors either one graphical object or the
 * spatial objects of the current selection through a command manager. It keeps a running bounding
 * box and redraw flags for the interactive drag loop. SetDocumentWindow must run first: it
 * resolves the document, creates the command manager and opens a move transaction, and every
 * transform method depends on that manager. SetupToMoveObject then fills three parallel
 * collections (export strings, graphical objects and their data objects) and hands them to the
 * manager. PrepareForInteractive hides the objects and opens a batch update;
 * UpdateAfterInteractive stores or reverts the changes and closes it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Editor;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.ObjectDragger;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Router;
using Melnotro.Sch.Layer2Base.Utils;
using DXP;
using rt_basic;
using RT_CommonInterfaces;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Interactive
{
  class CommandDragGroup : IDragGroup
  {
    private ISCH_DocumentInterface documentInterface;
    private ISchDocument schDocument;

    private BaseCommandManager commandManager;
    /// <summary>
    /// One entry per added object in the form objectId:uniqueId, with :vertexIndex appended for
    /// wires; passed to the command manager alongside dataObjects.
    /// </summary>
    private readonly ADWideStrings objectList = new ADWideStrings();
    private readonly List<IGraphicalObject> graphicalObjects = new List<IGraphicalObject>();
    private readonly List<ISchDataGraphicalObject> dataObjects = new List<ISchDataGraphicalObject>();
    private readonly BoundingRectangleCalculator bboxCalculator = new BoundingRectangleCalculator(true, true, true);

    /// <summary>
    /// Both flags start true, so the first query after construction or SetDocumentWindow reports
    /// pending work.
    /// </summary>
    private bool redrawJunctionsRequired;
    private bool redrawRequired;

    public CommandDragGroup()
    {
      redrawJunctionsRequired = true;
      redrawRequired = true;
    }

    public void MoveByXY(int argDx, int argDy)
    {
      commandManager.Move(argDx, argDy);
      commandManager.UpdateSchData();
      // A translation shifts the box by the same delta, so it is moved rather than rebuilt; redraw
      // is flagged only for a nonzero step.
      bboxCalculator.MoveBy(argDx, argDy);
      redrawRequired |= argDx != 0 || argDy != 0;
    }

    public void RotateBy90(TLocation argCenter, TRotationBy90 argRotation)
    {
      commandManager.Rotate(argCenter, argRotation);
      commandManager.UpdateSchData();
      // Rotation and mirroring change the extents, so the box is rebuilt from the data objects.
      RecalculateBBox();
      redrawRequired |= argRotation != TRotationBy90.eR0;
    }

    public void MirrorX(TLocation argxis)
    {
      commandManager.Mirror(argxis);
      commandManager.UpdateSchData();
      RecalculateBBox();
      redrawRequired = true;
    }

    public void MirrorY(TLocation argxis)
    {
      commandManager.Mirror(argxis);
      // Mirror followed by a half-turn about the same point; the result differs from MirrorX by
      // that 180-degree rotation.
      commandManager.Rotate(argxis, TRotationBy90.eR180);

      commandManager.UpdateSchData();
      RecalculateBBox();
      redrawRequired = true;
    }

    private void RecalculateBBox()
    {
      bboxCalculator.Reset();
      foreach (ISchDataGraphicalObject schDataGraphicalObject in dataObjects)
      {
        bboxCalculator.ProcessObject(schDataGraphicalObject, !(schDataGraphicalObject is ISchDataWire));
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
      // Drawing the inverted image satisfies the pending redraw until the next change sets the
      // flag again.
      redrawRequired = false;
    }

    public bool RedrawJunctionsIfNeeded()
    {
      // Returns the pending flag, so after Moved or setup it yields true once,
      // then false until the next Moved.
      var redrawWires = redrawJunctionsRequired;
      redrawJunctionsRequired = false;
      return redrawWires;
    }

    public void SetupToMoveObject(IGraphicalObject argObjectToMove)
    {
      Clear();
      // A null target drags the whole current selection; only a single explicit object is aligned
      // to grid and given an immediate box and redraw.
      if (argObjectToMove == null)
        AddSelection();
      else
        AddSingleObject(argObjectToMove);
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
      if (graphicalObject == null)
        return;

      graphicalObjects.Add(graphicalObject);
      TObjectId objectId = graphicalObject.GetState_ObjectId();
      string uniqueId = graphicalObject.GetState_UniqueId();

      // Example: an object whose id converts to 5 with unique id X1 gives 5:X1; a wire with
      // selected vertex 2 gives 5:X1:2.
      StringBuilder export = new StringBuilder(16);
      export.Append((int)objectId);
      export.Append(':');
      export.Append(uniqueId);
      IWire wire = graphicalObject as IWire;
      if (wire != null)
      {
        int selectedVertexIndex = wire.GetState_SelectedVertexIndex();
        export.Append(':');
        export.Append(selectedVertexIndex);
      }

      objectList.Add(export.ToString());

      // Only objects that own a data object reach the box and dataObjects, so dataObjects can be
      // shorter than graphicalObjects; the box flag is false only for wires.
      if (graphicalObject is IDataObjectOwner dataObjectOwner)
      {
        ISchDataGraphicalObject schDataGraphicalObject = dataObjectOwner.GetDataObject() as ISchDataGraphicalObject;
        bboxCalculator.ProcessObject(schDataGraphicalObject, wire == null);
        dataObjects.Add(schDataGraphicalObject);
      }
    }

    private void AddSelection()
    {
      HashSet<TObjectId> spatialObjects = new HashSet<TObjectId>(Consts.SpatialObjectsArray);

      ISelectedObjects selectedObjects = schDocument.GetState_SelectedObjects();
      foreach (IGraphicalObject graphicalObject in selectedObjects.Count().GetObjects(selectedObjects.At))
      {
        if (!spatialObjects.Contains(graphicalObject.GetState_ObjectId()))
          continue;
        AddSingleObject(graphicalObject);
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
      // Reverts through the command manager, then empties all three collections and the box so the
      // group can be set up again.
      commandManager.RevertChanges();
      Clear();
    }

    public void PrepareForInteractive()
    {
      foreach (IGraphicalObject graphicalObject in graphicalObjects)
      {
        // Objects stop drawing themselves while dragged; the batch update opened below is closed
        // by UpdateAfterInteractive.
        graphicalObject.SetEnableDraw(false);
        graphicalObject.GraphicallyInvalidate();
      }

      schDocument.GetState_ViewNotifier().Notify_BatchUpdateBegin();
    }

    public void UpdateAfterInteractive(bool interactiveResult)
    {
      // True keeps the moved state and false rolls it back; either way drawing is re-enabled and
      // the batch update closed.
      if (interactiveResult)
      {
        commandManager.StoreChanges();
      }
      else
      {
        commandManager.RevertChanges();
      }

      foreach (IGraphicalObject graphicalObject in graphicalObjects)
      {
        graphicalObject.SetEnableDraw(true);
        graphicalObject.GraphicallyInvalidate();
      }

      schDocument.GetState_ViewNotifier().Notify_BatchUpdateEnd();
    }

    public void SetDocumentWindow(ISCH_DocumentInterface argDWin)
    {
      this.documentInterface = argDWin;
      this.schDocument = argDWin.GetIData();
      var documentName = schDocument.GetState_DocumentName();
      commandManager = IoCProvider.Resolve<ISchDynamicCompilatorExt>().CreateCommandManager(null, documentName, RouterUtils.NewRouterEnabled()) as BaseCommandManager;
      commandManager.BeginTransaction(TSchCommandType.eSCT_Move);
      redrawJunctionsRequired = true;
      redrawRequired = true;
    }

    public IGraphicalObject GetMovingObject()
    {
      // Returns the owner only when exactly one data object is held; an empty group or a
      // multi-object drag gives null.
      if (dataObjects.Count != 1)
        return null;

      return ((ISchDataObject)dataObjects[0]).GetOwner() as IGraphicalObject;
    }

    public ISchDocument SchDocument()
    {
      return schDocument;
    }

    public bool IsRedrawRequired()
    {
      return redrawRequired;
    }

    public void ChangeLineMode()
    {
      // Cycles the shared line mode: regular, 45-degree, 90-degree, any angle, 90-degree arc, then
      // regular again; a value outside these five is left unchanged.
      switch (ObjectDraggerUtils.CurrentLineMode)
      {
        case TLinePlaceMode.eLPM_RegularLine:
          ObjectDraggerUtils.CurrentLineMode = TLinePlaceMode.eLPM_45DegreeLine;
          break;
        case TLinePlaceMode.eLPM_45DegreeLine:
          ObjectDraggerUtils.CurrentLineMode = TLinePlaceMode.eLPM_90DegreeLine;
          break;
        case TLinePlaceMode.eLPM_90DegreeLine:
          ObjectDraggerUtils.CurrentLineMode = TLinePlaceMode.eLPM_AnyAngle;
          break;
        case TLinePlaceMode.eLPM_AnyAngle:
          ObjectDraggerUtils.CurrentLineMode = TLinePlaceMode.eLPM_90DegreeArc;
          break;
        case TLinePlaceMode.eLPM_90DegreeArc:
          ObjectDraggerUtils.CurrentLineMode = TLinePlaceMode.eLPM_RegularLine;
          break;
      }

      commandManager.UpdateSchData();
    }
  }
}
