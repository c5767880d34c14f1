using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Importers.Allegro.RulesTranslator;
using PCB;
using RT_PCB;
using RT_PolyShapeUtils_Interfaces;
using AllegroUtils = Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils.AllegroUtils;
using static Melnotro.Importers.Allegro.AllegroFile.AllegroFile;
using TCoordPoint = RT_PCB.TCoordPoint;

namespace Melnotro.Importers.Allegro.AllegroFile;

/// <summary>
/// The translator's steps that its other files call and no file held, written from those calls
/// and from the helpers they hand on to (ImportBoardOutline, GenerateRegionFromPrimList,
/// HandleAutoCutouts, FindSplitLines, CreateRoomConstraint, CreatePadRegion, FindFirstLine/Arc).
/// </summary>
public static partial class AllegroTranslator
{
  public partial class TAllegroTranslator
  {
    /// <summary>
    /// Outline and cutout primitives of a board become its outline and cutouts.
    /// </summary>
    private void SortOutlineAndCutoutObjs(List<IPCB_Primitive> pcbList)
    {
      ImportBoardOutline(pcbList);
    }

    /// <summary>
    /// A chain of outline tracks and arcs as one region, null for an empty chain.
    /// </summary>
    private static IPCB_Region GetOutlinePolygon(List<IPCB_Primitive> chain)
    {
      return chain.Count > 0 ? GenerateRegionFromPrimList(chain) : null;
    }

    /// <summary>
    /// A chain encloses a shape when its region has an area; an open line of primitives has none.
    /// </summary>
    private static bool PolyBuilderIsClosed(IPCB_Region poly)
    {
      return poly != null && poly.GetState_Area() > 0;
    }

    /// <summary>
    /// The region chosen as the board's shape becomes the board outline.
    /// </summary>
    private void AddPCBObjectToCollection(IPCB_Region poly)
    {
      if (poly != null)
      {
        HandleAutoCutouts(poly);
      }
    }

    internal static TCoordPoint GetEndPointOfPrim(int index, TCoordPoint pointA, TCoordPoint pointB, ref List<IPCB_Primitive> contour)
    {
      var context = new ContourContext { contour = contour };
      return GetNearContourPoint(index, pointA, pointB, ref context);
    }

    /// <summary>
    /// A rigid-flex board's zones: where a zone outline runs along a bend area, the board outline
    /// gets a split line there, and the board's split regions are rebuilt from them.
    /// </summary>
    private void CreateRooms(List<IPCB_Region> zoneRegions, List<IPCB_Region> bendRegions)
    {
      var context = new SplitLineContext { splitLineList = new List<TPoint2D[]>() };
      foreach (var zone in zoneRegions)
      {
        var zonePolygon = zone.GetGeometricPolygon();
        if (zonePolygon == null || zonePolygon.GetState_Count() == 0)
          continue;
        foreach (var bend in bendRegions)
        {
          var bendPolygon = bend.GetGeometricPolygon();
          if (bendPolygon == null || bendPolygon.GetState_Count() == 0)
            continue;
          FindSplitLines(zonePolygon.GetState_Contour(0), bendPolygon.GetState_Contour(0), zone.GetState_V7Layer().ToV7(), ref context);
        }
      }

      foreach (var line in context.splitLineList)
      {
        CreateBoardSplitLine(line[0], line[1]);
      }

      if (context.splitLineList.Count > 0)
      {
        fIBoard.RebuildSplitBoardRegions(true);
      }
    }

    private IPCB_ConfinementConstraint CreateRoom(IPCB_Region region, string layerName, bool isKeepIn)
    {
      var context = new RoomConstraintContext { translator = this, isKeepIn = isKeepIn };
      return CreateRoomConstraint(region, layerName, ref context);
    }

    private static TAllegroLine GetOblongLine(List<TAllegroObj> objs) => FindFirstLine(objs);

    private static TAllegroArc GetOblongArc(List<TAllegroObj> objs) => FindFirstArc(objs);

    /// <summary>
    /// The straight part of a finger pad: a width-by-height rectangle whose centre lies half the
    /// radius behind the pad's centre, away from the round end.
    /// </summary>
    private static IPCB_Region CreateFingerPadRegion(int aRadius, double aRot, int aWidth, int aHeight, TCoordPoint offset, TAllegroPin pin, V7_Layer cylelorLayer, bool mirror)
    {
      var context = new PadRegionContext { pin = pin, cylelorLayer = cylelorLayer, mirror = mirror };
      return CreatePadRegion(aRadius / 2, aRot, aWidth, aHeight, offset, ref context);
    }

    /// <summary>
    /// A via's own mask expansion on one mask layer (solder or paste), in manual mode.
    /// </summary>
    private static void SetExpansion(IPCB_Via via, V7_Layer layer, int expansion)
    {
      if (via is not IPCB_Primitive2 primitive2)
        return;
      if (layer.IsSolderMaskLayer())
      {
        primitive2.SetState_SolderMaskExpansionMode(TMaskExpansionMode.eMaskExpansionMode_Manual);
        primitive2.SetState_SolderMaskExpansion(expansion);
      }
      else if (layer.IsPasteMaskLayer())
      {
        primitive2.SetState_PasteMaskExpansionMode(TMaskExpansionMode.eMaskExpansionMode_Manual);
        primitive2.SetState_PasteMaskExpansion(expansion);
      }
    }

    /// <summary>
    /// A keepout of a component's footprint (route, via or package keepout class) is placed with
    /// the component.
    /// </summary>
    private void AddKeepoutToComponent(IPCB_Primitive keepout, string allegroClass, IPCB_Component component, TCoordPoint offset, bool mirrored)
    {
      keepout.SetState_IsKeepout(true);
      CheckKeepoutLayer(keepout);
      AddObjectToComponent(keepout, component, offset, mirrored);
    }

    private void AddKeepoutToBoard(IPCB_Primitive keepout, string allegroClass)
    {
      keepout.SetState_IsKeepout(true);
      CheckKeepoutLayer(keepout);
      AddObjectToBoard(keepout);
    }

    /// <summary>
    /// Anti etch on a plane mapped as a signal layer: its lines and arcs on their own layer.
    /// </summary>
    private List<object> CreateAntiEtchForPlaneLayers(List<TAllegroObj> sourceObjs)
    {
      var res = new List<object>();
      foreach (var obj in sourceObjs)
      {
        IPCB_Primitive prim = obj.GetObjId() == TAllegroObjectId.eAllegroLine ? CreateLine(obj)
          : obj.GetObjId() == TAllegroObjectId.eAllegroArc ? CreateArc(obj) : null;
        if (prim != null)
          res.Add(prim);
      }
      return res;
    }

    /// <summary>
    /// Pads that came out with no copper and no hole are taken off the board.
    /// </summary>
    private void CleanupBrokenPads()
    {
      foreach (var pad in BoardObjects(TObjectId.ePadObject).OfType<IPCB_Pad>().ToList())
      {
        if (pad.GetState_TopXSize() == 0 && pad.GetState_TopYSize() == 0 && pad.GetState_HoleSize() == 0)
        {
          foreach (var key in fPinDict.Where(p => ReferenceEquals(p.Value, pad)).Select(p => p.Key).ToList())
            fPinDict.Remove(key);
          fIBoard.RemovePCBObject(pad);
        }
      }
    }

    /// <summary>
    /// Nets that the file names with blanks only are taken off the board.
    /// </summary>
    private void CleanupNetNames()
    {
      foreach (var entry in fNetList.Where(n => string.IsNullOrWhiteSpace(n.Key)).ToList())
      {
        fNetList.Remove(entry.Key);
        fIBoard.RemovePCBObject(entry.Value);
      }
    }

    /// <summary>
    /// The board's default width rule takes the widths (or impedances) shared by most nets.
    /// </summary>
    private void AddDefaultWidthRule(TAllegroWidthRule widthRule)
    {
      var rule = Melnotro.Importers.Common.Utils.ImporterUtil.FindRuleByName(fIBoard, TAllegroRulesTranslator.WidthDefaultRuleName) as IPCB_MaxMinWidthConstraint;
      if (rule == null)
      {
        rule = PCB.GlobalVars.PCBServer.PCBRuleFactory(TRuleKind.eRule_MaxMinWidth) as IPCB_MaxMinWidthConstraint;
        if (rule == null)
          return;
        rule.SetState_Name(TAllegroRulesTranslator.WidthDefaultRuleName);
        rule.SetState_Scope1Expression("All");
        fIBoard.AddPCBObject(rule);
      }

      if (widthRule.FAvgImp.Length > 0 && widthRule.FMinImp.Length > 0 && widthRule.FMaxImp.Length > 0)
      {
        rule.SetState_ImpedanceDriven(true);
        rule.SetState_MinImpedance(ConvertAllegroImpedenceToFloat(widthRule.FMinImp));
        rule.SetState_FavoredImpedance(ConvertAllegroImpedenceToFloat(widthRule.FAvgImp));
        rule.SetState_MaxImpedance(ConvertAllegroImpedenceToFloat(widthRule.FMaxImp));
      }
      else if (int.TryParse(widthRule.FMinWidth, out var minWidth) && int.TryParse(widthRule.FAvgWidth, out var favWidth))
      {
        var top = V7LayerHelper.ToTV7(TLayerConstant.cTopLayer);
        rule.SetState_MinWidth(top, minWidth);
        rule.SetState_FavoredWidth(top, favWidth);
        rule.SetState_MaxWidth(top, favWidth);
      }
    }

    /// <summary>
    /// The name itself when no rule has it, else the name with the first free "_n" suffix.
    /// </summary>
    private string GetNextAvailableRuleName(string name, TRuleKind ruleKind)
    {
      var candidate = name;
      for (var n = 1; Melnotro.Importers.Common.Utils.ImporterUtil.FindRuleByName(fIBoard, candidate) != null; n++)
        candidate = name + "_" + n;
      return candidate;
    }

    /// <summary>
    /// With direct connections chosen for polygons or planes, the board's polygon and power plane
    /// connect rules connect directly.
    /// </summary>
    private void SetDefaultConnectToDirectRules()
    {
      foreach (var prim in BoardObjects(TObjectId.eRuleObject))
      {
        if (PolygonConnectStyleDirect && prim is IPCB_PolygonConnectStyleRule polygonRule)
          polygonRule.SetState_ConnectStyle(TPlaneConnectStyle.eDirectConnectToPlane);
        else if (PlaneConnectStyleDirect && prim is IPCB_PowerPlaneConnectStyleRule planeRule)
          planeRule.SetState_PlaneConnectStyle(TPlaneConnectStyle.eDirectConnectToPlane);
      }
    }

    private List<IPCB_Primitive> BoardObjects(TObjectId objectId)
    {
      var result = new List<IPCB_Primitive>();
      var iter = fIBoard.BoardIterator_Create();
      try
      {
        iter.AddFilter_AllLayers();
        iter.AddFilter_ObjectSet(new RT_PCB.TObjectSet(objectId));
        for (var prim = iter.FirstPCBObject(); prim != null; prim = iter.NextPCBObject())
          result.Add(prim);
      }
      finally
      {
        fIBoard.BoardIterator_Destroy(ref iter);
      }
      return result;
    }
  }
}
