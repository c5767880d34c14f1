/*
 * Builds and holds the layer tables for an Expedition library import and carries them onto a
 * board. User layers live in a 1-based array. Slots 1 to 12 are fixed assembly, placement outline,
 * insertion outline, ref designator, part name and 3D body layers set by InitDefaultLayers, and
 * slots from 13 on are extra layers appended from job preference and padstack readers. Signal
 * layers sit in a second 1-based array built by CreateSignalLayers. SetupLayers turns the fixed
 * slots into mechanical layer kinds and gives each extra layer a mechanical layer, ApplyLayerMap
 * replaces the board layer of every layer from a user layer map, and ImportToAD writes the kinds,
 * pairs and extra layer names onto the board. The fixed-slot accessors, SetupLayers and ImportToAD
 * all index slots 1 to 12, so InitDefaultLayers must run before them.
 */
using System;
using DXP;
using Melnotro;
using Melnotro.Importers.Common;
using RT_CAddAPI;
using RT_SYS;
using RT_Importer;
using RT_GEN;
using RT_EXTERNALLIB;
using RT_PCB;
using PCB;
using Melnotro.Importers.Expedition.Utils;

using Melnotro.Importers.Common.Utils;

namespace Melnotro.Importers.Expedition
{
/// <summary>
/// Serves as a container for the nested layer table class.
/// </summary>
public static class MELibMappableLayerDefs
{
///  **** start class TMELibMappableLayerDefs TMELibMappableLayerDefs TMELibMappableLayerDefs ****
public class TMELibMappableLayerDefs
 {
///  **** start class TMELibMappableLayerDefs private members ****
private MELayer.TMELayer[] fUserLayers;
/// <summary>
/// Signal layers by position, 1-based: slot 1 is the top layer, the last slot the bottom layer and
/// mid layers lie between; slot 0 is left empty.
/// </summary>
private MELayer.TMELayer[] fSignalLayers;
/// <summary>
/// Mechanical layer kind entries handed to the board; SetupLayers sizes it to 13 and fills entries
/// 0 to 11, leaving entry 12 at its default value.
/// </summary>
private TMechanicalLayerToKindItem[] fLayerMap;
/// <summary>
/// Writes a blank line and then one line per user layer from slot 1 on, naming the layer and its
/// assigned board layer; slot 0 is skipped because nothing fills it.
/// </summary>
private void LogUserLayerMapping()
{
  TranslateUtils.AddLogMessage("");
  {
    int ii;
	MELayer.TMELayer layer = null;
	for (ii = 1 ; ii <= fUserLayers.Length - 1; ii ++)
	{
	  layer = fUserLayers[ii];
	  TranslateUtils.AddLogMessage("User Layer \"" + layer.Name + "\" maps to " + layer.ADLayer);
	}
  }

}
///  **** end class TMELibMappableLayerDefs private members ****

///  **** start class TMELibMappableLayerDefs public members ****
public TMELibMappableLayerDefs()
{
  // All three arrays start empty, so both counts report -1 and every loop over layers does nothing
  // until layers are created; a fixed-slot accessor called now would throw for an index out of
  // range.
  fUserLayers = new MELayer.TMELayer[0];
  fSignalLayers = new MELayer.TMELayer[0];
  fLayerMap = new TMechanicalLayerToKindItem[0];
}
public V7_Layer TopAssemblyADLayer()
{
  V7_Layer result;
  // Slot 1 holds the top assembly layer set by InitDefaultLayers; the accessors below read slots 2
  // to 12 the same way.
  result = fUserLayers[1].ADLayer;

  return result;
}
public V7_Layer BottomAssemblyADLayer()
{
  V7_Layer result;
  result = fUserLayers[2].ADLayer;

  return result;
}
public V7_Layer TopInsertionADLayer()
{
  V7_Layer result;
  // Insertion outlines are slots 5 and 6, after the placement outline slots 3 and 4.
  result = fUserLayers[5].ADLayer;

  return result;
}
public V7_Layer BottomInsertionADLayer()
{
  V7_Layer result;
  result = fUserLayers[6].ADLayer;

  return result;
}
public V7_Layer TopPlacementOutlineADLayer()
{
  V7_Layer result;
  result = fUserLayers[3].ADLayer;

  return result;
}
public V7_Layer BottomPlacementOutlineADLayer()
{
  V7_Layer result;
  // Reads slot 4, the bottom placement outline.
  result = fUserLayers[4].ADLayer;

  return result;
}
public V7_Layer RefDesignatorTopADLayer()
{
  V7_Layer result;
  result = fUserLayers[7].ADLayer;

  return result;
}
public V7_Layer RefDesignatorBottomADLayer()
{
  V7_Layer result;
  result = fUserLayers[8].ADLayer;

  return result;
}
public V7_Layer RefValueTopADLayer()
{
  V7_Layer result;
  // Slots 9 and 10 are created as the top and bottom part name layers, and SetupLayers maps them
  // to the value kinds.
  result = fUserLayers[9].ADLayer;

  return result;
}
public V7_Layer RefValueBottomADLayer()
{
  V7_Layer result;
  result = fUserLayers[10].ADLayer;

  return result;
}
public V7_Layer Top3DBodyLayer() 
{ 
  V7_Layer result; 
  result = fUserLayers[11].ADLayer; 

  return result; 
} 
public V7_Layer Bottom3DBodyLayer() 
{ 
  V7_Layer result; 
  result = fUserLayers[12].ADLayer; 

  return result; 
} 
/// <summary>
/// Sizes the user array to 13 and fills slots 1 to 12, each named after its description and mapped
/// to mechanical layers 1 to 12 in the same order. Slot 0 stays null, and any extra layers already
/// present past slot 12 are cut off by the resize.
/// </summary>
public void InitDefaultLayers()
{
  //  - setup  user layers
  Array.Resize<MELayer.TMELayer>(ref fUserLayers, 13);

  MELayer.TMELayer newlayer = new MELayer.TMELayer("Top Assembly");
  newlayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
  // Name starts out equal to the description; GetADLayerByUserLayerName searches both fields.
  newlayer.Name = newlayer.Description;
  newlayer.ADLayer = V7LayerHelper.ToV7(TV6_Layer.eMechanical1);
  fUserLayers[1] = newlayer;

  newlayer = new MELayer.TMELayer("Bottom Assembly");
  newlayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
  newlayer.Name = newlayer.Description;
  newlayer.ADLayer = V7LayerHelper.ToV7(TV6_Layer.eMechanical2);
  fUserLayers[2] = newlayer;

  newlayer = new MELayer.TMELayer("Placement Outline Top");
  newlayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
  newlayer.Name = newlayer.Description;
  newlayer.ADLayer = V7LayerHelper.ToV7(TV6_Layer.eMechanical3);
  fUserLayers[3] = newlayer;

  newlayer = new MELayer.TMELayer("Placement Outline Bottom");
  newlayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
  newlayer.Name = newlayer.Description;
  newlayer.ADLayer = V7LayerHelper.ToV7(TV6_Layer.eMechanical4);
  fUserLayers[4] = newlayer;

  newlayer = new MELayer.TMELayer("Insertion Outlines Top");
  newlayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
  newlayer.Name = newlayer.Description;
  newlayer.ADLayer = V7LayerHelper.ToV7(TV6_Layer.eV6_Mechanical5);
  fUserLayers[5] = newlayer;

  newlayer = new MELayer.TMELayer("Insertion Outlines Bottom");
  newlayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
  newlayer.Name = newlayer.Description;
  newlayer.ADLayer = V7LayerHelper.ToV7(TV6_Layer.eV6_Mechanical6);
  fUserLayers[6] = newlayer;

  newlayer = new MELayer.TMELayer("Top Ref Designator");
  newlayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
  newlayer.Name = newlayer.Description;
  newlayer.ADLayer = V7LayerHelper.ToV7(TV6_Layer.eV6_Mechanical7);
  fUserLayers[7] = newlayer;

  newlayer = new MELayer.TMELayer("Bottom Ref Designator");
  newlayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
  newlayer.Name = newlayer.Description;
  newlayer.ADLayer = V7LayerHelper.ToV7(TV6_Layer.eV6_Mechanical8);
  fUserLayers[8] = newlayer;

  newlayer = new MELayer.TMELayer("Top Part Name");
  newlayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
  newlayer.Name = newlayer.Description;
  newlayer.ADLayer = V7LayerHelper.ToV7(TV6_Layer.eV6_Mechanical9);
  fUserLayers[9] = newlayer;

  newlayer = new MELayer.TMELayer("Bottom Part Name");
  newlayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
  newlayer.Name = newlayer.Description;
  newlayer.ADLayer = V7LayerHelper.ToV7(TV6_Layer.eV6_Mechanical10);
  fUserLayers[10] = newlayer;

  newlayer = new MELayer.TMELayer("Top 3D Body");
  newlayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
  newlayer.Name = newlayer.Description;
  newlayer.ADLayer = V7LayerHelper.ToV7(TV6_Layer.eV6_Mechanical11); 
  fUserLayers[11] = newlayer; 

  newlayer = new MELayer.TMELayer("Bottom 3D Body");
  newlayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
  newlayer.Name = newlayer.Description;
  newlayer.ADLayer = V7LayerHelper.ToV7(TV6_Layer.eV6_Mechanical12); 
  fUserLayers[12] = newlayer;
}
/// <summary>
/// Sizes the array to numSignalLayers + 1 and fills slot 1 with the top layer, slots 2 to
/// numSignalLayers - 1 with mid layers and the last slot with the bottom layer. For 4 layers: Top
/// Layer in slot 1, Mid Layer1 in slot 2, Mid Layer2 in slot 3, Bottom Layer in slot 4. With 1
/// layer the bottom layer overwrites the top layer in slot 1.
/// </summary>
public void CreateSignalLayers( int numSignalLayers)
{
  //  - setup signal layers
  Array.Resize<MELayer.TMELayer>(ref fSignalLayers, numSignalLayers + 1);

  MELayer.TMELayer newlayer = new MELayer.TMELayer("Top Layer");
  newlayer.LayerType = MELayer.TMELayerType.eMESignalLayer;
  newlayer.Name = newlayer.Description;
  newlayer.ADLayer = V7LayerHelper.ToV7(TV6_Layer.eTopLayer);
  
  if (numSignalLayers > 0)
  {
    // With a count of zero the array has a single slot, so writing slot 1 would throw.
    fSignalLayers[1] = newlayer;
  }

  //  - and add the remaining signal layers
  {
    int ii = 1;
    int lastIndex = numSignalLayers - 2;
    if (ii <= lastIndex)
    {
      //  - double cast required to suppress warning
      do {
        newlayer = new MELayer.TMELayer("Mid Layer" + Convert.ToString(ii));
        newlayer.LayerType = MELayer.TMELayerType.eMESignalLayer;
        newlayer.Name = newlayer.Description;
        // The board layer comes from casting ii + 1 to the layer enumeration, so Mid Layer k gets
        // enumeration value k + 1, matching its slot.
        newlayer.ADLayer = V7LayerHelper.ToV7((TV6_Layer) ((byte) (ii + 1)));
        fSignalLayers[ii + 1] = newlayer;
        if (ii == lastIndex) break;
        ++ii;
      } while(true);
    }
  }

  newlayer = new MELayer.TMELayer("Bottom Layer");
  newlayer.LayerType = MELayer.TMELayerType.eMESignalLayer;
  newlayer.Name = newlayer.Description;
  newlayer.ADLayer = V7LayerHelper.ToV7(TV6_Layer.eBottomLayer);
  fSignalLayers[numSignalLayers] = newlayer;
}
/// <summary>
/// Appends one user layer for each name in the UserLayerName section that finds an entry in
/// UserLayerNumber, and records that number under the reader's file name. The count is the smaller
/// of the two section sizes, or zero if either section is missing. The array grows by the full
/// count first and is then trimmed to the layers actually added. With 13 slots and 3 names and 3
/// numbers of which only 2 names find a number, it grows to 16 and ends at 15. Names are not
/// checked against existing layers; SetupLayers later lets duplicates share one board layer.
/// </summary>
public void AppendLayers(MEReader.TMEReader aMEReaderJobPrefs)
{
  // New layers go after every existing slot.
  int i = fUserLayers.Length;
  MEReader.TSection ls_names = aMEReaderJobPrefs.FindSection("UserLayerName");
  MEReader.TSection ls_number = aMEReaderJobPrefs.FindSection("UserLayerNumber");
  int count = (ls_names != null) ? ls_names.Data.Count : 0;
  //  - this should not occur
  if (count != 0)
  {
    if (ls_number != null)
      count = Math.Min(count, ls_number.Data.Count);
    else
      count = 0;
  }
  if (count != 0)
  {
    Array.Resize<MELayer.TMELayer>(ref fUserLayers, fUserLayers.Length + count);
    int ii = 0;
    int lastIndex = count - 1;
    if (ii <= lastIndex)
    {
      do {
        // The number is found through the name item's index, not through its position; only the
        // first count names are tried.
        MEReader.TDataItem dataItem1 = ((ls_number != null) ? ls_number.FindDataItemByIndex(ls_names.Data[ii].FIndex) : null);
        if (dataItem1 != null)
        {
          MELayer.TMELayer newlayer = new MELayer.TMELayer(ls_names.Data[ii].AsString());
          newlayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
          newlayer.Name = newlayer.Description;
          newlayer.UserLayerNumber[aMEReaderJobPrefs.FileName]
           = dataItem1.AsInteger();
          fUserLayers[i] = newlayer;
          i++;
        }
        if (ii == lastIndex) break;
        ++ii;
      } while(true);
    }
    //  - drop the slots of names without a layer number
    Array.Resize<MELayer.TMELayer>(ref fUserLayers, i);
  }
}
/// <summary>
/// Appends one user layer for each non-empty LayerInfoName entry whose text matches no existing
/// layer name or description, including layers added earlier in this same loop, so a repeated name
/// adds a single layer. The array grows one slot per added layer.
/// </summary>
public void AppendPadstackLayers(MEReader.TMEReader aMEReaderPadstack)
{
  int i = fUserLayers.Length;
  MEReader.TSection ls_layerinfo = aMEReaderPadstack.FindSection("LayerInfoName");
  int count = (ls_layerinfo != null) ? ls_layerinfo.Data.Count : 0;
  if (count > 0)
  {
    int ii = 0;
    int lastIndex = count - 1;
    if (ii <= lastIndex)
    {
      do {
        string layername = ls_layerinfo.Data[ii].AsString();
        if (!(String.IsNullOrEmpty(layername)) && GetADLayerByUserLayerName(layername) == null)
        {
          MELayer.TMELayer newlayer =  new MELayer.TMELayer(layername);
          newlayer.LayerType = MELayer.TMELayerType.eMEUserLayer;
          newlayer.Name = newlayer.Description;
          //  - "minus 1", because we're adding a layer to the array
          newlayer.UserLayerNumber[aMEReaderPadstack.FileName] = fUserLayers.Length - 1;
          Array.Resize<MELayer.TMELayer>(ref fUserLayers, fUserLayers.Length + 1);
          fUserLayers[i] = newlayer;
          i++;
        }
        if (ii == lastIndex) break;
        ++ii;
      } while(true);
    }
  }
}
/// <summary>
/// Pairs fixed slots 1 to 12 with mechanical layer kinds in entries 0 to 11, then gives each extra
/// layer from slot 13 on a board layer. An extra layer takes the board layer of the first earlier
/// extra layer whose name matches by StringUtils.SameText; otherwise it gets the mechanical layer
/// whose number equals its slot. Slots 13 "Fab", 14 "Silk" and 15 "Fab" get mechanical 13, 14 and
/// 13.
/// </summary>
public void SetupLayers()
//  - collate signal layers, user layers
{
  Array.Resize<TMechanicalLayerToKindItem>(ref fLayerMap, 13);
  fLayerMap[0] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[1].ADLayer, TMechanicalLayerKind.mlAssemblyTop);
		// We have a new layer type as of 6.9 called Assembly which is the correct mapping for ME assembly
  fLayerMap[1] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[2].ADLayer, TMechanicalLayerKind.mlAssemblyBottom);
		// We have a new layer type as of 6.9 called Assembly which is the correct mapping for ME assembly
  fLayerMap[2] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[3].ADLayer, TMechanicalLayerKind.mlCourtyardTop);
  fLayerMap[3] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[4].ADLayer, TMechanicalLayerKind.mlCourtyardBottom);
  fLayerMap[4] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[5].ADLayer, TMechanicalLayerKind.mlComponentOutlineTop);
  fLayerMap[5] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[6].ADLayer, TMechanicalLayerKind.mlComponentOutlineBottom);
  fLayerMap[6] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[7].ADLayer, TMechanicalLayerKind.mlDesignatorTop);
  fLayerMap[7] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[8].ADLayer, TMechanicalLayerKind.mlDesignatorBottom);
		// Expedition ref value needs to map to Top/Bottom Value, not Part Number
  fLayerMap[8] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[9].ADLayer, TMechanicalLayerKind.mlValueTop);
  fLayerMap[9] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[10].ADLayer, TMechanicalLayerKind.mlValueBottom);

  // The 3D body slots take entries 10 and 11.
  fLayerMap[10] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[11].ADLayer, TMechanicalLayerKind.ml3DBodyTop);
  fLayerMap[11] = V7LayerHelper.CreateMechanicalLayerToKindItem(fUserLayers[12].ADLayer, TMechanicalLayerKind.ml3DBodyBottom);
		// Set up extra (free) user layers

  {
    int ii = 13;
    int lastIndex = fUserLayers.Length - 1;
    if (ii <= lastIndex)
    {
      MELayer.TMELayer layer = null;
      do {
        // The board layer is reset to the default partition before the search, so any assignment
        // made earlier, such as by ApplyLayerMap, is dropped here.
        layer = fUserLayers[ii];
        //  - initially try and assign to 'none'
        layer.ADLayer = V7LayerHelper.ToV7(default(TLayerPartition));

        //  - find a unique name
        //  - search the used Free User Layers
        int jj = 13;
        // Only extra layers before this one are searched, so the first of a group of same-named
        // layers falls through to its own new mechanical layer.
        int searchEnd = ii;
        if (jj < searchEnd)
        {
          do {
            if (StringUtils.SameText(fUserLayers[jj].Name, layer.Name))
            {
              layer.ADLayer = fUserLayers[jj].ADLayer;
              break;
            }
            ++jj;
          } while(jj < searchEnd);
        }

        //  - no matching Free User Layer used yet 
        if (layer.ADLayer.LayerPartition() == 0)
        {
          //  - allocate a new mechanical layer
          layer.ADLayer = V7_Layer.MechanicalLayer(((ulong) ii));
        }
        if (ii == lastIndex) break;
        ++ii;
      } while(true);
    }
  }
}
/// <summary>
/// Writes the prepared layers onto the board inside a log section titled Layer Stackup. It logs the
/// mapping, applies the mechanical kind table if it has entries, adds four mechanical pairs, then
/// names and shows the extra layers. Each slot's board layer must already be set, by SetupLayers or
/// ApplyLayerMap.
/// </summary>
public void ImportToAD(IPCB_Board board)
{
  TranslateUtils.BeginLogSection();

  LogUserLayerMapping();

  //  - setup mechanical layers
  if (fLayerMap != null && fLayerMap.Length > 0)
    board.SetMechanicalLayerKindMapping(fLayerMap);
  
  // Pairs are added for assembly, placement outline as courtyard, insertion outline as component
  // outline, and 3D body; designator and value layers get no pair.
  IPCB_MechanicalLayerPairs pairs = board.GetState_MechanicalPairs();
  pairs.SetState_LayerPairKind(pairs.AddPair(V7LayerHelper.ToTV7(fUserLayers[1].ADLayer), V7LayerHelper.ToTV7(fUserLayers[2].ADLayer)), TMechanicalLayerPairKind.mlpAssembly);
  pairs.SetState_LayerPairKind(pairs.AddPair(V7LayerHelper.ToTV7(fUserLayers[3].ADLayer), V7LayerHelper.ToTV7(fUserLayers[4].ADLayer)), TMechanicalLayerPairKind.mlpCourtyard);
  pairs.SetState_LayerPairKind(pairs.AddPair(V7LayerHelper.ToTV7(fUserLayers[5].ADLayer), V7LayerHelper.ToTV7(fUserLayers[6].ADLayer)), TMechanicalLayerPairKind.mlpComponentOutline);
  pairs.SetState_LayerPairKind(pairs.AddPair(V7LayerHelper.ToTV7(fUserLayers[11].ADLayer), V7LayerHelper.ToTV7(fUserLayers[12].ADLayer)), TMechanicalLayerPairKind.mlp3DBody);

  {
    int ii = 13;
    int lastIndex = fUserLayers.Length - 1;
    if (ii <= lastIndex)
    {
      MELayer.TMELayer layer = null;
      V7_Layer v7_layer;
      IPCB_LayerObject_V7 v7_layerobject = null;
      do {
        layer = fUserLayers[ii];
        v7_layer = layer.ADLayer;
        // Layers with partition 0 are skipped, and so are board layers already marked used.
        // Because same-named extra layers share one board layer, only the first of them names it;
        // the rest find it already used.
        if ((v7_layer.LayerPartition() != 0) && !(board.GetState_LayerIsUsed(V7LayerHelper.ToTV7(v7_layer))))
        {
          v7_layerobject = board.GetState_LayerStack_V7().GetState_LayerObject_V7(V7LayerHelper.ToTV7(v7_layer));
          // Only a mechanical layer object is enabled; other layer kinds set through ApplyLayerMap
          // are only renamed, marked used and shown.
          if (v7_layer.IsMechanicalLayer())
          {
            if (v7_layerobject is IPCB_MechanicalLayer)
            {
              (v7_layerobject as IPCB_MechanicalLayer).SetState_MechLayerEnabled(true);
            }
          }
          v7_layerobject.SetState_LayerName(layer.Name);
          board.SetState_LayerIsUsed(V7LayerHelper.ToTV7(v7_layer), true);
          board.SetState_LayerIsDisplayed(V7LayerHelper.ToTV7(v7_layer), true);
        }
        if (ii == lastIndex) break;
        ++ii;
      } while(true);
    }
  }
  TranslateUtils.EndLogSection("Layer Stackup");
}
/// <summary>
/// Resolves a cell graphic layer to a board layer. Assembly, placement outline, ref designator and
/// ref value go to their top-side slot, and assembly bottom goes to bottom assembly. User
/// non-signal layers are matched by user layer number, and the first match from slot 1 wins. Any
/// other kind, or a number with no match, returns the layer built from the default partition.
/// </summary>
public V7_Layer GetADLayerFromNonSignalLayer(MELibUtils.TMECellGraphicLayer aMELayer, int aUserLayerNum)
{
  MELayer.TMELayer tempLayer = null;
  V7_Layer result = V7LayerHelper.ToV7(default(TLayerPartition));
  switch (aMELayer)
  {
    case MELibUtils.TMECellGraphicLayer.eMELayerAssembly:
      result = TopAssemblyADLayer();
      break;
    case MELibUtils.TMECellGraphicLayer.eMELayerAssemblyBottom:
      result = BottomAssemblyADLayer();
      break;
    case MELibUtils.TMECellGraphicLayer.eMELayerPlacementOutline:
      result = TopPlacementOutlineADLayer();
      break;
    case MELibUtils.TMECellGraphicLayer.eMELayerRefDesignator:
      result = RefDesignatorTopADLayer();
      break;
    case MELibUtils.TMECellGraphicLayer.eMELayerRefValue:
      result = RefValueTopADLayer();
      break;
    case MELibUtils.TMECellGraphicLayer.eMELayerUserNonSignal:
      {
        int ii = 1;
        int lastIndex = fUserLayers.Length - 1;
        if (ii <= lastIndex)
        {
          do {
            tempLayer = fUserLayers[ii];
            // The number compared is the one stored under MELibGlobals.Gv_CurrentLibraryPath, so
            // only numbers recorded for the current library file can match; the fixed slots 1 to
            // 12 are checked too.
            if (tempLayer.UserLayerNumber[MELibGlobals.Gv_CurrentLibraryPath] == aUserLayerNum)
            {
              result = tempLayer.ADLayer;
              break;
            }
            if (ii == lastIndex) break;
            ++ii;
          } while(true);
        }
      }
      break;
  }
  return result;
}
/// <summary>
/// Finds a user layer by name, and only if no name matches, by description, each pass in slot order
/// from 1; it returns null when neither matches. A later layer matched by name therefore wins over
/// an earlier one that matches only by description.
/// </summary>
public MELayer.TMELayer GetADLayerByUserLayerName(string aLayerName)
{
  MELayer.TMELayer result = null;
  {
int ii = 1;
    int lastIndex = fUserLayers.Length - 1;
    if (ii <= lastIndex)
    {
      MELayer.TMELayer tempLayer = null;
      do {
        tempLayer = fUserLayers[ii];
        if (StringUtils.SameText(tempLayer.Name, aLayerName))
        {
          result = tempLayer;
          return result;
        }
        if (ii == lastIndex) break;
        ++ii;
      } while(true);
    }
  }
  {
  int ii = 1;
    int lastIndex = fUserLayers.Length - 1;
    if (ii <= lastIndex)
    {
      MELayer.TMELayer tempLayer = null;
      do {
        tempLayer = fUserLayers[ii];
        if (StringUtils.SameText(tempLayer.Description, aLayerName))
        {
          result = tempLayer;
          return result;
        }
        if (ii == lastIndex) break;
        ++ii;
      } while(true);
    }
  }
  return result;
}
/// <summary>
/// Slot 0 is unused, so the count is the length minus one: -1 before any layer exists, 12 after
/// InitDefaultLayers alone.
/// </summary>
public int UserLayerCount()
{
  int result = 0;
  result = fUserLayers.Length - 1;
  return result;
}
public MELayer.TMELayer GetUserLayer(int i)
{
  MELayer.TMELayer result = null;
  // Returns null for slot 0 and for indexes out of range instead of throwing.
  if (i >= 1 && i <= fUserLayers.Length - 1)
  {
    result = fUserLayers[i];
  }
  return result;
}
/// <summary>
/// Replaces the board layer of every signal layer and then every user layer with the enabled
/// mapping found by the layer's name. A missing or disabled mapping sets the layer built from the
/// default partition, which OutputLogFileMessages reports as omitted when its partition is 0.
/// </summary>
public void ApplyLayerMap(ILayerMap layerMap)
{
  int i;
  IImporterLayerMapping mapping;
  MELayer.TMELayer layer;
  i = 1;
  int lastSignalLayer = SignalLayerCount();
  if (i <= lastSignalLayer)
  {
    do {
      layer = GetSignalLayer(i);
      // Lookup is by name, so two layers with the same name receive the same mapping.
      mapping = (IImporterLayerMapping)layerMap.FindMappingByName(layer.Name);
      if (mapping != null && mapping.Get_LayerEnabled())
      {
        layer.ADLayer = V7LayerHelper.ToV7(mapping.Get_MappedPCBLayer_V7());
      }
      else
      {
        layer.ADLayer = V7LayerHelper.ToV7(default(TLayerPartition));
      }
      if (i == lastSignalLayer) break;
      ++i;
    } while(true);
  }
  i = 1;
  int lastUserLayer = UserLayerCount();
  if (i <= lastUserLayer)
  {
    do {
      layer = GetUserLayer(i);
      mapping = (IImporterLayerMapping)layerMap.FindMappingByName(layer.Name);
      if (mapping != null && mapping.Get_LayerEnabled())
      {
        layer.ADLayer = V7LayerHelper.ToV7(mapping.Get_MappedPCBLayer_V7());
      }
      else
      {
        layer.ADLayer = V7LayerHelper.ToV7(default(TLayerPartition));
      }
      if (i == lastUserLayer) break;
      ++i;
    } while(true);
  }
}
/// <summary>
/// Writes one line per user layer into the current log section, between blank lines, or writes
/// nothing when there is no section. A layer whose partition is 0 is reported as omitted; otherwise
/// its board layer is named.
/// </summary>
public void OutputLogFileMessages()
{
  ILogSection logSection = TranslateUtils.GetLogSection();
  if (logSection == null)
    return;
  logSection.AddLogMessage("");
  {
    int ii = 1;
    int lastIndex = fUserLayers.Length - 1;
    if (ii <= lastIndex)
    {
      do {
        string loglayername;
        if (ii <= 3) // User layers 1,2 are Top/Bottom Assembly, 3 Top Placement outline
          loglayername = "Expedition layer";
        else
          loglayername = "Expedition user layer";
        MELayer.TMELayer layer = fUserLayers[ii];
        if (layer.ADLayer.LayerPartition() == 0)
        {
          loglayername += " \"" + layer.Name + "\" is not assigned to an Melnotro Designer layer.  Layer is omitted.";
        }
        else
        {
          loglayername += " \"" + layer.Name + "\" is assigned to Melnotro Designer layer " + layer.ADLayer + ".";
        }
        logSection.AddLogMessage(loglayername);
        if (ii == lastIndex) break;
        ++ii;
      } while(true);
    }
  }
  logSection.AddLogMessage("");
}

/// <summary>
/// Counts from slot 1, as UserLayerCount does: 4 signal layers give an array of 5 and a count of 4.
/// </summary>
public int SignalLayerCount()
{
  int result = 0;
  result = fSignalLayers.Length - 1;
  return result;
}
public MELayer.TMELayer GetSignalLayer(int i)
{
  MELayer.TMELayer result = null;
  if (i >= 1 && i <= fSignalLayers.Length - 1)
  {
    result = fSignalLayers[i];
  }
  return result;
}
///  **** end class TMELibMappableLayerDefs public members ****
}
///  **** end class TMELibMappableLayerDefs TMELibMappableLayerDefs TMELibMappableLayerDefs ****
}
}
