using System;



namespace Melnotro.Importers.Expedition
{
public static class MEViaDefs
{

	/// <summary>
	/// Bit 12 of the via attribute. Either this bit or bit 11 (fixed) marks the via as locked when
	/// it is imported.
	/// </summary>
	private const short cViaLockedMask = 0x1000;  //Is the via locked - value of 1 means locked
	private const short cViaFixedMask = 0x800;    //Is the via fixed - value of 1 means fixed

	private static bool IsViaLocked(int viaAttribute)
	{
    	return ((viaAttribute & cViaLockedMask) == cViaLockedMask);
	}

	private static bool IsViaFixed(int viaAttribute)
	{
    	return ((viaAttribute & cViaFixedMask) == cViaFixedMask);
	}

public class TMEViaDefs
{
	// Private fields.
	MEPin.TMEVia[] fVias;
	_Items items;


/// <summary>
/// Sizes the array so that the highest file index is a valid slot, then clears every slot. Index 0
/// stays unused unless the file uses it.
/// </summary>
private void InitializeVias(int maxViaIndex) 
{
	//IMPORTANT!: This method assumes that the fVias arrays does not contain
	//            any "live" values. Use only if this is the case.

    //Resize the Vias array based on what was actually read in from the MEReader
    System.Array.Resize(ref fVias, maxViaIndex + 1);
    for (int i = 0;i <= fVias.Length - 1;i++) 
	{
    	fVias[i] = null;
	}
}

// type TMEVia, read-only
private MEPin.TMEVia Get(int index) 
{
	return fVias[index];
}

// type TMEVia, read-write
private void Put(int index, MEPin.TMEVia text) 
{
	fVias[index] = text;
} 


private void ReadViaLocation(MEReader.TMEReader mEReaderLayout)
{
	MEPin.TMEVia tmpVia;

	MEReader.TSection tmpSection = mEReaderLayout.FindSection("ViaLocation");
	if (MEReader.IsSectionEmpty(tmpSection))
	{
    	return;
	}

	//Assumes the entries are sequenced so the last one will be the highest ones.
	InitializeVias(tmpSection.Data[tmpSection.Data.Count - 1].FIndex);

	//Populate the Vias array with valid objects
	for (int i = 0;i <= tmpSection.Data.Count - 1;i++) 
	{
    	tmpVia = new MEPin.TMEVia();
    	tmpVia.Location = tmpSection.Data[i].AsCoordPoint();
    	fVias[tmpSection.Data[i].FIndex] = tmpVia;
	}

}	// End of ReadViaLocation

private void ReadViaAttributes(MEReader.TMEReader mEReaderLayout)
{
	MEPin.TMEVia tmpVia;
		int viaAttribute;

	MEReader.TSection tmpSection = mEReaderLayout.FindSection("ViaAttributes");

	if (MEReader.IsSectionEmpty(tmpSection))
	{
    	return;
	}

	for (int i = 0;i <= tmpSection.Data.Count - 1;i++) 
	{
    	// Assumes ViaLocation already created a via for this index. An index with no location
    	// gives null here, and the assignment then throws.
    	tmpVia = fVias[tmpSection.Data[i].FIndex];
    	viaAttribute = tmpSection.Data[i].AsInteger();

    	tmpVia.Locked = (IsViaLocked(viaAttribute) | IsViaFixed(viaAttribute));
	}

} //End of ReadViaAttributes


private void ReadViaCmpId(MEReader.TMEReader mEReaderLayout, MEPcbCellDefs.TMEPcbCellDefs cellDefs )
{
	MEPin.TMEVia tmpVia;
	int cellId;

	MEReader.TSection tmpSection = mEReaderLayout.FindSection("ViaCmpId");

	if (MEReader.IsSectionEmpty(tmpSection))
	{
    	return;
	}

	for (int i = 0;i <= tmpSection.Data.Count - 1;i++) 
	{
    	tmpVia = fVias[tmpSection.Data[i].FIndex];
    	cellId = tmpSection.Data[i].AsInteger();
    	// A cell id of 0 or less means the via belongs to the board, not to a cell.
    	if (cellId > 0) 
		{
        	cellDefs[cellId].AddVia(tmpVia);
        	tmpVia.OwnerCellId = cellId;
    	}
	}

} //End of ReadViaCmpId

private void ReadViaLayerRange(MEReader.TMEReader mEReaderLayout)
{
	MEPin.TMEVia tmpVia;
	int iStartLayer = 0;
	int iEndLayer = 0;

	//Read all the via, in file order.
	MEReader.TSection tmpSection = mEReaderLayout.FindSection("ViaLayerRange");

	if (MEReader.IsSectionEmpty(tmpSection))
	{
    	return;
	}

	for (int i = 0; i <= tmpSection.Data.Count - 1; i++) 
	{
    	tmpVia = fVias[tmpSection.Data[i].FIndex];
    	tmpSection.Data[i].AsTwoIntegers(ref iStartLayer,ref iEndLayer);
    	tmpVia.StartLayer = iStartLayer;
    	tmpVia.EndLayer = iEndLayer;
	}
}	// End of ReadViaLayerRange

//Build Nets layers mapping via
private void ReadViaNets(MEReader.TMEReader mEReaderLayout, MENetDefs.TMENetDefs netDefs)
{
	MENet.TMENet tmpNet;
	int[] viaIndexes;

	//Read all the net -> via mapping.
	MEReader.TSection tmpSection = mEReaderLayout.FindSection("NetVias");

	if (MEReader.IsSectionEmpty(tmpSection))
	{
    	return;
	}

	//Loop throught all the net found.
	for (int i = 0; i <= tmpSection.Data.Count - 1; i++) 
	{
    	tmpNet = netDefs[tmpSection.Data[i].FIndex];

    	//Get all the via mapped.
    	tmpSection.Data[i].AsIntegerArray(out viaIndexes);

    	//Update all their net name.
    	for (int j = 0; j <= viaIndexes.Length - 1; j++)
		{
        	fVias[viaIndexes[j]].NetName = tmpNet.Name;
		}
	}

} //End of ReadViaNets 




/// <summary>
/// Leaves the table null when the section is empty. Callers must not index it in that case.
/// </summary>
private void ReadPadstackNameTable(MEReader.TMEReader mEReaderLayout, ref string[] padstackNameTable)
{

	MEReader.TSection tmpSection = mEReaderLayout.FindSection("OriginalPadStackName");

	if (MEReader.IsSectionEmpty(tmpSection))
	{
    	return;
	}

	//Set the size of the local array just as big as it needs to be
	System.Array.Resize(ref padstackNameTable, tmpSection.Data[tmpSection.Data.Count - 1].FIndex + 1);

	for (int i = 0;i <= tmpSection.Data.Count - 1;i++) 
	{
    	int localIndex = tmpSection[i].FIndex;
    	padstackNameTable[localIndex] = tmpSection.Data[i].AsString();
	}

} //End of ReadPadstackNameTable



private void ReadViaCurrentPadstack(MEReader.TMEReader mEReaderLayout, MEPadstack.TMEPadstackDefs padstackDefs)
{
	MEPin.TMEVia tmpVia;
	int viaIndex;

	string[] tmpPadstackNameTable = null;

	this.ReadPadstackNameTable(mEReaderLayout, ref tmpPadstackNameTable);

	//Read in the current padstack of each via, in file order.
	MEReader.TSection tmpSection = mEReaderLayout.FindSection("ViaCurrentPadStack");

	if (MEReader.IsSectionEmpty(tmpSection))
	{
    	return;
	}

	for (int i = 0;i <= tmpSection.Data.Count - 1;i++) 
	{
    	viaIndex = tmpSection[i].FIndex;
    	tmpVia = fVias[viaIndex];
    	int padstackNameTableIndex = tmpSection.Data[i].AsInteger();

    	// Index 0 means no padstack. Any positive index requires ReadPadstackNameTable to have
    	// filled the table.
    	if (padstackNameTableIndex > 0) 
		{
        	string curPadstackName = tmpPadstackNameTable[padstackNameTableIndex];

        	tmpVia.Padstack = padstackDefs.FindPadstackByName(curPadstackName);
        	// Only padstacks that vias actually use are flagged, which lets unused definitions be
        	// told apart.
        	if (tmpVia.Padstack != null) 
			{
            	tmpVia.Padstack.IsUsed = true;
        	}

    	}
	}

} // End of ReadViaCurrentPadstack



private void ReadViaProps(MEReader.TMEReader mEReaderLayout, MEPropDefs.TMEPropDefs propDefs)
{
	MEPin.TMEVia tmpVia;
	int[] tmpIndexes = null;   

	//Read in all the via properties, in file order.
	MEReader.TSection tmpSection = mEReaderLayout.FindSection("ViaProps");

	if (MEReader.IsSectionEmpty(tmpSection))
	{
    	return;
	}

	for (int i = 0;i <= tmpSection.Data.Count - 1;i++) 
	{
    	int viaIndex = tmpSection[i].FIndex;
    	tmpVia = fVias[viaIndex];

    	tmpSection.Data[i].AsIntegerArray(out tmpIndexes);

    	for (int j = 0;j <= tmpIndexes.Length - 1;j++) 
		{
        	int tmpPropIndex = tmpIndexes[j];
        	tmpVia.AddProp(propDefs[tmpPropIndex]);
        	// Each property is handed to a single via and its slot is cleared. A second reference
        	// to the same index then passes null to AddProp.
        	propDefs[tmpPropIndex] = null;
    	}
	}
} // End of ReadViaProps


public TMEViaDefs()
{
	TMEViaDefsInit();
	fVias = new MEPin.TMEVia[0];
}	// End of ViaDefs


public void CreateVias(
	MEReader.TMEReader mEReaderLayout, 
	MENetDefs.TMENetDefs netDefs, 
	MEPadstack.TMEPadstackDefs padstackDefs, 
	MEPropDefs.TMEPropDefs propDefs, 
	MEPcbCellDefs.TMEPcbCellDefs cellDefs)
{
	// Seven steps, one progress increment after each.
	TranslateUtils.Gv_Handler.PercentBegin(7);
	TranslateUtils.Gv_Handler.StatusText1 = "Analyzing Vias...";

	this.ReadViaLocation(mEReaderLayout);
	TranslateUtils.Gv_Handler.PercentInc(1);
	this.ReadViaAttributes(mEReaderLayout);
	TranslateUtils.Gv_Handler.PercentInc(1);
	// The read order matters. Location must come first because it creates the via objects that
	// every later reader fills in.
	this.ReadViaCurrentPadstack(mEReaderLayout, padstackDefs);
	TranslateUtils.Gv_Handler.PercentInc(1);
	this.ReadViaCmpId(mEReaderLayout, cellDefs);
	TranslateUtils.Gv_Handler.PercentInc(1);
	this.ReadViaLayerRange(mEReaderLayout);
	TranslateUtils.Gv_Handler.PercentInc(1);
	this.ReadViaNets(mEReaderLayout, netDefs);
	TranslateUtils.Gv_Handler.PercentInc(1);
	this.ReadViaProps(mEReaderLayout, propDefs);
	TranslateUtils.Gv_Handler.PercentInc(1);
	TranslateUtils.Gv_Handler.PercentEnd();

	// Vias owned by a cell were handed to that cell in ReadViaCmpId. Clearing them here means only
	// board-level vias are imported below.
	for (int i = 0;i <= fVias.Length - 1;i++) 
	{
    	//Remove cell's Via from our in-board Via list.
    	MEPin.TMEVia tmpVia = fVias[i];
    	if ((tmpVia != null) && (tmpVia.OwnerCellId != 0)) 
		{
        	fVias[i] = null;
    	}
	}
}	// End of ViaDefs.CreateVias


public void ImportToAD(
	RT_PCB.IPCB_Board board, 
	MELayerDefs.TMELayerDefs layerDefs, 
	MENetDefs.TMENetDefs netDefs,
	MEGraphicDefs.TMEGraphicDefs graphicDefs)
{
	TranslateUtils.Gv_Handler.StatusText1 = "Importing Vias...";

	TranslateUtils.Gv_Handler.PercentBegin(fVias.Length - 1);
	// Starts at 1, so slot 0 is never imported.
	for (int i = 1;i <= fVias.Length - 1;i++) 
	{
    	MEPin.TMEVia tmpVia = fVias[i];

    	//Copy into the board, only via (and not inside footprints).
    	if ((tmpVia != null) && (tmpVia.Padstack != null) && (tmpVia.OwnerCellId == 0)) 
		{
        	//Put the via onto the board
        	if (tmpVia.Padstack.PsType == MELibUtils.TMEPadstackType.eMEPadstackTypeVia) 
			{
            	//May not work write, since it's a via, not cell and is on a top or bottom layer
            	tmpVia.IsFlipped = false;
            	RT_PCB.IPCB_Via tmpAdVia = tmpVia.TranslateToVia(layerDefs, graphicDefs);
            	if (tmpAdVia != null) 
				{
                	tmpAdVia.SetState_LowLayer(Common.Utils.V7LayerHelper.ToTV7(layerDefs.GetADLayerFromConductiveLayer(tmpVia.StartLayer)));
                	tmpAdVia.SetState_HighLayer(Common.Utils.V7LayerHelper.ToTV7(layerDefs.GetADLayerFromConductiveLayer(tmpVia.EndLayer)));

                	MENet.TMENet tmpNet = netDefs.FindNetByName(tmpVia.NetName);
                	if (tmpNet != null) 
					{
                    	tmpAdVia.SetState_Net(tmpNet.ADNet);
                	}

                	board.AddPCBObject(tmpAdVia);

                	//Update the via name
                	//NOTE : "pad/via template" option in side the FPGA pins/via properties wizard.
                	if (MEImporterFile.Gv_Options.HandlePadViaTemplateNames) 
					{
                    	Common.Utils.ImporterUtil.UpdateTemplateName(board.GetState_PadViaLibrary(), tmpAdVia, tmpVia.Padstack.Name);
                	}
            	}

        	} 
			else 
			{
            	tmpVia.IsFlipped = ((tmpVia.StartLayer == tmpVia.EndLayer) 
					                && (layerDefs.BottomSignalLayer()?.ConducitveLayerNumber == tmpVia.StartLayer));
            	// A non-via padstack can turn into several pads. Each pad gets the same net and is
            	// added to the board.
            	System.Collections.Generic.List<RT_PCB.IPCB_Pad> tmpAdPads = tmpVia.TranslateToPad(layerDefs, graphicDefs);
            	if (tmpAdPads.Count > 0) 
				{
                	//Find the net and assign it as we go
                	MENet.TMENet tmpNet = netDefs.FindNetByName(tmpVia.NetName);
                	for (int j = 0, j_max = tmpAdPads.Count; j < j_max;j++) 
					{
                    	if (tmpNet != null) 
						{
                        	tmpAdPads[j].SetState_Net(tmpNet.ADNet);
                    	}

                    	board.AddPCBObject(tmpAdPads[j]);
                	}

                	// The template name is updated only when the padstack maps to exactly one pad.
                	if ((tmpAdPads.Count == 1) & (MEImporterFile.Gv_Options.HandlePadViaTemplateNames)) 
					{
                    	Common.Utils.ImporterUtil.UpdateTemplateName(board.GetState_PadViaLibrary(), tmpAdPads[0], tmpVia.Padstack.Name);
                	}

            	}
        	}

        	// Progress advances only for vias that pass the null, padstack and owner checks, so
        	// the bar may end before it is full.
        	TranslateUtils.Gv_Handler.PercentInc(1);
    	}

	}
	TranslateUtils.Gv_Handler.PercentEnd();

} // End of ViaDefs.ImportToAD

/// <summary>
/// Lowers minX and minY in place to cover every remaining via location. Callers must seed them with
/// their current minimum, or with a large value.
/// </summary>
public void MinXY(ref int minX, ref int minY)
{
	for (int i = 1;i <= fVias.Length - 1;i++) 
	{
    	MEPin.TMEVia tmpVia = fVias[i];
    	if (tmpVia != null) 
		{
        	if (tmpVia.Location.x < minX) 
			{
				minX = tmpVia.Location.x;
			}
			if (tmpVia.Location.y < minY) 
			{
				minY = tmpVia.Location.y;
			}
		}
	}
}


public int MaxViaIndex()
{
	return fVias.Length - 1;
}	// End of ViaDefs.MaxSize


/// <summary>
/// Returns a reference to the indexer wrapper, so callers share this instance rather than working
/// on a copy of the struct.
/// </summary>
public ref _Items Items { get { return ref items; } }

public MEPin.TMEVia this[int index] { get { return Get(index); } set { Put(index, value); } }

public struct _Items
{
	private readonly TMEViaDefs outer;

	public _Items(TMEViaDefs outer) 
	{
    	this.outer = outer;
	}

	// Read / write item by index.
	public MEPin.TMEVia this[int index] { get { return this.outer.Get(index); } set { this.outer.Put(index, value); } }
}
	
	// Initialization methods.
	protected void TMEViaDefsInit()
	{
		items = new _Items(this);
	}
}	// End of TMEViaDefs type
	
} //End of MEViaDefs
}
