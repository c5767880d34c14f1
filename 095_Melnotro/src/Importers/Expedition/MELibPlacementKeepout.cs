/*
 * Turns an Expedition placement keepout graphic into board primitives on the placement outline
 * layers. A closed path becomes one component body whose region copies the path's segments and
 * whose overall height is the keepout height. An open path becomes one primitive per path segment.
 * Bottom-side and mount-opposite graphics use the bottom placement outline layer and bottom
 * projection, and every other graphic uses the top. The layers are read through
 * MELibGlobals.Gv_MappableUserLayerDefs, whose default layers must already be set up.
 */
using System;
using DXP;
using Melnotro;
using Melnotro.Importers.Common;
using Melnotro.Importers.Common.Utils;
using RT_CAddAPI;
using RT_SYS;
using RT_Importer;
using RT_GEN;
using RT_EXTERNALLIB;
using RT_PCB;
using PCB;

namespace Melnotro.Importers.Expedition
{
public static class MELibPlacementKeepout
{
///  **** start class TMELibPlacementKeepout TMELibPlacementKeepout TMELibPlacementKeepout ****
public class TMELibPlacementKeepout : MELibGraphic.TMELibGraphic
{
///  **** start class TMELibPlacementKeepout private members ****
private int fHeight;
///  **** end class TMELibPlacementKeepout private members ****

///  **** start class TMELibPlacementKeepout public members ****
public TMELibPlacementKeepout()
{
  // Height is zero until it is set, so a body made before that gets zero overall height.
  fHeight = 0;
}
/// <summary>
/// Returns an empty array when there is no path, or when the factory object is not a component body
/// that is also a region shape.
/// </summary>
public IPCB_Primitive[] Translate()
{
  V7_Layer temp_layer;
  int i = 0;

  IPCB_Primitive[] result = null;

  Array.Resize<IPCB_Primitive>(ref result, 0);

  if (Path != null)
  {
    if (this.Path.IsPathClosed)
    //  - it's a closed outline object, save time here and create the contour as a region
    {
      IPCB_ComponentBody board_comp_body;
      {
        IPCB_Primitive bodyObject = CommonUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eComponentBodyObject);
        board_comp_body = bodyObject as IPCB_ComponentBody;
      }
      if (board_comp_body == null)
        return result;
      IPCB_RegionShape region;
      region = board_comp_body as IPCB_RegionShape;
      if (region == null)
        return result;
      TPolySegment[] seg = this.Path.PolySegmentArray();
      region.SetState_ShapeSegmentCount(seg.Length);

      i = 0;
      int lastIndex = seg.Length - 1;
      if (i <= lastIndex)
      {
        do {
          region.SetState_ShapeSegment(i, seg[i]);
          if (i == lastIndex) break;
          ++i;
        } while(true);
      }
      TPolySegment current_seg;
      // Copies the first segment, makes it a plain line with its centre, radius and angles
      // cleared, and writes it at the index just past the last copied segment, so the shape ends
      // with a line segment at the first segment's point.
      current_seg =  region.GetState_ShapeSegment(0);
      current_seg.Kind = TPolySegmentType.ePolySegmentLine;
      current_seg.cx = 0;
      current_seg.cy = 0;
      current_seg.Radius = 0;
      current_seg.Angle1 = 0.0;
      current_seg.Angle2 = 0.0;

      region.SetState_ShapeSegment(region.GetState_ShapeSegmentCount(), current_seg);
      region.UpdateContourFromShape(true);

      // The body runs from zero standoff up to the keepout height, both converted by
      // TranslateUtils.MECoordToAD.
      board_comp_body.SetStandoffHeight(TranslateUtils.MECoordToAD(0));
      board_comp_body.SetOverallHeight(TranslateUtils.MECoordToAD(fHeight));
      if ((Layer == MELibUtils.TMECellGraphicLayer.eMELayerBottomSide) || (Layer == MELibUtils.TMECellGraphicLayer.eMELayerMountOpposite))
      {
        board_comp_body.SetBodyProjection(TBoardSide.eBoardSide_Bottom);
        board_comp_body.SetState_V7Layer(V7LayerHelper.ToTV7(MELibGlobals.Gv_MappableUserLayerDefs.BottomPlacementOutlineADLayer()));
      }
      else
      {
        board_comp_body.SetBodyProjection(TBoardSide.eBoardSide_Top);
        board_comp_body.SetState_V7Layer(V7LayerHelper.ToTV7(MELibGlobals.Gv_MappableUserLayerDefs.TopPlacementOutlineADLayer()));
      }
      Array.Resize<IPCB_Primitive>(ref result, 1);
      result[0] = board_comp_body;
    }
    else
    {
      if ((Layer == MELibUtils.TMECellGraphicLayer.eMELayerBottomSide) || (Layer == MELibUtils.TMECellGraphicLayer.eMELayerMountOpposite))
        temp_layer = MELibGlobals.Gv_MappableUserLayerDefs.BottomPlacementOutlineADLayer();
      else
        temp_layer = MELibGlobals.Gv_MappableUserLayerDefs.TopPlacementOutlineADLayer();
      // Open paths get no region; each segment primitive is placed on the chosen outline layer.
      result = this.Path.PathADSegmentList(false);
      i = 0;
      int lastIndex = result.Length - 1;
      if (i <= lastIndex)
      {
        do {
          result[i].SetState_V7Layer(V7LayerHelper.ToTV7(temp_layer));
          if (i == lastIndex) break;
          ++i;
        } while(true);
      }
    }
  }
  return result;
}
public int Height
{
  get
  {
    return fHeight;
  }
  set
  {
    fHeight = value;
  }
}
///  **** end class TMELibPlacementKeepout public members ****
}
///  **** end class TMELibPlacementKeepout TMELibPlacementKeepout TMELibPlacementKeepout ****
}
}
