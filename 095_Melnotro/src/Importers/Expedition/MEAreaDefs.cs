/*
 * Builds copper areas and embedded holes from the sections of an Expedition layout reader, then
 * places them on a PCB board. CreateAreas fills two arrays indexed by each record's FIndex. The
 * AreaAttributes bit field picks each area's shape class and hatch pattern, and later sections add
 * geometry, layer, net, properties and tie settings by the same index. Plane and signal layers
 * that carry a net name then claim the unassigned areas on their layer, falling back to the board
 * route outline. ImportToAD and MinXY see only what CreateAreas stored.
 */
namespace Melnotro.Importers.Expedition;

using DXP;
using static MEArea;
using static MEPlanesAssign;
using static MEReader;
using static MELayer;
using static MELayerDefs;
using static MENet;
using static MENetDefs;
using static MEPropDefs;
using RT_PCB;
using System;

public static class MEAreaDefs
{
  /// <summary>
  /// Keeps the parsed areas and holes between creation and import. Empty slots stay null and are
  /// skipped wherever the arrays are read.
  /// </summary>
  public class TMEAreaDefs
  {
    /// <summary>
    /// Indexed by record FIndex from AreaAttributes, plus any outline areas appended for layer
    /// nets; slot 0 is skipped by the net-claiming loop and by MinXY.
    /// </summary>
    private TMEArea[] fAreas = Array.Empty<TMEArea>();
    /// <summary>
    /// Indexed by the FIndex of EmbeddedHoleGeometry records.
    /// </summary>
    private TMEArea[] fHoles = Array.Empty<TMEArea>();

    /// <summary>
    /// Sizes the array to the last record's FIndex plus one, which assumes the records are ordered
    /// by FIndex. For example, a last FIndex of 42 gives 43 slots, 0 to 42, and an empty section
    /// still gives one slot.
    /// </summary>
    private void InitializeAreas(TSection areaAttributes)
    {
      int lastIndex;
      if (areaAttributes.Data.Count - 1 < 0)
      {
        lastIndex = 0;
      }
      else
      {
        lastIndex = areaAttributes.Data[areaAttributes.Data.Count - 1].FIndex;
      }
      Array.Resize<TMEArea>(ref this.fAreas, lastIndex + 1);
      // Array.Resize keeps the old entries, so every slot is cleared explicitly.
      for (int index = 0; index <= this.fAreas.Length - 1; ++index)
        this.fAreas[index] = null;
    }

    private void InitializeHoles(TSection holeAttributes)
    {
      int lastIndex;
      if (holeAttributes.Data.Count - 1 < 0)
      {
        lastIndex = 0;
      }
      else
      {
        lastIndex = holeAttributes.Data[holeAttributes.Data.Count - 1].FIndex;
      }
      Array.Resize<TMEArea>(ref this.fHoles, lastIndex + 1);
      for (int index = 0; index <= this.fHoles.Length - 1; ++index)
        this.fHoles[index] = null;
    }

    /// <summary>
    /// Finds the first GfxType record equal to cRouteOutlineID, matches it to a GfxGeometry record
    /// by FIndex and returns a plane shape with that record's path. Returns null when either lookup
    /// fails.
    /// </summary>
    private TMEArea? CreateAreaFromRouteOutline(TMEReader mEReaderLayout)
    {
      int outlineGeometryId = -1;
      TMEArea outlineArea = null;
      TSection gfxTypeSection = mEReaderLayout.FindSection("GfxType");
      TSection gfxGeometrySection;
      if (!MEReader.IsSectionEmpty(gfxTypeSection))
      {
        for (int index = 0; index <= gfxTypeSection.Data.Count - 1; ++index)
        {
          if (gfxTypeSection.Data[index].AsInteger() == cRouteOutlineID)
          {
            outlineGeometryId = gfxTypeSection.Data[index].FIndex;
            break;
          }
        }
      }
      gfxGeometrySection = mEReaderLayout.FindSection("GfxGeometry");
      if (!MEReader.IsSectionEmpty(gfxGeometrySection) && outlineGeometryId != -1)
      {
        for (int index = 0; index <= gfxGeometrySection.Data.Count - 1; ++index)
        {
          if (gfxGeometrySection.Data[index].FIndex == outlineGeometryId)
          {
            outlineArea = new TMEPlaneShape();
            outlineArea.Path = gfxGeometrySection.Data[index].AsPath();
            break;
          }
        }
      }
      return outlineArea;
    }

    /// <summary>
    /// Throws only when AreaAttributes is absent; an empty section passes. Progress is split into
    /// nine steps, matching the nine PercentInc calls below.
    /// </summary>
    public void CreateAreas(
      TMEReader mEReaderLayout,
      TMEReader mEReaderGenData,
      TMELayerDefs layerDefs,
      TMENetDefs netDefs,
      TMEPropDefs propDefs)
    {
      TSection attributesSection = mEReaderLayout.FindSection("AreaAttributes");
      if (attributesSection == null)
        throw new Exception("Wrong data structure. No copper area table!");
      TSection advLayerSection = mEReaderLayout.FindSection("AreaAdvLayer");
      this.InitializeAreas(attributesSection);
      TranslateUtils.Gv_Handler.PercentBegin(9);
      TranslateUtils.Gv_Handler.StatusText1 = "Analyzing Areas...";
      int[] indices = null;
      // Attributes with no recognised shape bit give null and leave their slot empty. Without an
      // AreaAdvLayer section, the layer comes from the attribute itself, e.g. 32771 (plane bit
      // 32768 plus 3) gives LayerId 32771 & 65791 = 3.
      for (int index = 0; index <= attributesSection.Data.Count - 1; ++index)
      {
        int data = attributesSection.Data[index].AsInteger();
        TMEArea tmeArea = MEAreaDefs.CreateArea(data);
        if (tmeArea != null)
        {
          this.fAreas[attributesSection.Data[index].FIndex] = tmeArea;
          if (MEReader.IsSectionEmpty(advLayerSection))
            tmeArea.LayerId = data & cLayerMask;
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      TSection geometrySection = mEReaderLayout.FindSection("AreaGeometry");
      if (!MEReader.IsSectionEmpty(geometrySection))
      {
        // Every later section addresses areas by the same FIndex. Records for empty slots are
        // ignored, but an FIndex past the end of the array throws.
        for (int index = 0; index <= geometrySection.Data.Count - 1; ++index)
        {
          TMEArea tmeArea = this.fAreas[geometrySection.Data[index].FIndex];
          if (tmeArea != null)
            tmeArea.Path = geometrySection.Data[index].AsPath();
        }
      }
      TSection planeClassSection = mEReaderLayout.FindSection("AreaExtendPlaneClassName");
      if (!MEReader.IsSectionEmpty(planeClassSection))
      {
        for (int index = 0; index <= planeClassSection.Data.Count - 1; ++index)
        {
          TMEArea tmeArea = this.fAreas[planeClassSection.Data[index].FIndex];
          if (tmeArea != null)
            tmeArea.PlaneClass = planeClassSection.Data[index].AsString();
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      TSection hatchWidthSection = mEReaderLayout.FindSection("AreaHatchWidth");
      if (!MEReader.IsSectionEmpty(hatchWidthSection))
      {
        for (int index = 0; index <= hatchWidthSection.Data.Count - 1; ++index)
        {
          TMEArea tmeArea = this.fAreas[hatchWidthSection.Data[index].FIndex];
          if (tmeArea != null)
            tmeArea.HatchWidth = hatchWidthSection.Data[index].AsInteger();
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      TSection hatchSpacingSection = mEReaderLayout.FindSection("AreaHatchSpacing");
      if (!MEReader.IsSectionEmpty(hatchSpacingSection))
      {
        for (int index = 0; index <= hatchSpacingSection.Data.Count - 1; ++index)
        {
          TMEArea tmeArea = this.fAreas[hatchSpacingSection.Data[index].FIndex];
          if (tmeArea != null)
            tmeArea.HatchDistance = hatchSpacingSection.Data[index].AsInteger();
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      // When present, AreaAdvLayer overrides the layer taken from the attribute bits.
      if (!MEReader.IsSectionEmpty(advLayerSection))
      {
        for (int index = 0; index <= advLayerSection.Data.Count - 1; ++index)
        {
          TMEArea tmeArea = this.fAreas[advLayerSection.Data[index].FIndex];
          if (tmeArea != null)
            tmeArea.LayerId = advLayerSection.Data[index].AsInteger();
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      // Each NetAreas record's FIndex is the net id, and its integer array lists the areas on that
      // net, e.g. record 7 holding [2, 5] sets NetId 7 on areas 2 and 5.
      TSection netAreasSection = mEReaderLayout.FindSection("NetAreas");
      if (!MEReader.IsSectionEmpty(netAreasSection))
      {
        for (int itemIndex = 0; itemIndex <= netAreasSection.Data.Count - 1; ++itemIndex)
        {
          netAreasSection.Data[itemIndex].AsIntegerArray(out indices);
          for (int entryIndex = 0; entryIndex <= indices.Length - 1; ++entryIndex)
          {
            TMEArea tmeArea = this.fAreas[indices[entryIndex]];
            if (tmeArea != null)
              tmeArea.NetId = netAreasSection.Data[itemIndex].FIndex;
          }
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      // Holes are read only when the hole geometry, the area-to-hole lists and AreaAdvLayer are
      // all non-empty.
      TSection holeGeometrySection = mEReaderLayout.FindSection("EmbeddedHoleGeometry");
      if (!MEReader.IsSectionEmpty(holeGeometrySection))
      {
        TSection embeddedHolesSection = mEReaderLayout.FindSection("AreaEmbeddedHoles");
        TSection holeLayerSection = mEReaderLayout.FindSection("AreaAdvLayer");
        if (!MEReader.IsSectionEmpty(embeddedHolesSection))
        {
          if (!MEReader.IsSectionEmpty(holeLayerSection))
          {
            this.InitializeHoles(holeGeometrySection);
            for (int itemIndex = 0; itemIndex <= embeddedHolesSection.Data.Count - 1; ++itemIndex)
            {
              // Each record lists the hole geometry indices that belong to the area at its FIndex.
              // A hole takes its path from the geometry record and its layer from the first value
              // of that area's AreaAdvLayer record, and is stored only when both are found.
              embeddedHolesSection.Data[itemIndex].AsIntegerArray(out indices);
              for (int entryIndex = 0; entryIndex <= indices.Length - 1; ++entryIndex)
              {
                int holeIndex = indices[entryIndex];
                TMEArea tmeArea = new TMEHoleShape();
                TDataItem tdataItem = holeGeometrySection.FindDataItemByIndex(holeIndex);
                if (tdataItem != null)
                {
                  tmeArea.Path = tdataItem.AsPath();
                  TDataItem dataItemByIndex = holeLayerSection.FindDataItemByIndex(embeddedHolesSection.Data[itemIndex].FIndex);
                  if (dataItemByIndex != null)
                  {
                    tmeArea.LayerId = dataItemByIndex.FData[0];
                    this.fHoles[holeIndex] = tmeArea;
                  }
                }
              }
            }
          }
        }
      }
      // Each plane or signal layer with a known net name claims every area on its conductive layer
      // whose NetId is still negative. If it claims none, a slot is appended holding the route
      // outline as a plane on that net and layer; the slot stays null when there is no outline.
      int layerStackCount = layerDefs.GetLayerStackCount();
      for (int layerIndex = 1; layerIndex <= layerStackCount; ++layerIndex)
      {
        TMELayer layerInLayerStack = layerDefs.GetLayerInLayerStack(layerIndex);
        if (layerInLayerStack != null)
        {
          if (layerInLayerStack.LayerType == TMELayerType.eMEPlaneLayer || layerInLayerStack.LayerType == TMELayerType.eMESignalLayer)
          {
            if (!string.IsNullOrEmpty(layerInLayerStack.Netname))
            {
              TMENet netByName = netDefs.FindNetByName(layerInLayerStack.Netname);
              if (netByName != null)
              {
                TMEArea netArea = null;
                // netArea ends up as the last area claimed; below, only whether it is null
                // matters.
                for (int areaIndex = 1; areaIndex <= this.fAreas.Length - 1; ++areaIndex)
                {
                  TMEArea fArea = this.fAreas[areaIndex];
                  if (fArea != null && fArea.LayerId == layerInLayerStack.ConducitveLayerNumber && fArea.NetId < 0)
                  {
                    netArea = fArea;
                    netArea.NetId = netByName.NetId;
                  }
                }
                if (netArea == null)
                {
                  Array.Resize<TMEArea>(ref this.fAreas, this.fAreas.Length + 1);
                  TMEArea outlineArea = CreateAreaFromRouteOutline(mEReaderLayout);
                  this.fAreas[this.fAreas.Length - 1] = outlineArea;
                  if (outlineArea != null)
                  {
                    outlineArea.NetId = netByName.NetId;
                    outlineArea.LayerId = layerInLayerStack.ConducitveLayerNumber;
                  }
                }
              }
            }
          }
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      // Each AreaProps record lists indices into propDefs, which are added to the area at its
      // FIndex.
      TSection propsSection = mEReaderLayout.FindSection("AreaProps");
      if (!MEReader.IsSectionEmpty(propsSection))
      {
        for (int itemIndex = 0; itemIndex <= propsSection.Data.Count - 1; ++itemIndex)
        {
          TMEArea tmeArea = this.fAreas[propsSection.Data[itemIndex].FIndex];
          if (tmeArea != null)
          {
            propsSection[itemIndex].AsIntegerArray(out indices);
            for (int entryIndex = 0; entryIndex <= indices.Length - 1; ++entryIndex)
            {
              int propIndex = indices[entryIndex];
              tmeArea.AddProp(propDefs[propIndex]);
            }
          }
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      // These sections are searched by FIndex rather than by position, so they need not line up
      // with AreaExtend. Missing records leave the area's values unchanged.
      TSection extendSection = mEReaderLayout.FindSection("AreaExtend");
      TSection nonViaTieSection = mEReaderLayout.FindSection("AreaExtendNonViaTieProperties");
      TSection smdTieSection = mEReaderLayout.FindSection("AreaExtendSmdTieProperties");
      TSection viaTieSection = mEReaderLayout.FindSection("AreaExtendViaTieProperties");
      TSection extendHatchWidthSection = mEReaderLayout.FindSection("AreaExtendHatch_width");
      TSection discardBoxHeightSection = mEReaderLayout.FindSection("AreaExtendDiscardAreaBoxHeight");
      TSection discardBoxWidthSection = mEReaderLayout.FindSection("AreaExtendDiscardAreaBoxWid");
      if (!MEReader.IsSectionEmpty(extendSection))
      {
        for (int itemIndex = 0; itemIndex <= extendSection.Data.Count - 1; ++itemIndex)
        {
          TMEArea tmeArea = this.fAreas[extendSection.Data[itemIndex].FIndex];
          if (tmeArea != null)
          {
            int fIndex = extendSection.Data[itemIndex].FIndex;
            if (!MEReader.IsSectionEmpty(extendSection))
            {
              TDataItem tdataItem = nonViaTieSection?.FindDataItemByIndex(fIndex);
              if (tdataItem != null)
                tmeArea.ThTie = tdataItem.AsString();
            }
            if (!MEReader.IsSectionEmpty(smdTieSection))
            {
              TDataItem tdataItem = smdTieSection.FindDataItemByIndex(fIndex);
              if (tdataItem != null)
                tmeArea.SmdTie = tdataItem.AsString();
            }
            if (!MEReader.IsSectionEmpty(viaTieSection))
            {
              TDataItem tdataItem = viaTieSection.FindDataItemByIndex(fIndex);
              if (tdataItem != null)
                tmeArea.ViaTie = tdataItem.AsString();
            }
            if (!MEReader.IsSectionEmpty(extendHatchWidthSection))
            {
              TDataItem tdataItem = extendHatchWidthSection.FindDataItemByIndex(fIndex);
              if (tdataItem != null)
                tmeArea.HatchWidthEx = tdataItem.AsInteger();
            }
            if (!MEReader.IsSectionEmpty(discardBoxHeightSection))
            {
              TDataItem tdataItem = discardBoxHeightSection.FindDataItemByIndex(fIndex);
              if (tdataItem != null)
                tmeArea.DiscAreaBoxHei = tdataItem.AsInteger();
            }
            if (!MEReader.IsSectionEmpty(discardBoxWidthSection))
            {
              TDataItem tdataItem = discardBoxWidthSection.FindDataItemByIndex(fIndex);
              if (tdataItem != null)
                tmeArea.DiscAreaBoxWid = tdataItem.AsInteger();
            }
          }
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      TranslateUtils.Gv_Handler.PercentEnd();
    }

    /// <summary>
    /// Areas are placed before holes, and null slots are skipped. The status text and progress
    /// advance only at every hundredth index, e.g. 250 areas update at indices 0, 100 and 200.
    /// </summary>
    public void ImportToAD(IPCB_Board board, TMELayerDefs layerDefs, TMENetDefs netDefs, TMEPlanesAssign planesAssign)
    {
      TranslateUtils.Gv_Handler.StatusText1 = "Importing Copper Objects...";
      TranslateUtils.Gv_Handler.PercentBegin(this.fAreas.Length - 1 + (this.fHoles.Length - 1));
      for (int index = 0; index <= this.fAreas.Length - 1; ++index)
      {
        TMEArea area = this.fAreas[index];
        if (area != null)
          area.ImportToAD(board, layerDefs, netDefs, planesAssign);
        if (index % 100 == 0)
        {
          TranslateUtils.Gv_Handler.StatusText1 = "Importing Copper Objects..." + index.ToString() + "/" + (this.fAreas.Length - 1).ToString();
          TranslateUtils.Gv_Handler.PercentInc(1);
        }
      }
      for (int index = 0; index <= this.fHoles.Length - 1; ++index)
      {
        TMEArea area = this.fHoles[index];
        if (area != null)
          area.ImportToAD(board, layerDefs, netDefs, planesAssign);
        if (index % 100 == 0)
        {
          TranslateUtils.Gv_Handler.StatusText1 = "Importing Holes Objects..." + index.ToString() + "/" + (this.fHoles.Length - 1).ToString();
          TranslateUtils.Gv_Handler.PercentInc(1);
        }
      }
      TranslateUtils.Gv_Handler.PercentEnd();
    }

    /// <summary>
    /// Passes minX and minY by reference through the MinXY of each non-null area from slot 1 on;
    /// holes are not visited, and the caller supplies the starting values.
    /// </summary>
    public void MinXY(ref int minX, ref int minY)
    {
      for (int index = 1; index <= this.fAreas.Length - 1; ++index)
      {
        TMEArea fArea = this.fAreas[index];
        if (fArea != null)
          fArea.MinXY(ref minX, ref minY);
      }
    }
  }

  /// <summary>
  /// Bit masks and values over the AreaAttributes integer; cLayerMask, 65791, keeps bits 0 to 7 and
  /// bit 16.
  /// </summary>
  private const sbyte cRouteOutlineID = 3;
  private const ushort cPlaneShapeMask = 32768;
  private const int cConductiveShapeMask = 65536;
  private const int cBalancingShapeMask = 131072;
  /// <summary>
  /// The hatch values occupy bits 8 to 10 and overlap, e.g. 1536 is 1024 plus 512, so their tests
  /// must run from the largest value down.
  /// </summary>
  private const short cHatchVerticalMask = 256;
  private const short cHatchHorizontalMask = 512;
  private const short cHatchDiagSlashMask = 768;
  private const short cHatchDiagBackslashMask = 1024;
  private const short cHatchCrossMask = 1280;
  private const short cHatchDiagCrossMask = 1536;
  private const int cLayerMask = 65791;
  private const int cTearDropShapeMask = 67108864;

  /// <summary>
  /// An attribute of 0 is a hole shape. Otherwise the first matching bit wins, in the order plane,
  /// conductive, teardrop, balancing, so 32768 plus 65536 counts as a plane; no matching bit gives
  /// eMEAreaUnknown.
  /// </summary>
  private static MEArea.TMEAreaType ClassifyArea(int areaAttribute)
  {
    MEArea.TMEAreaType tmeAreaType = MEArea.TMEAreaType.eMEAreaUnknown;
    if (areaAttribute == 0)
    {
      tmeAreaType = MEArea.TMEAreaType.eMEAreaHoleShape;
    }
    else if ((areaAttribute & 32768) != 0)
    {
      tmeAreaType = MEArea.TMEAreaType.eMEAreaPlaneShape;
    }
    else if ((areaAttribute & 65536) != 0)
    {
      tmeAreaType = MEArea.TMEAreaType.eMEAreaConductiveShape;
    }
    else if ((areaAttribute & 67108864) != 0)
    {
      tmeAreaType = MEArea.TMEAreaType.eMEAreaTearDropShape;
    }
    else if ((areaAttribute & 131072) != 0)
    {
      tmeAreaType = MEArea.TMEAreaType.eMEAreaBalancingShape;
    }
    return tmeAreaType;
  }

  /// <summary>
  /// Each test needs all the bits of its value. For example, 33792 (plane bit plus 1024) fails the
  /// 1536 and 1280 tests and gets the backslash pattern, while 1792 matches 1536 first and gets the
  /// diagonal cross. No hatch bits leave eMEHatchDefault.
  /// </summary>
  private static MEPlanesAssign.TMEHatchPattern ClassifyHatchPattern(
    int areaAttribute)
  {
    MEPlanesAssign.TMEHatchPattern tmeHatchPattern = MEPlanesAssign.TMEHatchPattern.eMEHatchDefault;
    if ((areaAttribute & 1536) == 1536)
    {
      tmeHatchPattern = MEPlanesAssign.TMEHatchPattern.eMEHatchDiagCross;
    }
    else if ((areaAttribute & 1280) == 1280)
    {
      tmeHatchPattern = MEPlanesAssign.TMEHatchPattern.eMEHatchCross;
    }
    else if ((areaAttribute & 1024) == 1024)
    {
      tmeHatchPattern = MEPlanesAssign.TMEHatchPattern.eMEHatchDiagDiagBackslash;
    }
    else if ((areaAttribute & 768) == 768)
    {
      tmeHatchPattern = MEPlanesAssign.TMEHatchPattern.eMEHatchDiagSlash;
    }
    else if ((areaAttribute & 512) == 512)
    {
      tmeHatchPattern = MEPlanesAssign.TMEHatchPattern.eMEHatchHorizontal;
    }
    else if ((areaAttribute & 256) == 256)
    {
      tmeHatchPattern = MEPlanesAssign.TMEHatchPattern.eMEHatchVertical;
    }
    return tmeHatchPattern;
  }

  /// <summary>
  /// Maps the classified type to its shape class and stamps the hatch pattern on it. Unknown types
  /// return null, which CreateAreas treats as no area.
  /// </summary>
  private static MEArea.TMEArea? CreateArea(int areaAttribute)
  {
    MEArea.TMEArea tmeArea = null;
    switch (MEAreaDefs.ClassifyArea(areaAttribute))
    {
      case MEArea.TMEAreaType.eMEAreaPlaneShape:
        tmeArea = new MEArea.TMEPlaneShape();
        break;
      case MEArea.TMEAreaType.eMEAreaConductiveShape:
        tmeArea = new MEArea.TMEConductiveShape();
        break;
      case MEArea.TMEAreaType.eMEAreaTearDropShape:
        tmeArea = new MEArea.TMETearDropShape();
        break;
      case MEArea.TMEAreaType.eMEAreaBalancingShape:
        tmeArea = new MEArea.TMEBalancingShape();
        break;
      case MEArea.TMEAreaType.eMEAreaHoleShape:
        tmeArea = new MEArea.TMEHoleShape();
        break;
    }
    if (tmeArea != null)
      tmeArea.HatchPattern = MEAreaDefs.ClassifyHatchPattern(areaAttribute);
    return tmeArea;
  }
}
