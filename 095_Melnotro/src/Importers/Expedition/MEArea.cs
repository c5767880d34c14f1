/*
 * Models imported area shapes and turns each one into board objects. TMEArea holds an outline
 * path, net and layer indices, hatch settings, tie strings and a property list. Each subclass's
 * ImportToAD resolves its layer through layerDefs and drops the shape when no board layer maps to
 * it. It then builds a split plane, polygon or region from PolySegmentArray and adds it to the
 * board. Nets come from netDefs by index, and plane shapes also use planesAssign for plane-class
 * settings and connect-style registration. The fields are read only when ImportToAD runs, so they
 * must be filled before it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Importers.Common;
using Melnotro.Importers.Common.Utils;

using static Melnotro.Importers.Expedition.MEPlanesAssign;
using static Melnotro.Importers.Expedition.MEProp;
using static Melnotro.Importers.Expedition.TranslateUtils;
using Melnotro.Importers.Common.Utils;
using static Melnotro.Importers.Expedition.MENetClass;

namespace Melnotro.Importers.Expedition
{
  // MEArea 
  public static class MEArea
  {
    //-------------------------------------------------------------------------
    public enum TMEAreaType
    {
      /// <summary>
      /// Values are fixed explicitly, and eMEAreaUnknown is 0, so a zero-initialised field of this
      /// type reads as unknown.
      /// </summary>
      eMEAreaUnknown            =  0,
      eMEAreaPlaneShape         =  1,
      eMEAreaConductiveShape    =  2,
      eMEAreaBalancingShape     =  3,
      eMEAreaTearDropShape      =  4,
      eMEAreaHoleShape          =  5
    }

    //-------------------------------------------------------------------------
    //------------------TMEArea------------------
    public abstract class TMEArea
    {
      //-------------------------------------------------------------------------
      protected int                               fNetId;
      /// <summary>
      /// Conductive layer number; 0 is the constructor default, and TMEBalancingShape treats 0 as
      /// every signal layer in the stack.
      /// </summary>
      protected int                               fLayerId;
      /// <summary>
      /// Outline of the area; null until assigned through Path, yet MinXY, both segment getters and
      /// every import dereference it, so it must be set first.
      /// </summary>
      protected Path.TPath                        fPath;
      //-------------------------------------------------------------------------
      private TMEHatchPattern                     fHatchPattern;
      /// <summary>
      /// Hatch values are in source coordinates; ImportCopperPourToAD converts HatchWidth,
      /// HatchDistance and HatchWidthEx with MECoordToAD, and a HatchWidthEx of -1 leaves neck
      /// removal off.
      /// </summary>
      private int                                 fHatchWidth;
      private int                                 fHatchWidthEx;
      private int                                 fHatchDistance;
      private int                                 fPriority;
      /// <summary>
      /// Discard-area box sides; both must be positive to turn on island removal by area, so the -1
      /// default leaves it off.
      /// </summary>
      private int                                 fDiscAreaBoxWid;
      private int                                 fDiscAreaBoxHei;
      /// <summary>
      /// Tie strings are passed on only by plane shapes poured as polygons, through
      /// planesAssign.AddPlaneConnectStyle.
      /// </summary>
      private string                              fViaTie;
      private string                              fThTie;
      private string                              fSmdTie;
      /// <summary>
      /// Properties in the order they were added; AddProp also derives Priority from them.
      /// </summary>
      private List<MEProp.TMEProp>                fProps;
      private string                              fPlaneClass;
      //-------------------------------------------------------------------------
      private _PropData                             propData;
      //-------------------------------------------------------------------------
      public abstract void ImportToAD(RT_PCB.IPCB_Board   board,
                                  MELayerDefs.TMELayerDefs  layerDefs,
                                  MENetDefs.TMENetDefs      netDefs, 
                                  MEPlanesAssign.TMEPlanesAssign planesAssign);

      //-------------------------------------------------------------------------
      private RT_PCB.IPCB_Primitive[] GetADPathSegments ()
      {
        return fPath.PathADSegmentList(false);
      }
      //-------------------------------------------------------------------------
      private RT_PCB.TPolySegment[] GetPolySegmentArray ()
      {
        return fPath.PolySegmentArray();
      }
      //-------------------------------------------------------------------------
      public TMEArea ()
      {
        // Runs first so propData wraps this instance before any PropData access; the struct keeps
        // only that reference.
        TMEAreaInit();
        // -1 marks an unset net, priority, neck width and discard box; later code tests for -1 or
        // for values above 0 to skip those settings.
        fNetId        = -1;
        fLayerId      = 0;
        fPath         = null;
        fHatchPattern = TMEHatchPattern.eMEHatchDefault;
        fHatchWidth   = 0;
        fHatchDistance= 0;
        fPriority     = -1;
        fProps        = new List<TMEProp> ();
        fViaTie = fThTie = fSmdTie = "";
        fHatchWidthEx = -1;
        fDiscAreaBoxWid = fDiscAreaBoxHei = -1;
        fPlaneClass = "";
      }
      //-------------------------------------------------------------------------
      public RT_PCB.TPolyHatchStyle ADPolyHatchStyle ()
      {
        // Starts at solid, so a pattern with no matching case also yields solid.
        RT_PCB.TPolyHatchStyle result = RT_PCB.TPolyHatchStyle.ePolySolid;
        
        switch (fHatchPattern)
        {
          case TMEHatchPattern.eMEHatchDefault:
            result = RT_PCB.TPolyHatchStyle.ePolySolid;
            break;
          case TMEHatchPattern.eMEHatchHorizontal:
            result = RT_PCB.TPolyHatchStyle.ePolySolid;
            break;
          case TMEHatchPattern.eMEHatchVertical:
            result = RT_PCB.TPolyHatchStyle.ePolySolid;
            break;
          case TMEHatchPattern.eMEHatchDiagSlash:
          case TMEHatchPattern.eMEHatchDiagDiagBackslash:
          case TMEHatchPattern.eMEHatchDiagCross:
            result = RT_PCB.TPolyHatchStyle.ePolySolid;
            break;
          case TMEHatchPattern.eMEHatchCross:
            result = RT_PCB.TPolyHatchStyle.ePolySolid;
            break;
        }

        return result;
      }

      //--------------------------------------------------------------------------
      public void MinXY (ref int minX, ref int minY)
      {
        // Delegates to the path, passing the caller's variables by reference; fPath must already
        // be set.
        fPath.MinXY(ref minX, ref minY);
      }

      //--------------------------------------------------------------------------
      public void AddProp (MEProp.TMEProp prop)
      {
        // A null prop is ignored; any other prop is kept, even when it is not a priority prop.
        if (prop != null)
        {
          fProps.Add (prop);
          int priority;
          // A priority prop whose text parses as an integer overrides Priority, so the last such
          // prop wins; e.g. texts "3" then "x" leave Priority at 3, because "x" fails TryParse.
          if (prop.IsPriority() && Int32.TryParse(prop.TextString, out priority))
          {
            Priority = priority;
          }
        }
      }

      //-------------------------------------------------------------------------
      public int GetPropCount ()
      {
        return fProps.Count;
      }

      //-------------------------------------------------------------------------
      public MEProp.TMEProp GetPropData (int index)
      {
        // Throws ArgumentOutOfRangeException outside 0..GetPropCount()-1, as List indexing does.
        return fProps[index];
      }

      //-------------------------------------------------------------------------
      public int NetId
      {
        get 
        { 
          return fNetId; 
        }
        set 
        { 
          fNetId = value; 
        }
      }

      //-------------------------------------------------------------------------
      public int LayerId
      {
        get 
        { 
          return fLayerId; 
        }
        set 
        { 
          fLayerId = value; 
        }
      }

      //-------------------------------------------------------------------------
      public Path.TPath Path
      {
        get 
        { 
          return fPath; 
        }
        set 
        { 
          fPath = value; 
        }
      }

      //-------------------------------------------------------------------------
      public RT_PCB.IPCB_Primitive[] ADPathSegments
      {
        get 
        { 
          return GetADPathSegments(); 
        }
      }

      //-------------------------------------------------------------------------
      public RT_PCB.TPolySegment[] PolySegmentArray
      {
        get 
        { 
          return GetPolySegmentArray(); 
        }
      }

      //-------------------------------------------------------------------------
      public TMEHatchPattern HatchPattern
      {
        get 
        { 
          return fHatchPattern; 
        }
        set 
        { 
          fHatchPattern = value; 
        }
      }

      //-------------------------------------------------------------------------
      public int HatchWidth
      {
        get 
        { 
          return fHatchWidth; 
        }
        set 
        { 
          fHatchWidth = value; 
        }
      }

      public int HatchWidthEx
      {
        get { return fHatchWidthEx; }
        set { fHatchWidthEx = value; }
      }

      //-------------------------------------------------------------------------
      public int HatchDistance
      {
        get 
        { 
          return fHatchDistance; 
        }
        set 
        { 
          fHatchDistance = value; 
        }
      }

      //-------------------------------------------------------------------------
      public int Priority
      {
        get 
        { 
          return fPriority; 
        }
        set 
        { 
          fPriority = value; 
        }
      }

      public int DiscAreaBoxWid
      {
        get { return fDiscAreaBoxWid; }
        set { fDiscAreaBoxWid = value; }
      }

      public int DiscAreaBoxHei
      {
        get { return fDiscAreaBoxHei; }
        set { fDiscAreaBoxHei = value; }
      }

      public string ViaTie
      {
        get { return fViaTie; }
        set { fViaTie = value; }
      }
      public string ThTie
      {
        get { return fThTie; }
        set { fThTie = value; }
      }
      public string SmdTie
      {
        get { return fSmdTie; }
        set { fSmdTie = value; }
      }

			//-------------------------------------------------------------------------
			public int PropCount => GetPropCount();

      //-------------------------------------------------------------------------
      public ref _PropData PropData
      {
        // Returns a reference to the field, so a caller such as area.PropData[0] works on the
        // stored struct rather than a copy.
        get { return ref propData; }
      }

      //-------------------------------------------------------------------------
      public string PlaneClass
      {
        get { return fPlaneClass; }
        set { fPlaneClass = value; }
      }

      protected void TMEAreaInit()
      {
        // Captures this so the _PropData indexer can forward to GetPropData.
        propData = new _PropData(this);
      }

      public struct _PropData
      {
        private readonly TMEArea outer;
        public _PropData(TMEArea outer)
        {
          this.outer = outer;
        }
        /// <summary>
        /// Read-only indexer with the same bounds rule as GetPropData.
        /// </summary>
        public TMEProp this[int index] => outer.GetPropData(index);
      }
    }

    //--------------------------------------------------------------------------
    //---------------------TMEPlaneShape--------------------
    public class TMEPlaneShape : MEArea.TMEArea
    {
      //---------------------------------------------------------------------------
      private void ImportSplitPlaneToAD(RT_PCB.IPCB_Board   board, 
                                        PCB.V7_Layer aD_Layer, 
                                        MENetDefs.TMENetDefs netDefs,
                                        MEPlanesAssign.TMEPlanesAssign planesAssign,
                                        int conductiveLayer)
      {
        // Builds a split plane on the given layer and also places the outline on that layer as
        // separate primitives.
        RT_PCB.IPCB_SplitPlane pPlane;

        pPlane = PcbTranslateUtils.BuildADSplitPlane ();
        pPlane.SetState_V7Layer(V7LayerHelper.ToTV7(aD_Layer));
        pPlane.SetState_Net(netDefs.GetADNetByIndex(this.NetId));

        RT_PCB.TPolySegment[] polySegments = PolySegmentArray;
        // The point count equals the segment count, yet one more slot is written after the loop.
        pPlane.SetState_PointCount(polySegments.Length);

        for (int i = 0; i <= polySegments.Length -1; i++)
        {
          pPlane.SetState_Segments (i, polySegments[i]);
        }

        // Writes segment 0 again at index Count to close the outline; e.g. 4 segments fill indices
        // 0..3, and index 4 repeats segment 0. An empty array throws here.
        pPlane.SetState_Segments (pPlane.GetState_PointCount(), polySegments[0]);

        // Fresh primitives from the path, each moved onto the plane's layer and attached to the
        // board before it is added.
        RT_PCB.IPCB_Primitive[] boundaryTracks = fPath.PathADSegmentList(false);

        for (int i = 0; i <= boundaryTracks.Length -1; i++)
        {
          RT_PCB.IPCB_Primitive segment = boundaryTracks[i];
          segment.SetState_V7Layer(pPlane.GetState_V7Layer());
          segment.SetState_Board(board);

          // Tracks get Width and arcs get LineWidth, both 100000; other primitive kinds keep their
          // own width.
          if (segment is RT_PCB.IPCB_Track) ((RT_PCB.IPCB_Track) segment).SetState_Width(100000);
          else if (segment is RT_PCB.IPCB_Arc) ((RT_PCB.IPCB_Arc) segment).SetState_LineWidth(100000);
          
          board.AddPCBObject (segment);
        }

        // The plane itself is added after its boundary primitives.
        board.AddPCBObject (pPlane);
      }

      private void ImportCopperPourToAD(RT_PCB.IPCB_Board   board, 
                                        PCB.V7_Layer aD_Layer, 
                                        MENetDefs.TMENetDefs netDefs,
                                        MEPlanesAssign.TMEPlanesAssign planesAssign,
                                        int conductiveLayer)
      {
        // Pours are built only for areas with a net; -1 is the unset default.
        if (fNetId == -1) return;

        RT_PCB.IPCB_Polygon pPolygon = PcbTranslateUtils.BuildADPolygon();
        pPolygon.SetState_V7Layer(V7LayerHelper.ToTV7(aD_Layer));

        // Hatch style, track size and grid are set before the segments; TrackSize and Grid are
        // converted from source coordinates.
        pPolygon.SetState_PolyHatchStyle(ADPolyHatchStyle ());
        pPolygon.SetState_TrackSize(TranslateUtils.MECoordToAD(this.HatchWidth));
        pPolygon.SetState_Grid(TranslateUtils.MECoordToAD(this.HatchDistance));
        // RemoveDead starts true and is replaced by the plane class's DiscardUnitArea when a class
        // is found.
        pPolygon.SetState_RemoveDead(true);
        pPolygon.SetState_PourOver(RT_PCB.TPolygonPourOver.ePolygonPourOver_SameNet);

        RT_PCB.TPolySegment[] polySegments = PolySegmentArray;
        pPolygon.SetState_PointCount(polySegments.Length);

        // A null net leaves the pour without a net and skips the plane-class lookup. planeClass
        // then stays null, and the registration at the end is also skipped.
        var net = netDefs.GetADNetByIndex(this.NetId);
        MEPlanesAssign.TMEPlaneClass planeClass = null;
        if (net is not null)
        {
          pPolygon.SetState_Net(net);
          // The lookup keys on the board net's name and the conductive layer; when planesAssign is
          // null, ?. yields null.
          planeClass = planesAssign?.GetDefaultPlaneClass(pPolygon.GetState_Net().GetState_Name(), conductiveLayer);
        }

        if (planeClass is not null)
        {
          pPolygon.SetState_RemoveDead(planeClass.DiscardUnitArea);
          // The plane class's neck threshold is set first, so a positive HatchWidthEx below
          // overrides it.
          pPolygon.SetState_NeckWidthThreshold(planeClass.AdHatchWidth);
        }
        if (this.DiscAreaBoxWid > 0 && this.DiscAreaBoxHei > 0)
        {
          pPolygon.SetState_RemoveIslandsByArea(true);
          // Each box side is divided by 25400, the two results are multiplied, and the product is
          // scaled by 10000 squared; e.g. 50800 by 25400 gives 2 × 1 × 100000000 = 200000000.
          pPolygon.SetState_IslandAreaThreshold(
            (this.DiscAreaBoxWid / 25400.0) * (this.DiscAreaBoxHei / 25400.0) * (10000.0 * 10000.0));
        }
        if (this.HatchWidthEx > 0)
        {
          pPolygon.SetState_RemoveNarrowNecks(true);
          pPolygon.SetState_NeckWidthThreshold(TranslateUtils.MECoordToAD(this.HatchWidthEx));
        }

        // Segments are written only after every setting above, and the closing repeat follows the
        // loop.
        for (int i = 0; i <= polySegments.Length -1; i++)
        {
          pPolygon.SetState_Segments (i, polySegments[i]);
        }

        // Closes the outline as the split-plane path does: index Count repeats segment 0.
        pPolygon.SetState_Segments (pPolygon.GetState_PointCount(), polySegments[0]);

        board.AddPCBObject (pPolygon);

        // Runs only after AddPCBObject, and only with a valid planesAssign and a net on the pour.
        if (planesAssign is not null && planesAssign.IsValid && pPolygon.GetState_Net() is not null)
        {
          // Turning auto naming on and then off reads a generated name and stores it as a fixed
          // name before the pour is registered.
          pPolygon.SetState_AutoGenerateName(true);
          string polyName = pPolygon.GetState_Name();
          pPolygon.SetState_AutoGenerateName(false);
          pPolygon.SetState_Name(polyName);
          // Tie strings, the plane-class name, the net name and the layer are registered together
          // with the pour.
          planesAssign.AddPlaneConnectStyle(pPolygon, this.ViaTie, this.ThTie, this.SmdTie, 
            DXP.StringUtils.Unnull(planeClass?.Name), pPolygon.GetState_Net().GetState_Name(), conductiveLayer);
        }
      }

      //---------------------------------------------------------------------------
      public TMEPlaneShape ()
        : base ()
      {
      }

			//------------------ImportToAD------------------
			public override void ImportToAD(RT_PCB.IPCB_Board board,
                                      MELayerDefs.TMELayerDefs layerDefs,
																			MENetDefs.TMENetDefs netDefs,
                                      MEPlanesAssign.TMEPlanesAssign planesAssign)
			{
				RT_PCB.TLayerPartition partition;
				
        // The stackup must hold a signal layer for this number whose board layer has a partition;
        // otherwise nothing is imported.
        MELayer.TMELayer signalLayer = layerDefs.GetSignalLayerFromLayerStackup(fLayerId);
				if ((signalLayer == null) || (signalLayer.ADLayer.LayerPartition() == RT_PCB.TLayerPartition.eV7_NoLayer))
				{
					return;
				}

        // A second lookup by conductive layer supplies the layer that is actually used, and it is
        // checked on its own.
        PCB.V7_Layer adLayer = layerDefs.GetADLayerFromConductiveLayer(fLayerId);
				partition = adLayer.LayerPartition();
				
        if (partition == RT_PCB.TLayerPartition.eV7_NoLayer)
        {
          // no valid adlayer
          return;
        }
				// Internal plane layers take split planes; every other layer takes a polygon pour.
				if (adLayer.IsInternalPlaneLayer())
				{
					ImportSplitPlaneToAD(board, adLayer, netDefs, planesAssign, fLayerId);
					return;
				}
				ImportCopperPourToAD(board, adLayer, netDefs, planesAssign, fLayerId);
			}
		}

    //--------------------------------------------------------------------------
    //--------------------TMEConductiveShape------------------
    public class TMEConductiveShape : MEArea.TMEArea
    {
      //---------------------------------------------------------------------------
      public TMEConductiveShape ()
        : base ()
      {
      }

      //---------------------------------------------------------------------------
      public override void ImportToAD (RT_PCB.IPCB_Board board, 
                                       MELayerDefs.TMELayerDefs layerDefs,
                                       MENetDefs.TMENetDefs netDefs, 
                                       MEPlanesAssign.TMEPlanesAssign planesAssign)
      {
        // No board layer for this conductive layer means the shape is dropped.
        PCB.V7_Layer adLayer = layerDefs.GetADLayerFromConductiveLayer(fLayerId);
        if (adLayer.LayerPartition() == RT_PCB.TLayerPartition.eV7_NoLayer)
        {
          return;
        }

        // Copper region carrying the area's net; its outline is set through the region-shape
        // interface.
        RT_PCB.IPCB_Region pRegion = PcbTranslateUtils.BuildADRegion();
        pRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
        pRegion.SetState_V7Layer(V7LayerHelper.ToTV7(adLayer));
        pRegion.SetState_Net(netDefs.GetADNetByIndex(this.NetId));

        // If the region does not expose IPCB_RegionShape, nothing is added to the board.
        RT_PCB.IPCB_RegionShape regionShape = pRegion as RT_PCB.IPCB_RegionShape;
        if (regionShape is not null)
        {
          RT_PCB.TPolySegment[] polySegments = PolySegmentArray;
          // Unlike polygons, region shapes take exactly Length segments, with no closing repeat.
          regionShape.SetState_ShapeSegmentCount(polySegments.Length);

          for (int i = 0; i <= polySegments.Length -1; i++)
          {
            regionShape.SetState_ShapeSegment (i, polySegments[i]);
          }

          // Called after all segments are set and before the region is added to the board.
          regionShape.UpdateContourFromShape (true);
          board.AddPCBObject (pRegion);
        }
      }
    }

    //---------------------------------------------------------------------------
    //--------------------TMETearDropShape------------------
    public class TMETearDropShape : MEArea.TMEArea
    {
      //---------------------------------------------------------------------------
      public TMETearDropShape ()
        : base ()
      {
      }

      //---------------------------------------------------------------------------
      public override void ImportToAD(RT_PCB.IPCB_Board   board, 
                                  MELayerDefs.TMELayerDefs  layerDefs, 
                                  MENetDefs.TMENetDefs      netDefs, 
                                  MEPlanesAssign.TMEPlanesAssign planesAssign)
      {
        // Same layer check and region build as TMEConductiveShape; the only difference is the
        // tear-drop flag set below.
        PCB.V7_Layer adLayer = layerDefs.GetADLayerFromConductiveLayer(fLayerId);
        if (adLayer.LayerPartition() == RT_PCB.TLayerPartition.eV7_NoLayer)
        {
          return;
        }

        RT_PCB.IPCB_Region pRegion = PcbTranslateUtils.BuildADRegion();
        pRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
        pRegion.SetState_V7Layer(V7LayerHelper.ToTV7(adLayer));
        pRegion.SetState_Net(netDefs.GetADNetByIndex(this.NetId));

        RT_PCB.IPCB_RegionShape regionShape = pRegion as RT_PCB.IPCB_RegionShape;
        if (regionShape is not null)
        {
          RT_PCB.TPolySegment[] polySegments = PolySegmentArray;
          regionShape.SetState_ShapeSegmentCount(polySegments.Length);

          for (int i = 0; i <= polySegments.Length -1; i++)
          {
            regionShape.SetState_ShapeSegment (i, polySegments[i]);
          }

          regionShape.UpdateContourFromShape (true);

          // Set after the contour update and before the board add.
          pRegion.SetState_TearDrop(true);

          board.AddPCBObject (pRegion);
        }
      }
    }

    //---------------------------------------------------------------------------
    //--------------------TMEBalancingShape------------------
    public class TMEBalancingShape : MEArea.TMEArea
    {
      //---------------------------------------------------------------------------
      private void AddToLayer(RT_PCB.IPCB_Board   board, 
                              MELayerDefs.TMELayerDefs  layerDefs, 
                              MENetDefs.TMENetDefs  netDefs, 
                              int mEConductiveLayer)
      {
        // Each call handles one conductive layer, so the fLayerId == 0 case below can reuse it for
        // each signal layer.
        PCB.V7_Layer adLayer = layerDefs.GetADLayerFromConductiveLayer(mEConductiveLayer);
        if (adLayer.LayerPartition() == RT_PCB.TLayerPartition.eV7_NoLayer)
        {
          return;
        }

        RT_PCB.IPCB_Polygon pPolygon = PcbTranslateUtils.BuildADPolygon();
        pPolygon.SetState_V7Layer(V7LayerHelper.ToTV7(adLayer));
        // Balancing copper is left without a net.
        pPolygon.SetState_Net(null);

        // Uses a fixed ePolyHatch90 style with track size 100000 and grid 200000, not the area's
        // own hatch fields.
        pPolygon.SetState_PolyHatchStyle(RT_PCB.TPolyHatchStyle.ePolyHatch90);
        pPolygon.SetState_TrackSize(100000);
        pPolygon.SetState_Grid(200000);

        RT_PCB.TPolySegment[] polySegments = PolySegmentArray;
        pPolygon.SetState_PointCount(polySegments.Length);

        for (int i = 0; i <= polySegments.Length -1; i++)
        {
          pPolygon.SetState_Segments (i, polySegments[i]);
        }

        // Same closing repeat of segment 0 as the other polygon paths.
        pPolygon.SetState_Segments (pPolygon.GetState_PointCount(), polySegments[0]);

        board.AddPCBObject (pPolygon);
      }

      //---------------------------------------------------------------------------
      public TMEBalancingShape ()
        : base ()
      {
      }

      //---------------------------------------------------------------------------
      public override void ImportToAD(RT_PCB.IPCB_Board   board, 
                                  MELayerDefs.TMELayerDefs  layerDefs, 
                                  MENetDefs.TMENetDefs      netDefs, 
                                  MEPlanesAssign.TMEPlanesAssign planesAssign)
      {
        // Layer 0 spreads the shape onto every signal layer in the stack. E.g. a stack of 6 with
        // signal layers at positions 1, 3 and 6 yields three polygons, minus any whose layer maps
        // to no board layer.
        if (this.fLayerId == 0)
        {
          // Stack positions start at 1, and the upper bound is inclusive.
          for (int i = 1; i <= layerDefs.GetLayerStackCount(); i++)
          {
            MELayer.TMELayer pLayer = layerDefs.GetLayerInLayerStack(i);
            // Null entries and non-signal layers are skipped; the layer's conductive number, not
            // its stack position, is passed on.
            if (pLayer is not null && pLayer.LayerType == MELayer.TMELayerType.eMESignalLayer)
            {
              AddToLayer(board, layerDefs, netDefs, pLayer.ConducitveLayerNumber);
            }
          }
        }
        else
        {
          AddToLayer (board, layerDefs, netDefs, this.fLayerId);
        }
      }
    }

    //--------------------------------------------------------------------------
    //-------------------TMEHoleShape----------------------
    public class TMEHoleShape : MEArea.TMEArea
    {
      //---------------------------------------------------------------------------
      public override void ImportToAD(RT_PCB.IPCB_Board   board , 
                                  MELayerDefs.TMELayerDefs  layerDefs, 
                                  MENetDefs.TMENetDefs      netDefs, 
                                  MEPlanesAssign.TMEPlanesAssign planesAssign)
      {
        RT_PCB.TLayerPartition partition;
        
        // A hole becomes a cutout region with no net on the mapped layer; with no board layer,
        // nothing is added.
        PCB.V7_Layer adLayer = layerDefs.GetADLayerFromConductiveLayer(fLayerId);
        partition = adLayer.LayerPartition();
        
        if (partition == RT_PCB.TLayerPartition.eV7_NoLayer)
        {
          return;
        }

        RT_PCB.IPCB_Region pRegion = PcbTranslateUtils.BuildADRegion();
        pRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Cutout);
        pRegion.SetState_V7Layer(V7LayerHelper.ToTV7(adLayer));
        pRegion.SetState_Net(null);

        // Same outline transfer as the copper regions: Length segments, contour update, then the
        // board add. All of it is skipped if the cast fails.
        RT_PCB.IPCB_RegionShape regionShape = pRegion as RT_PCB.IPCB_RegionShape;

        if (regionShape is not null)
        {
          RT_PCB.TPolySegment[] polySegments = PolySegmentArray;
          regionShape.SetState_ShapeSegmentCount(polySegments.Length);

          for (int i = 0; i <= polySegments.Length -1; i++)
          {
            regionShape.SetState_ShapeSegment (i, polySegments[i]);
          }

          regionShape.UpdateContourFromShape (true);
          board.AddPCBObject (pRegion);
        }
      }

      //---------------------------------------------------------------------------
      public TMEHoleShape ()
        : base ()
      {
      }
    }
  }
}
