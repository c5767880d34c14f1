/*
 * Drives a rubber-band rectangle used for selection. Init creates the rectangle through the base
 * factory and styles it from the starting rectangle, each mouse move shifts its corner, and Finish
 * destroys it. The selection mode is shared state that recolours the rectangle and, when changes
 * are allowed, follows the drag direction.
 */
using Melnotro.Sch.Base;
using Melnotro.Sch.Layer2Base.Cmds;
using Melnotro.Sch.Layer2Base.Interactive;
using rt_basic;
using SCH.Engine.Server;
using SCH.Engine.Shared;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Layer2Base;
using SCHEDITData.Melnotro.Sch.Data.Primitives;
using SCHEDITRenderSchematic;
using SCHEDITTWEEwithDragFB.Melnotro.Sch.Base.Utils;
using SCHInterfaces;
using Rt_Schematic;
using Basic;
using Basic.Conversion;

namespace Melnotro.Sch.Core.Interactive
{
  /// <summary>
  /// Provide an easy way to graphically create a named selection that consists 
  /// of a rectangle
  /// </summary>
  public class GraphicallyDefineSelectionRectangleCmd : GraphicallyDefineCustomGraphicalObjectCmd<IRectangle>
  {
    public TCoordRect StartLocation { get; }

    public TRectangleSelectionMode SelectionMode { get; private set; }

    /// <summary>
    /// Normalises the two stored points so that Left&lt;=Right and Bottom&lt;=Top. For example,
    /// location (50, 200) with corner (10, 30) gives Left 10, Right 50, Bottom 30, Top 200.
    /// </summary>
    public TCoordRect SelectionRect
    {
      get
      {
        TLocation lower = GraphicalObject.GetState_Location();
        TLocation upper = GraphicalObject.GetState_Corner();

        return new TCoordRect
        {
          Left = lower.X < upper.X ? lower.X : upper.X,
          Right = lower.X < upper.X ? upper.X : lower.X,
          Bottom = lower.Y < upper.Y ? lower.Y : upper.Y,
          Top = lower.Y < upper.Y ? upper.Y : lower.Y
        };
      }
    }

    /// <summary>
    /// When false, the mode passed to the constructor stays fixed regardless of mouse movement.
    /// </summary>
    private bool IsModeChangeAllowed { get; }


    public enum TRectangleSelectionMode : byte
    {
      eRsmInside = 0,
      eRsmTouching
    }


    public GraphicallyDefineSelectionRectangleCmd(
      ISCH_GraphicalViewInterface schView, TCoordRect initialRectangle, TRectangleSelectionMode initialMode, bool inIsModeChangeAllowed) : base(schView)
    {
      StartLocation = initialRectangle;
      SelectionMode = initialMode;
      IsModeChangeAllowed = inIsModeChangeAllowed;
    }

    public override void Init()
    {
      // base.Init must run first, because it creates the GraphicalObject that InitRectangle
      // styles.
      base.Init();

      //Initial drawing states have to be set, otherwise the rectangle will not have the 
      //correct size and color if the user double-clicks instead.
      InitRectangle();
    }

    public override void Finish()
    {
      // The rectangle object is destroyed before the base command finishes.
      GraphicalObject.DestroyObject();

      base.Finish();
    }

    public TLocation GetLocation() => GraphicalObject.GetState_Location();
    public TLocation GetCorner() => GraphicalObject.GetState_Corner();

    private void InitRectangle()
    {
      GraphicalObject.SetState_LineStyle(TLineStyle.eLineStyleSmall);
      GraphicalObject.SetState_LineWidth(TSize.eSmall);
      GraphicalObject.SetState_IsSolid(false);
      
      GraphicalObject.SetState_Location(StartLocation.Location1);
      GraphicalObject.SetState_Corner(StartLocation.Location2);

      // Applies the initial mode's colour directly, even when mode changes are not allowed.
      UpdateMode(SelectionMode);
    }

    public override void OnMouseMove(TLocation point)
    {
      GraphicalObject.SetState_Corner(point);
      UpdateMode();
    }

    //when the selection mode is allowed to change it follows the current rectangle corner
    private void UpdateMode()
    {
      if (!IsModeChangeAllowed)
        return;

      // A corner strictly to the right of the location selects Inside; otherwise the mode is
      // Touching. Starting at X=100, a corner at X=150 gives Inside, while X=100 or X=80 gives
      // Touching. The colour is reset only when the mode actually changes.
      TRectangleSelectionMode actualMode = TRectangleSelectionMode.eRsmTouching;
      if (GraphicalObject.GetState_Corner().X > GraphicalObject.GetState_Location().X)
        actualMode = TRectangleSelectionMode.eRsmInside;
      
      if (SelectionMode != actualMode) 
        UpdateMode(actualMode);
    }

    //function that updates the rectangle state in the current select mode 
    private void UpdateMode(TRectangleSelectionMode actualMode)
    {
      // The mode is stored before recolouring, and each mode gets its own rectangle colour.
      SelectionMode = actualMode;
      switch (actualMode)
      {
        case TRectangleSelectionMode.eRsmInside:
          GraphicalObject.SetState_Color(0x00FF9010); // BGR
          break;
        case TRectangleSelectionMode.eRsmTouching:
          GraphicalObject.SetState_Color(0x0000FF00); // BGR
          break;
      }
    }
  }
}
