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
  /// Builds copper areas and embedded holes, indexed by the file's FIndex, then imports them to the
  /// board.
  /// </summary>
  public class TMEAreaDefs
  {
    private TMEArea[] fAreas = Array.Empty<TMEArea>();
    private TMEArea[] fHoles = Array.Empty<TMEArea>();

    /// <summary>
    /// Sizes the table to the last FIndex + 1, so the data must be sorted by index; a last FIndex
    /// of 42 gives 43 slots. An empty section still gives one slot. Every slot starts as null.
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
      // Array.Resize keeps old entries, so slots are cleared to drop areas from an earlier call.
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
    /// Returns the first geometry whose graphic type is 3, the route outline, as a plane shape.
    /// Returns null when either section is missing.
    /// </summary>
    private TMEArea? CreateAreaFromRouteOutline(TMEReader mEReaderLayout)
    {
      int value = -1;
      TMEArea tmeArea;
      TMEArea tmeArea2 = null;
      TSection section1 = mEReaderLayout.FindSection("GfxType");
      TSection section2;
      if (!MEReader.IsSectionEmpty(section1))
      {
        for (int index = 0; index <= section1.Data.Count - 1; ++index)
        {
          if (section1.Data[index].AsInteger() == 3)
          {
            value = section1.Data[index].FIndex;
            break;
          }
        }
      }
      section2 = mEReaderLayout.FindSection("GfxGeometry");
      if (!MEReader.IsSectionEmpty(section2) && value != -1)
      {
        for (int index = 0; index <= section2.Data.Count - 1; ++index)
        {
          if (section2.Data[index].FIndex == value)
          {
            tmeArea2 = new TMEPlaneShape();
            tmeArea2.Path = section2.Data[index].AsPath();
            break;
          }
        }
      }
      tmeArea = tmeArea2;
      return tmeArea;
    }

    public void CreateAreas(
      TMEReader mEReaderLayout,
      TMEReader mEReaderGenData,
      TMELayerDefs layerDefs,
      TMENetDefs netDefs,
      TMEPropDefs propDefs)
    {
      TSection section1 = mEReaderLayout.FindSection("AreaAttributes");
      if (section1 == null)
        throw new Exception("Wrong data structure. No copper area table!");
      TSection section2 = mEReaderLayout.FindSection("AreaAdvLayer");
      this.InitializeAreas(section1);
      TranslateUtils.Gv_Handler.PercentBegin(9);
      TranslateUtils.Gv_Handler.StatusText1 = "Analyzing Areas...";
      int[] numArray1 = null;
      for (int index = 0; index <= section1.Data.Count - 1; ++index)
      {
        int data = section1.Data[index].AsInteger();
        TMEArea tmeArea = MEAreaDefs.CreateArea(data);
        if (tmeArea != null)
        {
          this.fAreas[section1.Data[index].FIndex] = tmeArea;
          // Without AreaAdvLayer the layer comes from the attribute with mask 65791 (0x100FF),
          // which keeps the low 8 bits and bit 16.
          if (MEReader.IsSectionEmpty(section2))
            tmeArea.LayerId = data & 65791;
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      TSection section3 = mEReaderLayout.FindSection("AreaGeometry");
      if (!MEReader.IsSectionEmpty(section3))
      {
        for (int index = 0; index <= section3.Data.Count - 1; ++index)
        {
          // The index must fall inside the table sized from AreaAttributes. Null slots are
          // attributes that ClassifyArea did not recognise.
          TMEArea tmeArea = this.fAreas[section3.Data[index].FIndex];
          if (tmeArea != null)
            tmeArea.Path = section3.Data[index].AsPath();
        }
      }
      TSection section4 = mEReaderLayout.FindSection("AreaExtendPlaneClassName");
      if (!MEReader.IsSectionEmpty(section4))
      {
        for (int index = 0; index <= section4.Data.Count - 1; ++index)
        {
          TMEArea tmeArea = this.fAreas[section4.Data[index].FIndex];
          if (tmeArea != null)
            tmeArea.PlaneClass = section4.Data[index].AsString();
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      TSection section5 = mEReaderLayout.FindSection("AreaHatchWidth");
      if (!MEReader.IsSectionEmpty(section5))
      {
        for (int index = 0; index <= section5.Data.Count - 1; ++index)
        {
          TMEArea tmeArea = this.fAreas[section5.Data[index].FIndex];
          if (tmeArea != null)
            tmeArea.HatchWidth = section5.Data[index].AsInteger();
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      TSection section6 = mEReaderLayout.FindSection("AreaHatchSpacing");
      if (!MEReader.IsSectionEmpty(section6))
      {
        for (int index = 0; index <= section6.Data.Count - 1; ++index)
        {
          TMEArea tmeArea = this.fAreas[section6.Data[index].FIndex];
          if (tmeArea != null)
            tmeArea.HatchDistance = section6.Data[index].AsInteger();
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      // Applied after the masked fallback, so AreaAdvLayer layer numbers take precedence.
      if (!MEReader.IsSectionEmpty(section2))
      {
        for (int index = 0; index <= section2.Data.Count - 1; ++index)
        {
          TMEArea tmeArea = this.fAreas[section2.Data[index].FIndex];
          if (tmeArea != null)
            tmeArea.LayerId = section2.Data[index].AsInteger();
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      TSection section7 = mEReaderLayout.FindSection("NetAreas");
      if (!MEReader.IsSectionEmpty(section7))
      {
        for (int index1 = 0; index1 <= section7.Data.Count - 1; ++index1)
        {
          // Each NetAreas item lists area indices for the net whose id is the item's FIndex.
          section7.Data[index1].AsIntegerArray(out numArray1);
          for (int index2 = 0; index2 <= numArray1.Length - 1; ++index2)
          {
            TMEArea tmeArea = this.fAreas[numArray1[index2]];
            if (tmeArea != null)
              tmeArea.NetId = section7.Data[index1].FIndex;
          }
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      TSection tsection1 = mEReaderLayout.FindSection("EmbeddedHoleGeometry");
      if (!MEReader.IsSectionEmpty(tsection1))
      {
        TSection section8 = mEReaderLayout.FindSection("AreaEmbeddedHoles");
        TSection section9 = mEReaderLayout.FindSection("AreaAdvLayer");
        if (!MEReader.IsSectionEmpty(section8))
        {
          if (!MEReader.IsSectionEmpty(section9))
          {
            // Holes are built only when hole geometry, the area-to-hole map and AreaAdvLayer are
            // all present. A hole takes the first layer entry of its parent area.
            this.InitializeHoles(tsection1);
            for (int index1 = 0; index1 <= section8.Data.Count - 1; ++index1)
            {
              section8.Data[index1].AsIntegerArray(out numArray1);
              for (int index2 = 0; index2 <= numArray1.Length - 1; ++index2)
              {
                int holeIndex = numArray1[index2];
                TMEArea tmeArea = new TMEHoleShape();
                TDataItem tdataItem = tsection1.FindDataItemByIndex(holeIndex);
                if (tdataItem != null)
                {
                  tmeArea.Path = tdataItem.AsPath();
                  TDataItem dataItemByIndex = section9.FindDataItemByIndex(section8.Data[index1].FIndex);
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
      // A plane or signal layer with a net name gives its unnetted areas on that layer to that
      // net. Slot 0 is skipped.
      int layerStackCount = layerDefs.GetLayerStackCount();
      for (int index3 = 1; index3 <= layerStackCount; ++index3)
      {
        TMELayer layerInLayerStack = layerDefs.GetLayerInLayerStack(index3);
        if (layerInLayerStack != null)
        {
          if (layerInLayerStack.LayerType == TMELayerType.eMEPlaneLayer || layerInLayerStack.LayerType == TMELayerType.eMESignalLayer)
          {
            if (!string.IsNullOrEmpty(layerInLayerStack.Netname))
            {
              TMENet netByName = netDefs.FindNetByName(layerInLayerStack.Netname);
              if (netByName != null)
              {
                TMEArea tmeArea3 = null;
                for (int index4 = 1; index4 <= this.fAreas.Length - 1; ++index4)
                {
                  TMEArea fArea = this.fAreas[index4];
                  if (fArea != null && fArea.LayerId == layerInLayerStack.ConducitveLayerNumber && fArea.NetId < 0)
                  {
                    tmeArea3 = fArea;
                    tmeArea3.NetId = netByName.NetId;
                  }
                }
                // With no area to take the net, a new slot holding the route outline is appended.
                // The slot stays null if the route outline is missing.
                if (tmeArea3 == null)
                {
                  Array.Resize<TMEArea>(ref this.fAreas, this.fAreas.Length + 1);
                  TMEArea tmeArea1 = CreateAreaFromRouteOutline(mEReaderLayout);
                  this.fAreas[this.fAreas.Length - 1] = tmeArea1;
                  if (tmeArea1 != null)
                  {
                    tmeArea1.NetId = netByName.NetId;
                    tmeArea1.LayerId = layerInLayerStack.ConducitveLayerNumber;
                  }
                }
              }
            }
          }
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      TSection section10 = mEReaderLayout.FindSection("AreaProps");
      if (!MEReader.IsSectionEmpty(section10))
      {
        for (int index1 = 0; index1 <= section10.Data.Count - 1; ++index1)
        {
          TMEArea tmeArea = this.fAreas[section10.Data[index1].FIndex];
          if (tmeArea != null)
          {
            // Property indices are taken from the same section item, by position, through the
            // section indexer.
            section10[index1].AsIntegerArray(out numArray1);
            for (int index2 = 0; index2 <= numArray1.Length - 1; ++index2)
            {
              int index5 = numArray1[index2];
              tmeArea.AddProp(propDefs[index5]);
            }
          }
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      TSection section11 = mEReaderLayout.FindSection("AreaExtend");
      TSection section12 = mEReaderLayout.FindSection("AreaExtendNonViaTieProperties");
      TSection section13 = mEReaderLayout.FindSection("AreaExtendSmdTieProperties");
      TSection section14 = mEReaderLayout.FindSection("AreaExtendViaTieProperties");
      TSection section15 = mEReaderLayout.FindSection("AreaExtendHatch_width");
      TSection section16 = mEReaderLayout.FindSection("AreaExtendDiscardAreaBoxHeight");
      TSection section17 = mEReaderLayout.FindSection("AreaExtendDiscardAreaBoxWid");
      if (!MEReader.IsSectionEmpty(section11))
      {
        for (int index1 = 0; index1 <= section11.Data.Count - 1; ++index1)
        {
          TMEArea tmeArea = this.fAreas[section11.Data[index1].FIndex];
          if (tmeArea != null)
          {
            int fIndex = section11.Data[index1].FIndex;
            if (!MEReader.IsSectionEmpty(section11))
            {
              TDataItem tdataItem = section12?.FindDataItemByIndex(fIndex);
              if (tdataItem != null)
                tmeArea.ThTie = tdataItem.AsString();
            }
            if (!MEReader.IsSectionEmpty(section13))
            {
              TDataItem tdataItem = section13.FindDataItemByIndex(fIndex);
              if (tdataItem != null)
                tmeArea.SmdTie = tdataItem.AsString();
            }
            if (!MEReader.IsSectionEmpty(section14))
            {
              TDataItem tdataItem = section14.FindDataItemByIndex(fIndex);
              if (tdataItem != null)
                tmeArea.ViaTie = tdataItem.AsString();
            }
            if (!MEReader.IsSectionEmpty(section15))
            {
              TDataItem tdataItem = section15.FindDataItemByIndex(fIndex);
              if (tdataItem != null)
                tmeArea.HatchWidthEx = tdataItem.AsInteger();
            }
            if (!MEReader.IsSectionEmpty(section16))
            {
              TDataItem tdataItem = section16.FindDataItemByIndex(fIndex);
              if (tdataItem != null)
                tmeArea.DiscAreaBoxHei = tdataItem.AsInteger();
            }
            if (!MEReader.IsSectionEmpty(section17))
            {
              TDataItem tdataItem = section17.FindDataItemByIndex(fIndex);
              if (tdataItem != null)
                tmeArea.DiscAreaBoxWid = tdataItem.AsInteger();
            }
          }
        }
      }
      TranslateUtils.Gv_Handler.PercentInc(1);
      TranslateUtils.Gv_Handler.PercentEnd();
    }

    public void ImportToAD(IPCB_Board board, TMELayerDefs layerDefs, TMENetDefs netDefs, TMEPlanesAssign planesAssign)
    {
      TranslateUtils.Gv_Handler.StatusText1 = "Importing Copper Objects...";
      // The progress total is the count of items, but it moves only once per 100 items.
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

    public void MinXY(ref int minX, ref int minY)
    {
      // Slot 0 is skipped here, as it is in the net assignment.
      for (int index = 1; index <= this.fAreas.Length - 1; ++index)
      {
        TMEArea fArea = this.fAreas[index];
        if (fArea != null)
          fArea.MinXY(ref minX, ref minY);
      }
    }
  }

  private const sbyte cRouteOutlineID = 3;
  private const ushort cPlaneShapeMask = 32768;
  private const int cConductiveShapeMask = 65536;
  private const int cBalancingShapeMask = 131072;
  private const short cHatchVerticalMask = 256;
  private const short cHatchHorizontalMask = 512;
  private const short cHatchDiagSlashMask = 768;
  private const short cHatchDiagBackslashMask = 1024;
  private const short cHatchCrossMask = 1280;
  private const short cHatchDiagCrossMask = 1536;
  private const int cLayerMask = 65791;
  private const int cTearDropShapeMask = 67108864;

  /// <summary>
  /// Tested in order, so when several bits are set the plane bit wins, then conductive, teardrop
  /// and balancing. An attribute of exactly 0 is a hole; anything else is unknown and gets no area.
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

  private static MEPlanesAssign.TMEHatchPattern ClassifyHatchPattern(
    int areaAttribute)
  {
    MEPlanesAssign.TMEHatchPattern tmeHatchPattern = MEPlanesAssign.TMEHatchPattern.eMEHatchDefault;
    // Patterns are codes in bits 8 to 10, not independent flags. Larger codes are tested first
    // because they contain smaller ones: 1536 = 1024 | 512, and 1280 = 1024 | 256.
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
    // Unknown attributes return null, and callers leave that slot empty.
    if (tmeArea != null)
      tmeArea.HatchPattern = MEAreaDefs.ClassifyHatchPattern(areaAttribute);
    return tmeArea;
  }
}
