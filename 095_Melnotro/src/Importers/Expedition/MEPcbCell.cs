/*
 * Translates one Expedition cell placement into a PCB component, or, for graphical cells, into
 * loose board objects that share a union index. Callers fill a TMEPcbCell through the Add* methods
 * and properties, then call Translate once with the board and the layer, net and graphic
 * definitions. Translate sets the component's placement and height, imports graphics, designator
 * and props, then pads from pins and pads or vias from vias. It then hands the pad lists to
 * AddPinsToComp for mask, paste and custom-shape primitives. The only state shared across cells is
 * the static fNextUnionIndex counter.
 */
namespace Melnotro.Importers.Expedition
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;
  using Melnotro.Importers.Allegro.Utils;
  using Melnotro.Importers.Common.Utils;
  using Melnotro.Importers.Common.Utils.Geometry;
  using static Melnotro.Importers.Expedition.Path;

  public static class MEPcbCell
  {
    /// <summary>
    /// Carriage return plus line feed, appended after each Value prop that Translate adds to the
    /// source description.
    /// </summary>
    public const String cEnterStr = "\x000D\x000A";

    /// <summary>
    /// Shared by every cell in the process and never reset here: each graphical cell bumps it
    /// before use, so the first one gets 1, the next 2, and so on.
    /// </summary>
    private static int fNextUnionIndex = 0;

    /// <summary>
    /// Checks if the pad is an SMD pad and if it needs to be flipped to "the opposite" side as the owner component.
    /// The padstack alone cannot tell this, so the flipped flag in the pin attributes is used.
    /// </summary>
    private static Boolean IsSMDPinOnOppositeSide(MEPin.TMEPin mEPin)
    {
      // Through-hole pins always return false here; Translate uses fPushed for them instead.
      Boolean isOppositeSide = false;
      if (mEPin.IsSurfaceMountTop() || mEPin.IsSurfaceMountBtm())
      {
        // For SMD pins the result is true when bit 0x4000 of Attributes is clear. For example,
        // Attributes 0x4001 gives false and 0x0001 gives true.
        isOppositeSide = !((mEPin.Attributes & 0x00004000) == 0x00004000);
      }

      return isOppositeSide;
    }

    /// <summary>
    /// Same layer-by-layer custom-shape pass as the second block of AddPinsToComp, but the matching
    /// primitives go into the given group instead of the component. It also translates thermal
    /// relief for pads that support it.
    /// </summary>
    private static void AddCustomShapesToPad(MEPin.TMEPin mE_Pin, MELayerDefs.TMELayerDefs layerDefs, MEGraphicDefs.TMEGraphicDefs graphicDefs, RT_PCB.IPCB_Group aDComp, List<RT_PCB.IPCB_Pad> aDPadList, RT_PCB.IPCB_Primitive[] padPrims)
    {
      // With no primitives there is nothing to attach, so the pads' thermals are skipped too.
      if (padPrims.Length > 0)
      {
        foreach (RT_PCB.IPCB_Pad aDPad in aDPadList)
        {
          RT_PCB.TV6_Layer layer = RT_PCB.TV6_Layer.eV6_TopLayer;
          // Walks every enum value from the top to the bottom signal layer, relying on their order
          // in TV6_Layer.
          for (layer = RT_PCB.TV6_Layer.eV6_TopLayer; layer <= RT_PCB.TV6_Layer.eV6_BottomLayer; layer++)
          {
            if (aDPad.GetState_StackShapeOnLayer(V7LayerHelper.ToTV7(layer)) == RT_PCB.TShape.eCustomShape)
            {
              RT_PCB.IPCB_CustomPadShape aDPadcustom = aDPad as RT_PCB.IPCB_CustomPadShape;
              // A primitive is added only when the pad can take a custom shape, its shape kind is
              // still unknown and SetCustomShapeRegionOnLayer returns 0.
              if ((aDPadcustom != null)
                && (aDPadcustom.GetProperty_CustomShapeKind(V7LayerHelper.ToTV7(layer)) == RT_PCB.TShapeSubKind.eShapeSubKind_Unknown)
                && (MEPin.SetCustomShapeRegionOnLayer(mE_Pin, padPrims, aDPad, V7LayerHelper.ToV7(layer)) == 0))
              {
                foreach (RT_PCB.IPCB_Primitive aDPadPrim in padPrims)
                {
                  // Only primitives on the layer being processed are added, so a primitive is
                  // attached once per matching layer.
                  if (aDPadPrim.GetState_Layer() == layer)
                  {
                    aDComp.AddPCBObject(aDPadPrim);
                  }
                }
              }
            }
          }

          // Only pads that also implement the thermal-relief interface get their thermals
          // translated.
          RT_PCB.IPCB_PolygonThermalRelief aDPadPower = aDPad as RT_PCB.IPCB_PolygonThermalRelief;
          if (aDPadPower != null)
          {
            mE_Pin.TranslateThermals(layerDefs, graphicDefs, aDPadPower);
          }
        }
      }
    }

    /// <summary>
    /// Gets the minimum x and y coordinates referenced in a list of pin / via objects.
    /// </summary>
    private static void PinViaMinXY(List<object> pinVias, ref int minX, ref int minY)
    {
      {
        // Every entry is cast to TMEPinVia, so both the pin and the via lists passed in must hold
        // such objects. minX and minY only ever decrease, so the caller seeds them with large
        // values.
        MEPin.TMEPinVia vPinVia;
        int index = 0, count = pinVias.Count;
        while (index < count)
        {
          vPinVia = (MEPin.TMEPinVia)(pinVias[index]);          
          if (vPinVia.Location.x < minX)
          {
            minX = vPinVia.Location.x;
          }
          if (vPinVia.Location.y < minY)
          {
            minY = vPinVia.Location.y;
          }
          index++;
        }
      }
    }

    /// <summary>
    /// Holds the parsed data for one placed cell until Translate turns it into board objects. Pins,
    /// vias, graphics and props are kept as untyped lists and cast on every use, so each list must
    /// hold only its own kind of object.
    /// </summary>
    public class TMEPcbCell
    {
      #region fields

      private String fName;
      private String fPartNo;
      /// <summary>
      /// Bit-flag type code that the Is*Cell and IsTestPoint checks test against fixed masks and
      /// values.
      /// </summary>
      private Int32 fType;
      private RT_PCB.TCoordPoint fLocation;
      private Int32 fRotation;
      /// <summary>
      /// True when the cell sits on the bottom side. It selects the bottom layer, the graphic side,
      /// the 3D body layer and the flip state of non-SMD pins.
      /// </summary>
      private Boolean fPushed;
      private Boolean fFixed;
      private Boolean fLocked;
      private List<object> fPins;
      private List<object> fVias;
      private List<object> fGraphics;
      private List<object> fProps;
      private string fValue;
      private string fHeight;
      private RT_PCB.IPCB_Component fADComp;
      private bool fDeleted;
      #endregion

      #region methods

      /// <summary>
      /// Returns the index in fProps of the first designator prop on top or bottom silkscreen, or
      /// -1 if there is none. Designators on other layers are left for the fallback in Translate.
      /// </summary>
      private Int32 FindDesignatorOnOverlayLayer()
      {
        MEProp.TMEProp vProp;
        Int32 vIdx = -1;
        for (Int32 i = 0, icnt = fProps.Count; i < icnt; i++)
        {
          vProp = (MEProp.TMEProp)(fProps[i]);
          if (vProp.IsDesignator())
          {
            if (vProp.Layer == (Int32)MELibUtils.TMECellGraphicLayer.eMELayerTopSilkscreen || vProp.Layer == (Int32)MELibUtils.TMECellGraphicLayer.eMELayerBtmSilkscreen)
            {
              vIdx = i;
              break;
            }
          }
        }
        return vIdx;
      }

      /// <summary>
      /// Clears the component's designator text, so a cell without any designator prop ends up with
      /// an empty name.
      /// </summary>
      private void SetDesignatorNil(RT_PCB.IPCB_Component aDComp)
      {
        RT_PCB.IPCB_Text aDDesignator = aDComp.GetState_Name();
        if (aDDesignator != null)
        {
          aDDesignator.SetState_Text("");
        }
      }

      /// <summary>
      /// Copies the designator prop's text and stroke size onto the component name and places it on
      /// the reference-designator layer for the component's side. Because the layer check reads the
      /// component layer, the component must already be on its final side when this runs.
      /// </summary>
      private void UpdateDesignator(RT_PCB.IPCB_Component aDComp, MEProp.TMEProp mEDesignator, MELayerDefs.TMELayerDefs layerDefs)
      {
        RT_PCB.IPCB_Text aDDesignator = aDComp.GetState_Name();
        if (aDDesignator != null)
        {
          aDDesignator.SetState_Text(mEDesignator.TextString);
          aDDesignator.SetState_TextKind(RT_PCB.TTextKind.eText_StrokeFont);
          aDDesignator.SetState_UseTTFonts(false);
          aDDesignator.SetState_Size(TranslateUtils.MECoordToAD(mEDesignator.Height));
          // A zero stroke width falls back to the fixed width 10000.
          if (mEDesignator.StrokeWidth != 0)
          {
            aDDesignator.SetState_Width(TranslateUtils.MECoordToAD(mEDesignator.StrokeWidth));
          }
          else
          {
            aDDesignator.SetState_Width(10000);
          }
          aDDesignator.SetState_Bold(false);
          aDDesignator.SetState_Italic(false);
          aDComp.SetState_NameOn(mEDesignator.Visible);
          if (V7LayerHelper.ToTV6(aDComp.GetState_V7Layer()) == RT_PCB.TV6_Layer.eV6_BottomLayer)
          {
            aDDesignator.SetState_V7Layer(V7LayerHelper.ToTV7(layerDefs.RefDesignatorBottomADLayer()));
          }
          else
          {
            aDDesignator.SetState_V7Layer(V7LayerHelper.ToTV7(layerDefs.RefDesignatorTopADLayer()));
          }
          // Runs last, after text, size and layer are set.
          mEDesignator.RotateAndMirror(aDDesignator);
        }
      }

      /// <summary>
      /// The checks run in order, so mechanical wins over graphical and graphical over test point.
      /// Any other type leaves the component kind unchanged.
      /// </summary>
      private void SetComponentKind(RT_PCB.IPCB_Component aDComp)
      {
        if (IsMechanicalCell())
        {
          aDComp.SetState_ComponentKind(RT_Workspace.TComponentKind.eComponentKind_Mechanical);
        }
        else if (IsGraphicalCell())
        {
          aDComp.SetState_ComponentKind(RT_Workspace.TComponentKind.eComponentKind_Graphical);
        }
        else if (IsTestPoint())
        {
          aDComp.SetState_ComponentKind(RT_Workspace.TComponentKind.eComponentKind_Standard_NoBOM);
        }
      }

      private Boolean IsTestPoint()
      {
        // The 0x13 bits are a subset of 0x1F, so this is true whenever bits 0x13 are all set. For
        // example, fType 0x13 and 0x1F give true, while 0x12 gives false.
        return ((((this.fType & 0x1F) == 0x1F) || ((this.fType & 0x13) == 0x13)));        
      }

      private Boolean IsGraphicalCell()
      {
        return (this.fType == 0x0420);
      }

      private Boolean IsMechanicalCell()
      {
        return (this.fType == 0x840);
      }

      /// <summary>
      /// Graphical cells produce no component. Their graphics and translated props go straight onto
      /// the board, tied together by the new union index.
      /// </summary>
      private void TranslateGraphicalCell(RT_PCB.IPCB_Board board, MELayerDefs.TMELayerDefs layerDefs)
      {
        // Incremented before use, so the graphics and props of this cell share a value that no
        // earlier graphical cell used.
        fNextUnionIndex++;

        Int32 i;
        MEGraphic.TMEGraphic vGraphic;
        RT_PCB.IPCB_Text vAttr;

        Int32 graphicCount = fGraphics.Count;
        i = 0;
        while(i < graphicCount)
        {
          vGraphic = ((MEGraphic.TMEGraphic)(fGraphics[i]));          
          if (fPushed)
            vGraphic.SetSide(MEGraphic.TMESide.eBottomSide);
          else
            vGraphic.SetSide(MEGraphic.TMESide.eTopSide);

          // The null argument is passed straight through together with the shared union index.
          // Side must be set first because ImportToAD runs after SetSide.
          vGraphic.ImportToAD(board, layerDefs, null, fNextUnionIndex);
          i++;
        }

        int propCount = fProps.Count;
        i = 0;
        while (i < propCount)
        {
          // Props whose Translate returns null, for example props with nothing to draw, are
          // skipped.
          vAttr = ((MEProp.TMEProp)(fProps[i])).Translate(layerDefs);
          if (vAttr != null)
          {
            vAttr.SetState_UnionIndex(fNextUnionIndex);
            board.AddPCBObject(vAttr);
          }
          i++;
        }
      }

      /// <summary>
      /// Fallback 3D body used when no outline produced one: an extruded rectangle the size of the
      /// component's unrotated bounding box. The component is temporarily moved to the origin with
      /// zero rotation, and the finally block restores both.
      /// </summary>
      private void Make3DBody(RT_PCB.IPCB_Component aDCompObj, MELayerDefs.TMELayerDefs layerDefs)
      {
        Basic.TCoordRect aDRect;
        PCB.V7_Layer b3DBodyLayer;
        RT_PCB.TPolySegment[] aDBodyContour;
        TPath vShape;
        Double origOrientation;
        Int32 dummyX, dummyY;

        // If the factory gives no object, or one that is not a region shape, the method returns
        // before the component is moved, so nothing needs restoring.
        RT_PCB.IPCB_ComponentBody aDCompBodyObj = CommonUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eComponentBodyObject) as RT_PCB.IPCB_ComponentBody;
        RT_PCB.IPCB_RegionShape aDBodyShape;
        if (aDCompBodyObj != null)
        {
          aDBodyShape = aDCompBodyObj as RT_PCB.IPCB_RegionShape;
          if (aDBodyShape == null) return;
        }
        else
        {
          return;
        }

        if (fPushed) b3DBodyLayer = layerDefs.Bottom3DBodyLayer();
        else b3DBodyLayer = layerDefs.Top3DBodyLayer();

        // The rotation and location are saved before the try, so the finally block can put the
        // component back even if building the body throws.
        origOrientation = aDCompObj.GetState_Rotation();
        dummyX = aDCompObj.GetState_XLocation();
        dummyY = aDCompObj.GetState_YLocation();

        // The rectangle path is built from two opposite corners added below.
        vShape = new TPath(TPathType.eMERectShape, true, 10000, true);

        try
        {
          aDCompObj.MoveToXY(0, 0);
          aDCompObj.SetState_Rotation(0.0);
          // Measured at the origin with no rotation, so the box is in the component's own frame.
          aDRect = PcbTranslateUtils.BoundingBox(aDCompObj);
          // A zero-width or zero-height box returns without a body. The finally block still
          // restores placement.
          if ((RectUtils.Width(aDRect) == 0) || (RectUtils.Height(aDRect) == 0))
          {
            return;
          }

          // Corner coordinates are multiplied by 2.54 and rounded to whole units before they go
          // into the path.
          vShape.AddVertex((int)Math.Round(aDRect.x1 * 2.54), (int)Math.Round(aDRect.y1 * 2.54), 0);
          vShape.AddVertex((int)Math.Round(aDRect.x2 * 2.54), (int)Math.Round(aDRect.y2 * 2.54), 0);
          aDBodyContour = vShape.PolySegmentArray();
          aDBodyShape.SetState_ShapeSegmentCount(aDBodyContour.Length);
          for (Int32 i = 0; i <= aDBodyContour.Length - 1; i++)
          {
            aDBodyShape.SetState_ShapeSegment(i, aDBodyContour[i]);
          }
          // The segments must all be set before the contour is rebuilt from them.
          aDBodyShape.UpdateContourFromShape(true);
          aDCompBodyObj.SetState_V7Layer(V7LayerHelper.ToTV7(b3DBodyLayer));
          // Takes the component height, which Translate has already raised to at least 10000. The
          // zero check below is a second floor at the same value.
          aDCompBodyObj.SetOverallHeight(aDCompObj.GetState_Height());
          if (aDCompBodyObj.GetOverallHeight() == 0)
          {
            aDCompBodyObj.SetOverallHeight(10000);
          }
          aDCompBodyObj.SetStandoffHeight(0);

          // The projection side follows fPushed, just like the body layer chosen above.
          if (fPushed)
            aDCompBodyObj.SetBodyProjection(RT_PCB.TBoardSide.eBoardSide_Bottom);
          else
            aDCompBodyObj.SetBodyProjection(RT_PCB.TBoardSide.eBoardSide_Top);

          aDCompObj.AddPCBObject(aDCompBodyObj);
        }
        finally
        {
          aDCompObj.SetState_Rotation(origOrientation);
          aDCompObj.MoveToXY(dummyX, dummyY);
        }
      }
      #endregion

      #region construction

      /// <summary>
      /// Starts with an empty cell at the origin, unrotated, on top, movable and with type 0. The
      /// name is later written into the component as its pattern.
      /// </summary>
      public TMEPcbCell(String cellName)
      {
        fName = cellName;
        fLocation.x = 0;
        fLocation.y = 0;
        fRotation = 0;
        fPushed = false;
        fFixed = false;
        fLocked = false;
        fPins = new List<object>();
        fVias = new List<object>();
        fGraphics = new List<object>();
        fProps = new List<object>();
        this.fADComp = null;
        this.fType = 0;
        this.fPartNo = "";
        this.fValue = "";
        this.fHeight = "";
      }

      #endregion

      #region TMEPcbCell methods

      /// <summary>
      /// Null pins are ignored. Duplicates are not, so adding the same pin object twice makes
      /// Translate fail when it puts the pin in its dictionary.
      /// </summary>
      public void AddPin(MEPin.TMEPin pin)
      {
        if (pin != null)
        {
          this.fPins.Add(pin);
        }
      }

      public void AddGraphic(MEGraphic.TMEGraphic graphic)
      {
        if (graphic != null)
        {
          this.fGraphics.Add(graphic);
        }
      }

      /// <summary>
      /// A PartNO prop also updates fPartNo, so when several are added the last one wins.
      /// </summary>
      public void AddProp(MEProp.TMEProp prop)
      {
        if (prop != null)
        {
          this.fProps.Add(prop);
          if (prop.IsPartNO())
            fPartNo = prop.TextString;
        }
      }

      public void AddVia(MEPin.TMEVia via)
      {
        if (via != null)
        {
          fVias.Add(via);
        }
      }

      /// <summary>
      /// Returns null for deleted and graphical cells; otherwise it returns the new component. The
      /// order matters: placement and side come first so graphics, designator and test-point flags
      /// see the final side. Graphics come before the designator, and pins before AddPinsToComp,
      /// which needs every pin's pad list. Vias come after, and re-centring and the fallback 3D
      /// body come last.
      /// </summary>
      public RT_PCB.IPCB_Component Translate(RT_PCB.IPCB_Board board, MELayerDefs.TMELayerDefs layerDefs, MENetDefs.TMENetDefs netDefs, MEGraphicDefs.TMEGraphicDefs graphicDefs)
      {
        RT_PCB.IPCB_Component result = null;
        if (Deleted)
        {
          return result;
        }

        result = null;
        // Graphical cells are written to the board directly and never reach SetComponentKind
        // below.
        if (IsGraphicalCell())
        {
          TranslateGraphicalCell(board, layerDefs);
          result = null;
          return result;
        }
        // Set whenever any outline or extrusion import succeeds. It suppresses the Make3DBody
        // fallback at the end.
        bool bPlacementOutlineAdded = false;


        RT_PCB.IPCB_Component aDComp = PcbTranslateUtils.BuildADComp();
        aDComp.SetState_Pattern(fName);
        // The rotation is set before any child objects are added.
        aDComp.SetState_Rotation(TranslateUtils.MERotationToAD(fRotation));
        // Movable only when the cell is neither locked nor fixed.
        aDComp.SetState_Moveable(!fLocked && !fFixed);
        if (fPushed)
        {
          aDComp.SetState_V7Layer(V7LayerHelper.ToTV7(RT_PCB.TV6_Layer.eV6_BottomLayer));
        }
        RT_PCB.TCoordPoint location;
        location.x = 0;
        location.y = 0;
        // Location starts at zero and is filled in through ref arguments by the coordinate
        // conversion.
        TranslateUtils.MECoordPointToAD(this.fLocation.x, this.fLocation.y, ref location.x, ref location.y);
        aDComp.SetState_XLocation(location.x);
        aDComp.SetState_YLocation(location.y);

        SetComponentKind(aDComp);

        // This comment text can later be replaced by a PartNO prop in the prop loop.
        if (!string.IsNullOrEmpty(fValue))
        {
          RT_PCB.IPCB_Text vAttr = aDComp.GetState_Comment();
          if (vAttr != null)
          {
            vAttr.SetState_Text(fValue);
          }
        }

        // A height that does not parse as an integer is skipped, and the component keeps its
        // default height.
        if (!string.IsNullOrEmpty(fHeight))
        {
          Int32 vHeight;
          if (Int32.TryParse(fHeight, out vHeight))
          {
            aDComp.SetState_Height(TranslateUtils.MECoordToAD(vHeight));
          }
        }

        MEGraphic.TMEGraphic vGraphic;
        Int32 i;
        int n = fGraphics.Count;
        i = 0;
        // First graphics pass: sets each graphic's side, raises the component height to the
        // tallest placement outline, and imports the plain graphic.
        while (i < n)
        {
          vGraphic = (MEGraphic.TMEGraphic)(fGraphics[i]);
          if (fPushed) vGraphic.SetSide(MEGraphic.TMESide.eBottomSide);
          else vGraphic.SetSide(MEGraphic.TMESide.eTopSide);

          if (vGraphic is MEGraphic.TMEPlacementOutline)
          {
            Int32 vHeight = TranslateUtils.MECoordToAD((vGraphic as MEGraphic.TMEPlacementOutline).Height);
            if (aDComp.GetState_Height() < vHeight)
            {
              aDComp.SetState_Height(vHeight);
            }
          }
          // This plain import happens for every graphic, so outlines also appear as ordinary
          // graphics besides the extruded import in the next pass.
          vGraphic.ImportToAD(aDComp, layerDefs, null, 0);
          i++;
        }

        // Height floor: any component lower than 10000, including one with no height at all, is
        // raised to 10000.
        aDComp.SetState_Height(Math.Max(10000, aDComp.GetState_Height()));
        int nGraphics = fGraphics.Count;
        i = 0;
        while (i < nGraphics)
        {
          vGraphic = (MEGraphic.TMEGraphic)(fGraphics[i]);
          // Second pass: placement outlines whose height is not -2147483647 are imported with
          // their own height and underside space. Other graphics are considered only when
          // extruded-layer handling is on.
          if ((vGraphic is MEGraphic.TMEPlacementOutline) && ((vGraphic as MEGraphic.TMEPlacementOutline).Height != -2147483647))
          {
            if ((vGraphic as MEGraphic.TMEPlacementOutline).ImportToAD(aDComp, layerDefs, null, 0, (vGraphic as MEGraphic.TMEPlacementOutline).Height,
                (vGraphic as MEGraphic.TMEPlacementOutline).UndersideSpace))
            {
              bPlacementOutlineAdded = true;
            }
          }
          else if (MEImporterFile.Gv_Options.HandleExtrudedLayer)
          {
            // Maps the graphic's non-signal layer id to a board layer, which the selected extrude
            // kind then compares against.
            PCB.V7_Layer graphicLayer = layerDefs.GetADLayerFromNonSignalLayer(vGraphic.LayerId, false);
            switch (MEImporterFile.Gv_Options.ExtrudeLayer)
            {
              case MEImporterFile.TMEExtractionLayerKind.elkPlacementOutline:
                // The placement-outline layer is looked up for the cell's own side; !fPushed
                // selects the top one.
                if (graphicLayer.ID != layerDefs.PlacementOutlineADLayer(!fPushed).ID)
                  break;
                // Outlines of type TMEPlacementOutline with a set height were taken by the branch
                // above; other graphics on this layer use the component height and no underside space.
                if (!vGraphic.ImportToAD(aDComp, layerDefs, null, 0,
                   (vGraphic is MEGraphic.TMEPlacementOutline) ? (vGraphic as MEGraphic.TMEPlacementOutline).Height : aDComp.GetState_Height(),
                   (vGraphic is MEGraphic.TMEPlacementOutline) ? (vGraphic as MEGraphic.TMEPlacementOutline).UndersideSpace : 0))
                  break;
                bPlacementOutlineAdded = true;
                break;
              // Graphics on either assembly layer are extruded at the component height with no
              // underside space.
              case MEImporterFile.TMEExtractionLayerKind.elkAssemblyOutline:
                if ((graphicLayer.ID != layerDefs.TopAssemblyADLayer().ID) && (graphicLayer.ID != layerDefs.BottomAssemblyADLayer().ID))
                  break;

                if (!vGraphic.ImportToAD(aDComp, layerDefs, null, 0, aDComp.GetState_Height(), 0))
                  break;
                bPlacementOutlineAdded = true;
                break;
              // Only the top and bottom overlay layers qualify. Graphics on other layers fall
              // through without being imported.
              case MEImporterFile.TMEExtractionLayerKind.elkSilkscreen:
                if ((graphicLayer.ID == PCB.V7_Layer.TopOverlay().ID) || (graphicLayer.ID == PCB.V7_Layer.BottomOverlay().ID))
                {
                  if (!vGraphic.ImportToAD(aDComp, layerDefs, null, 0, aDComp.GetState_Height(), 0))
                    break;
                  bPlacementOutlineAdded = true;
                }
                break;
              default: break;
            }
          }
          i++;
        }

        // Clearing first means that if neither the silkscreen search nor the fallback finds a
        // designator, the name stays empty.
        SetDesignatorNil(aDComp);
        MEProp.TMEProp mEDesignator = null;
        Int32 designatorIdx = FindDesignatorOnOverlayLayer();
        if (designatorIdx != -1)
        {
          MEProp.TMEProp mEDesignator1 = (MEProp.TMEProp)fProps[designatorIdx];
          UpdateDesignator(aDComp, mEDesignator1, layerDefs);
          mEDesignator = mEDesignator1;
        }
        int nProps = fProps.Count;
        i = 0;
        while (i < nProps)
        {
          MEProp.TMEProp mEProp = (MEProp.TMEProp)fProps[i];
          // The designator already applied is skipped, so it is neither applied twice nor turned
          // into a footprint parameter.
          if (mEProp != mEDesignator)
          {
            if (mEProp.IsDesignator())
            {
              // Fallback: the first designator on a non-silkscreen layer is used only when no
              // silkscreen designator was found. Any later designators are dropped.
              if (mEDesignator == null)
              {
                mEDesignator = mEProp;
                UpdateDesignator(aDComp, mEProp, layerDefs);
              }
            }
            else if (mEProp.IsPartNO())
            {
              // Replaces any comment text set from fValue earlier, and moves the comment to the
              // value layer for the component's side.
              aDComp.GetState_Comment().SetState_Text(mEProp.TextString);
              if (V7LayerHelper.ToTV6(aDComp.GetState_V7Layer()) == RT_PCB.TV6_Layer.eV6_BottomLayer)
              {
                aDComp.GetState_Comment().SetState_V7Layer(V7LayerHelper.ToTV7(layerDefs.RefValueBottomADLayer()));
              }
              else
              {
                aDComp.GetState_Comment().SetState_V7Layer(V7LayerHelper.ToTV7(layerDefs.RefValueTopADLayer()));
              }
            }
            else if (mEProp.IsValue())
            {
              // Value props are appended to the source description, each followed by CR LF. Two
              // values "A" and "B" give "A", CR LF, "B", CR LF.
              aDComp.SetState_SourceDescription(aDComp.GetState_SourceDescription() + mEProp.TextString + cEnterStr);
            }
            else
            {
              RT_PCB.IPCB_Text vAttr = mEProp.Translate(layerDefs);
              if (vAttr != null)
              {
                aDComp.AddPCBObject(vAttr);
              }
            }
            // Every prop except designators also becomes a footprint parameter, including the
            // PartNO and Value props handled above.
            if (!mEProp.IsDesignator())
              MEProp.CreateFootprintParam(aDComp, mEProp.Name, mEProp.TextString);
          }
          i++;
        }

        // Running sums of all pad positions. After the pin loop they are divided by the pin count
        // and later used as the component's new origin.
        Int64 totalPsX = 0, totalPsY = 0;
        
        // This map allows to keep track of the related API objects created according to a given pin
        // we need this to be able to add custom shapes to the generated PCB pads
        Dictionary<MEPin.TMEPin, List<RT_PCB.IPCB_Pad>> pin2PadDict = new Dictionary<MEPin.TMEPin, List<RT_PCB.IPCB_Pad>>();
        // The finally block averages the sums even if pad generation throws.
        try
        {
          int pinCount = fPins.Count;
          i = 0;
          while (i < pinCount)
          {
            MEPin.TMEPin mEPin = (MEPin.TMEPin)fPins[i];
            // SMD pins take their side from the pin attribute bit. All other pins follow the
            // cell's side.
            if (mEPin.IsSurfaceMountTop() || mEPin.IsSurfaceMountBtm())
            {
              mEPin.IsFlipped = IsSMDPinOnOppositeSide(mEPin);
            }
            else
            {
              mEPin.IsFlipped = fPushed;
            }
            // An empty list is legal and still gets recorded in the dictionary.
            List<RT_PCB.IPCB_Pad> aDPadList = mEPin.TranslateToPad(layerDefs, graphicDefs);
            try
            {
              if (aDPadList.Count > 0)
              {
                Int32 padCount = aDPadList.Count;
                Int32 j = 0;
                while(j < padCount)
                {
                  // Sums every pad, so with one pad per pin at (100,0) and (300,0) the totals are
                  // (400,0), and the average after the divide is (200,0).
                  totalPsX += aDPadList[j].GetState_XLocation();
                  totalPsY += aDPadList[j].GetState_YLocation();
                  MENet.TMENet vNet = netDefs.FindNetByName(mEPin.NetName);
                  if (vNet != null)
                  {
                    aDPadList[j].SetState_Net(vNet.ADNet);
                  }
                  // On a test-point cell, through pads are test points on both sides. Other pads
                  // are test points only on the cell's side.
                  if (IsTestPoint())
                  {
                    if (mEPin.IsThroughPad())
                    {
                      aDPadList[j].SetState_IsTestPoint_Top(true);
                      aDPadList[j].SetState_IsTestPoint_Bottom(true);
                    }
                    else
                    {
                      if (fPushed)
                      {
                        aDPadList[j].SetState_IsTestPoint_Bottom(true);
                      }
                      else
                      {
                        aDPadList[j].SetState_IsTestPoint_Top(true);
                      }
                    }
                  }
                  aDComp.AddPCBObject(aDPadList[j]);
                  j++;
                }
                // The template name is updated only when the pin made exactly one pad.
                if ((aDPadList.Count == 1) && MEImporterFile.Gv_Options.HandlePadViaTemplateNames)
                {
                  ImporterUtil.UpdateTemplateName(board.GetState_PadViaLibrary(), aDPadList[0], mEPin.Padstack.Name);
                }
              }
            }
            finally
            {
              // Adding by default all the generated/related pads, in case we failed to generate any
              // then the returned api objects list is an empty list
              pin2PadDict.Add(mEPin, aDPadList);
            }
            i++;
          }
          // Runs only after every pin has a dictionary entry, because AddPinsToComp reads each
          // pin's entry with the indexer, which throws on a missing key.
          AddPinsToComp(aDComp, fPins, pin2PadDict, ref layerDefs);
        }
        finally
        {
          // Skipped when there are no pins, so there is no division by zero. The sums then stay 0,
          // and the re-centring block below is skipped anyway.
          if (fPins.Count > 0)
          {
            totalPsX /= fPins.Count;
            totalPsY /= fPins.Count;
          }
        }

        // Via entries whose padstack is not of via type become pads. Fiducials are flipped only
        // when they start and end on the bottom signal layer's conductive number, and everything
        // else follows the cell's side.
        int viaCount = fVias.Count;
        i = 0;
        while (i < viaCount)
        {
          MEPin.TMEVia mEVia = ((MEPin.TMEVia)(fVias[i]));
          if (mEVia.Padstack.PsType != MELibUtils.TMEPadstackType.eMEPadstackTypeVia)
          {
            if (mEVia.Padstack.PsType == MELibUtils.TMEPadstackType.eMEPadstackTypeFiducial)
            {
              // If there is no bottom signal layer, the null-conditional gives null, the
              // comparison is false, and the fiducial stays unflipped.
              mEVia.IsFlipped = ((layerDefs.BottomSignalLayer()?.ConducitveLayerNumber == mEVia.StartLayer) && (mEVia.StartLayer == mEVia.EndLayer));
            }
            else
            {
              mEVia.IsFlipped = fPushed;
            }
            List<RT_PCB.IPCB_Pad> aDPadList = mEVia.TranslateToPad(layerDefs, graphicDefs);
            if (aDPadList.Count > 0)
            {
              Int32 viaPadCount = aDPadList.Count;
              Int32 j = 0;
              while (j < viaPadCount)
              {
                MENet.TMENet vNet = netDefs.FindNetByName(mEVia.NetName);
                if (vNet != null)
                {
                  aDPadList[j].SetState_Net(vNet.ADNet);
                }
                aDComp.AddPCBObject(aDPadList[j]);
                j++;
              }
              // Same single-pad rule as for pins.
              if ((aDPadList.Count == 1)
                && MEImporterFile.Gv_Options.HandlePadViaTemplateNames)
              {
                RT_PCB.IPCB_Pad aDPad = aDPadList[0];
                ImporterUtil.UpdateTemplateName(board.GetState_PadViaLibrary(), aDPad, mEVia.Padstack.Name);                
              }
            }
          }
          else
          {
            mEVia.IsFlipped = fPushed;
            RT_PCB.IPCB_Via aDVia = mEVia.TranslateToVia(layerDefs, graphicDefs);
            if (aDVia != null)
            {
              // The via's layer span comes from its start and end conductive layers.
              aDVia.SetState_LowLayer(V7LayerHelper.ToTV7(layerDefs.GetADLayerFromConductiveLayer(mEVia.StartLayer)));
              aDVia.SetState_HighLayer(V7LayerHelper.ToTV7(layerDefs.GetADLayerFromConductiveLayer(mEVia.EndLayer)));
              MENet.TMENet vNet = netDefs.FindNetByName(mEVia.NetName);
              if (vNet != null)
              {
                aDVia.SetState_Net(vNet.ADNet);
              }
              aDComp.AddPCBObject(aDVia);
              // Unlike pads, a via's template name is updated without a count check.
              if (MEImporterFile.Gv_Options.HandlePadViaTemplateNames)
              {
                ImporterUtil.UpdateTemplateName(board.GetState_PadViaLibrary(), aDVia, mEVia.Padstack.Name);                
              }
            }
          }
          i++;
        }

        // Only for VX11 input with pins: moves the component origin to the average pad position
        // while leaving every primitive where it is on the board.
        if (MEReader.IsVX11 && fPins.Count > 0)
        {
          // Group changes are bracketed by BeginModify/EndModify, and the finally block also
          // destroys the iterator.
          aDComp.BeginModify();
          RT_PCB.IPCB_GroupIterator GroupIterator_Handle = aDComp.GroupIterator_Create();
          List<RT_PCB.IPCB_Primitive> vGroupCompPrims = new List<RT_PCB.IPCB_Primitive>();
          try
          {
            // All object kinds on all layers, so every child is collected.
            GroupIterator_Handle.SetState_FilterAll();
            GroupIterator_Handle.AddFilter_AllLayers();
            RT_PCB.IPCB_Primitive objectHandle = GroupIterator_Handle.FirstPCBObject();

            //remove all group members and put into a list
            while (objectHandle != null)
            {
              // Guards against the same object being listed twice.
              if (vGroupCompPrims.IndexOf(objectHandle) < 0)
              {
                vGroupCompPrims.Add(objectHandle);
              }
              // After each removal the iterator is restarted with FirstPCBObject, so the loop ends
              // when the group is empty. Emptying the group first stops MoveToXY from dragging the
              // children along.
              aDComp.RemovePCBObject(objectHandle);
              objectHandle = GroupIterator_Handle.FirstPCBObject();
            }

            // The designator position is saved because moving the component also moves its name.
            // It is restored right after the move.
            Int32 suX = aDComp.GetState_Name().GetState_XLocation();
            Int32 suY = aDComp.GetState_Name().GetState_YLocation();
            // The Int64 averages are cast to int for the move.
            aDComp.MoveToXY((int)totalPsX, (int)totalPsY);
            aDComp.GetState_Name().SetState_XLocation(suX);
            aDComp.GetState_Name().SetState_YLocation(suY);

            Int32 primCount = vGroupCompPrims.Count;
            i = 0;
            while (i < primCount)
            {
              objectHandle = vGroupCompPrims[i];
              // The two moves cancel out, because the component now sits at the averages: for
              // example, -200 then +200 leaves each primitive at its absolute position.
              objectHandle.MoveByXY((int)(-totalPsX), (int)(-totalPsY));
              objectHandle.MoveByXY(aDComp.GetState_XLocation(), aDComp.GetState_YLocation());
              aDComp.AddPCBObject(objectHandle);
              i++;
            }

            // Recomputes the size after the children are re-added.
            aDComp.SetState_XSizeYSize();
          }
          finally
          {
            aDComp.EndModify();
            aDComp.GroupIterator_Destroy(ref GroupIterator_Handle);
          }
        }

        aDComp.SetState_XSizeYSize();
        // The 3D body fallback runs only when extruded-layer handling is on and no outline or
        // extrusion import succeeded.
        if (!bPlacementOutlineAdded)
        {
          if (MEImporterFile.Gv_Options.HandleExtrudedLayer)
          {
            Make3DBody(aDComp, layerDefs);
          }
        }
        result = aDComp;
        return result;
      }

      /// <summary>
      /// Folds this cell's pins, vias and graphics into the caller's running minimum. Values are
      /// only ever lowered, never reset.
      /// </summary>
      public void MinXY(ref int minX, ref int minY)
      {
        MEPcbCell.PinViaMinXY(fPins, ref minX, ref minY);
        MEPcbCell.PinViaMinXY(fVias, ref minX, ref minY);

        for (int n = 0, ncnt = fGraphics.Count; n < ncnt; n++)
        {
          ((MEGraphic.TMEGraphic)fGraphics[n]).MinXY(ref minX, ref minY);
        }
      }

      /// <summary>
      /// Matches by reference to the padstack object and appends to the caller's list without
      /// clearing it. A pin that appears twice is added twice.
      /// </summary>
      public void GetPinsReferencingPadStack(MEPadstack.TMEPadstack padStack, List<Object> pinsList)
      {
        {
          MEPin.TMEPin vPin;
          int index = 0, count = fPins.Count;
          while (index < count)
          {
            vPin = (MEPin.TMEPin)(fPins[index]);
            if (vPin.Padstack == padStack) pinsList.Add(vPin);
            index++;
          }
        }
      }

      /// <summary>
      /// Same reference match and append behaviour as GetPinsReferencingPadStack, applied to vias.
      /// </summary>
      public void GetViasReferencingPadStack(MEPadstack.TMEPadstack padStack, List<Object> viasList)
      {
        {
          MEPin.TMEVia vVia;
          int index = 0, count = fVias.Count;
          while (index < count)
          {
            vVia = (MEPin.TMEVia)(fVias[index]);
            if (vVia.Padstack == padStack) viasList.Add(vVia);
            index++;
          }
        }
      }

      #endregion

      #region TMEPcbCell properties

      public String Name
      {
        get
        {
          return this.fName;
        }
      }

      public String PartNO
      {
        get
        {
          return this.fPartNo;
        }
      }

      /// <summary>
      /// Stored in source coordinates; Translate converts it with MECoordPointToAD.
      /// </summary>
      public RT_PCB.TCoordPoint Location
      {
        get
        {
          return this.fLocation;
        }
        set
        {
          fLocation = value;
        }
      }

      public Int32 Rotation
      {
        get
        {
          return this.fRotation;
        }
        set
        {
          fRotation = value;
        }
      }

      /// <summary>
      /// Read by Translate and its helpers to pick the bottom side for the component, its graphics,
      /// pins and 3D body.
      /// </summary>
      public Boolean Pushed
      {
        get
        {
          return this.fPushed;
        }
        set
        {
          this.fPushed = value;
        }
      }

      public Boolean Locked
      {
        get
        {
          return this.fLocked;
        }
        set
        {
          this.fLocked = value;
        }
      }

      public Boolean Fixed
      {
        get
        {
          return this.fFixed;
        }
        set
        {
          this.fFixed = value;
        }
      }

      /// <summary>
      /// When set, Translate returns null without creating anything.
      /// </summary>
      public Boolean Deleted
      {
        get
        {
          return this.fDeleted;
        }
        set
        {
          this.fDeleted = value;
        }
      }

      public String Value
      {
        get
        {
          return this.fValue;
        }
        set
        {
          fValue = value;
        }
      }

      /// <summary>
      /// Text form of the height, parsed as an integer in Translate. Text that does not parse is
      /// ignored.
      /// </summary>
      public String Height
      {
        get
        {
          return this.fHeight;
        }
        set
        {
          fHeight = value;
        }
      }
      public RT_PCB.IPCB_Component ADComp
      {
        set
        {
          this.fADComp = value;
        }
      }

      /// <summary>
      /// The type code tested by IsTestPoint, IsGraphicalCell and IsMechanicalCell.
      /// </summary>
      public Int32 CompType
      {
        get
        {
          return this.fType;
        }
        set
        {
          this.fType = value;
        }
      }

      /// <summary>
      /// For each pin, builds mask and paste, custom-shape and user-pad primitives and attaches
      /// them to the owner or to the pin's pads. When pin2PadDict is given it must hold every pin
      /// in pinArray. When it is null, every generated primitive is added to the owner directly.
      /// </summary>
      internal static void AddPinsToComp(RT_PCB.IPCB_Component owner, List<object> pinArray, [Optional][DefaultParameterValue(null)]Dictionary<MEPin.TMEPin, List<RT_PCB.IPCB_Pad>> pin2PadDict, ref MELayerDefs.TMELayerDefs layerDefs)
      {
        {
          int i, j;
          RT_PCB.TV6_Layer vLayer;
          List<RT_PCB.IPCB_Pad> psList;
          RT_PCB.IPCB_Primitive[] primArray;
          MELayer.TMELayer vLyr;
          MEPin.TMEPin mEPin;
          KeyValuePair<MEPadstack.TMELayerPad, String> keyValue;
          RT_PCB.IPCB_SharedUnion psuObj;

          int pinIndex = 0, pinCount = pinArray.Count;
          while (pinIndex < pinCount)
          {
            mEPin = (MEPin.TMEPin)(pinArray[pinIndex]);

            // The dictionary indexer throws if a pin has no entry, so callers must register each
            // pin first, as Translate does.
            if (pin2PadDict != null)
              psList = pin2PadDict[(MEPin.TMEPin)(pinArray[pinIndex])];
            else
              psList = null;

            // The pad list, which may be null, is passed to TranslateToPrims.
            primArray = mEPin.TranslateToPrims(psList);
            // With pads and the custom-mask option on, mask primitives are linked to a pad through
            // a shared union instead of being added to the owner.
            if ((psList != null) && Melnotro.Importers.Allegro.Utils.InternalOptionsHelper.IsPCBPadCustomMaskEnabled())
            {
              if (primArray.Length - 1 >= 0)
              {
                // The loop runs once, so only the first pad in the list (index 0) gets the custom
                // mask.
                for (i = 0; i <= 0; i++)
                {
                  // Covers every enum value from top paste through bottom solder. Each layer that
                  // holds one of the primitives is switched to a custom shape.
                  for (vLayer = RT_PCB.TV6_Layer.eV6_TopPaste; vLayer <= RT_PCB.TV6_Layer.eV6_BottomSolder; vLayer++)
                  {
                    for (j = 0; j <= primArray.Length - 1; j++)
                    {
                      if (V7LayerHelper.ToTV6(primArray[j].GetState_V7Layer()) == vLayer)
                      {
                        psList[i].SetState_StackShapeOnLayer(V7LayerHelper.ToTV7(vLayer), RT_PCB.TShape.eCustomShape);
                      }
                    }
                  }
                  // Both paste layers are enabled on pads that support the Pad4 interface.
                  RT_PCB.IPCB_Pad4 aDPsGlue4 = psList[i] as RT_PCB.IPCB_Pad4;
                  if (aDPsGlue4 != null)
                  {
                    aDPsGlue4.SetState_IsTopPasteEnabled(true);
                    aDPsGlue4.SetState_IsBottomPasteEnabled(true);
                  }
                  RT_PCB.IPCB_Primitive2 aDPsGlue2 = psList[i] as RT_PCB.IPCB_Primitive2;
                  if (aDPsGlue2 != null)
                  {
                    // The union is created before being read back. It then links all the
                    // primitives and shows them on the paste and solder layers.
                    aDPsGlue2.CreateSharedUnion();
                    psuObj = aDPsGlue2.GetState_SharedUnion();
                    for (j = 0; j <= primArray.Length - 1; j++)
                    {
                      psuObj.LinkPrimitive(primArray[j]);
                    }
                    for (vLayer = RT_PCB.TV6_Layer.eV6_TopPaste; vLayer <= RT_PCB.TV6_Layer.eV6_BottomSolder; vLayer++)
                    {
                      psuObj.ShowPrimitivesOnLayer(V7LayerHelper.ToTV7(vLayer));
                    }
                  }
                }
              }
            }
            else
            {
              // Without a pad list or with the option off, the primitives become plain children of
              // the owner.
              for (j = 0; j <= primArray.Length - 1; j++)
              {
                owner.AddPCBObject(primArray[j]);
              }
            }
            // Reuses primArray for the custom copper shapes, bounded by the highest signal layer.
            primArray = mEPin.TranslateCustomShapesToPrims(layerDefs.MaxSignalLayer());
            if ((psList != null) && Melnotro.Importers.Allegro.Utils.InternalOptionsHelper.IsPCBPadCustomShapeEnabled())
            {
              if (primArray.Length - 1 >= 0)
              {
                int padCount = psList.Count;
                for (i = 0; i < padCount; i++)
                {
                  // For each pad and signal layer, a primitive is attached only when the pad's
                  // shape is custom, its kind is unknown and SetCustomShapeRegionOnLayer returns
                  // 0.
                  for (vLayer = RT_PCB.TV6_Layer.eV6_TopLayer; vLayer <= RT_PCB.TV6_Layer.eV6_BottomLayer; vLayer++)
                  {
                    if (psList[i].GetState_StackShapeOnLayer(V7LayerHelper.ToTV7(vLayer)) == RT_PCB.TShape.eCustomShape)
                    {
                      RT_PCB.IPCB_CustomPadShape aDPadcustom = psList[i] as RT_PCB.IPCB_CustomPadShape;
                      if ((aDPadcustom != null)
                        && (aDPadcustom.GetProperty_CustomShapeKind(V7LayerHelper.ToTV7(vLayer)) == RT_PCB.TShapeSubKind.eShapeSubKind_Unknown)
                        && (MEPin.SetCustomShapeRegionOnLayer(mEPin, primArray, psList[i], V7LayerHelper.ToV7(vLayer)) == 0))
                      {
                        for (j = 0; j <= primArray.Length - 1; j++)
                        {
                          if (primArray[j].GetState_Layer() == vLayer)
                            owner.AddPCBObject(primArray[j]);
                        }
                        // After its primitives are attached, the pad's own shape on that layer is
                        // set to rounded.
                        psList[i].SetState_StackShapeOnLayer(V7LayerHelper.ToTV7(vLayer), RT_PCB.TShape.eRounded);
                      }
                    }
                  }
                }
              }
            }
            else
            {
              // Same fallback as for the mask primitives: everything goes straight to the owner.
              for (j = 0; j <= primArray.Length - 1; j++)
              {
                owner.AddPCBObject(primArray[j]);
              }
            }

            // User pads are handled whether or not a pad list exists. Only the paste and solder
            // clearing below needs the pads.
            if ((mEPin.Padstack != null) && (mEPin.Padstack.UserPadsCount>0))
            {
              int userPadCount = mEPin.Padstack.UserPadsCount;
              for (i = 0; i < userPadCount; i++)
              {
                keyValue = mEPin.Padstack.UserPads[i];
                // User pads whose layer name is not found, or whose layer maps to no board layer,
                // are skipped.
                vLyr = layerDefs.GetLayerByName(keyValue.Value);
                if ((vLyr != null) && (V7LayerHelper.ToTV6(vLyr.ADLayer) != RT_PCB.TV6_Layer.eV6_NoLayer))
                {
                  primArray = mEPin.CreatePrimsForCustomShape(keyValue.Key, vLyr.ADLayer);
                  for (j = 0; j <= primArray.Length - 1; j++)
                  {
                    // Each primitive is rotated to match the pin before it is added.
                    mEPin.RotatePrimitive(primArray[j]);
                    owner.AddPCBObject(primArray[j]);
                  }
                  // When a user pad produced primitives on a paste or solder layer, the automatic
                  // paste or solder of every pad of the pin is cleared on each pad's own layer.
                  if ((primArray.Length - 1 >= 0) && (psList != null))
                  {
                    if ((V7LayerHelper.ToTV6(vLyr.ADLayer) == RT_PCB.TV6_Layer.eV6_TopPaste) || (V7LayerHelper.ToTV6(vLyr.ADLayer) == RT_PCB.TV6_Layer.eV6_BottomPaste))
                    {
                      for (j = 0; j < psList.Count; j++)
                      {
                        MEPin.ClearPadPaste(psList[j], V7LayerHelper.ToV7(psList[j].GetState_Layer()));
                      }
                    }
                    if ((V7LayerHelper.ToTV6(vLyr.ADLayer) == RT_PCB.TV6_Layer.eV6_TopSolder) || (V7LayerHelper.ToTV6(vLyr.ADLayer) == RT_PCB.TV6_Layer.eV6_BottomSolder))
                    {
                      for (j = 0; j < psList.Count; j++)
                      {
                        MEPin.ClearPadSolder(psList[j], V7LayerHelper.ToV7(psList[j].GetState_Layer()));
                      }
                    }
                  }
                }
              }
            }
            pinIndex++;
          }
        }
      }
      #endregion
    }

    /// <summary>
    /// Plain record of a pin name with X and Y values.
    /// </summary>
    public struct RPinFixup
    {
      public String PinName;
      public int X;
      public int Y;
    }
  }
}
