/*
 * Builds a per-cell table from a central library reader and then fills in height and
 * underside-space values from a part database reader. CreateCellInfo must run first, because it
 * creates the entries and sets the part names that AddPartDBInfo uses to find cells. Both methods
 * link sections through row indexes: an item's FIndex is its row, and an integer or integer-array
 * value points to rows in another section. The GetCellInfo overloads are linear searches over the
 * shared list that return the first match or null.
 */
using System;
using System.Collections.Generic;
using System.IO;

using DXP;
using static Melnotro.Importers.Expedition.MEReader;

namespace Melnotro.Importers.Expedition
{
	public static class MECentLibCellInfo
	{
		/// <summary>
		/// One cell's record; the part fields stay empty and the two integers keep their unset
		/// marker unless the matching source rows exist.
		/// </summary>
		public class TMECentLibCellInfo
		{
			/// <summary>
			/// Row index of the cell in the CellName section; PartitionCells and PartCells refer to
			/// cells by this value.
			/// </summary>
			public int FCentralLibDbId;
			public string FCellName = "";
			public string FCellDbFilePath = "";
			public string FPartType = "";
			public string FPartName = "";
			public string FPartNumber = "";
			public string FPartLabel = "";
			public string FPartDesc = "";
			/// <summary>
			/// Height and underside space start at -2147483647, which AddPartDBInfo treats as "not
			/// yet set".
			/// </summary>
			public int FPartHeight;
			public int FPartUnderSpc;
		}

		public class TMECentLibCellInfoDefs
		{
			/// <summary>
			/// Shared by all methods; CreateCellInfo replaces its contents and the other methods
			/// read or update the entries in place.
			/// </summary>
			private List<TMECentLibCellInfo> fCellInfoList = new List<TMECentLibCellInfo>();

			/// <summary>
			/// Returns without touching the list if any of the five linking sections is missing;
			/// the five part-text sections are optional and only leave their fields empty.
			/// </summary>
			public void CreateCellInfo(TMEReader aReaderCentLib)
			{
				TSection lSectionCell, lSectionPartitionCells, lSectionCellPartition, lSectionPartitionName, lSectionPartCells;
				TSection lSectionPartType, lSectionPartName, lSectionPartNumber, lSectionPartLabel, lSectionPartDesc;
                TDataItem lDataItem;
                int i, j, lRow;
                int[] lArr = null;

                string baseDir;

                lSectionCell               = aReaderCentLib.FindSection("CellName");
                lSectionPartitionCells     = aReaderCentLib.FindSection("PartitionCells");
                lSectionCellPartition      = aReaderCentLib.FindSection("CellPartition");
                lSectionPartitionName      = aReaderCentLib.FindSection("PartitionName");
                lSectionPartCells          = aReaderCentLib.FindSection("PartCells");
                lSectionPartType           = aReaderCentLib.FindSection("PartType");
                lSectionPartName           = aReaderCentLib.FindSection("PartName");
                lSectionPartNumber         = aReaderCentLib.FindSection("PartNumber");
                lSectionPartLabel          = aReaderCentLib.FindSection("PartLabel");
                lSectionPartDesc           = aReaderCentLib.FindSection("PartDesc");
                
                if (  (lSectionCell == null) || (lSectionPartitionCells == null) || (lSectionCellPartition == null)
                   || (lSectionPartitionName == null) || (lSectionPartCells == null)
                   )
                    return;

				// get basedir for cell.db file
				baseDir = DXP.StringUtils.Unnull(System.IO.Path.GetDirectoryName(aReaderCentLib.FileName));

				// The list is cleared so that fCellInfoList[i] below is the entry just added for
				// CellName item i.
				fCellInfoList.Clear();

                for (i = 0; i <= lSectionCell.Data.Count - 1; i++)
                {
					fCellInfoList.Add(new MECentLibCellInfo.TMECentLibCellInfo());
					fCellInfoList[i].FCentralLibDbId  = lSectionCell.Items[i].FIndex;
					fCellInfoList[i].FCellName        = lSectionCell.Items[i].AsString();
					fCellInfoList[i].FCellDbFilePath  = "";
					fCellInfoList[i].FPartType        = "";
					fCellInfoList[i].FPartName        = "";
					fCellInfoList[i].FPartNumber      = "";
					fCellInfoList[i].FPartLabel       = "";
					fCellInfoList[i].FPartDesc        = "";
					// Marks the value as unset; AddPartDBInfo stops scanning a part's properties
					// once both marked values are replaced.
					fCellInfoList[i].FPartHeight      = -2147483647;
					fCellInfoList[i].FPartUnderSpc    = -2147483647;
                    
                    // Resolves the cell's file path. For example, cell row 7 → PartitionCells row
                    // 7 = [3] → CellPartition row 3 = 12 → PartitionName row 12 = "lib/cells.db"
                    // gives baseDir\lib\cells.db.
                    lDataItem = lSectionPartitionCells.FindDataItemByIndex(fCellInfoList[i].FCentralLibDbId);
                    if (lDataItem != null)
                    {
                        lDataItem.AsIntegerArray(out lArr);
                        for (j = 0; j <= lArr.Length - 1; j++)
                        {
                            lDataItem = lSectionCellPartition.FindDataItemByIndex(lArr[j]);
                            if (lDataItem != null)
                            {
                                lDataItem = lSectionPartitionName.FindDataItemByIndex(lDataItem.AsInteger());
                                if (lDataItem != null)
                                {
                                    // With several partitions, each resolved one overwrites the
                                    // path, so the last one in the array wins.
                                    fCellInfoList[i].FCellDbFilePath = System.IO.Path.Combine(baseDir, lDataItem.AsString().Replace("/", "\\"));
                                }
                            }
                        }
                    }
                }

				// Each PartCells row lists the cell ids that use the part; the part's texts come
				// from the same row in the optional sections.
				for (i = 0; i <= lSectionPartCells.Data.Count - 1; i++)
				{
					// The texts are looked up by this row's FIndex, not by the loop position i.
					lRow = lSectionPartCells.Items[i].FIndex;
					lSectionPartCells.Items[i].AsIntegerArray(out lArr);

					for (j = 0; j <= lArr.Length - 1; j++)
					{
						int lCentralLibDbId = lArr[j];
						// Ids with no created cell are skipped; if a cell appears in several part
						// rows, later rows overwrite the texts they provide.
						TMECentLibCellInfo lCellInfo = GetCellInfo(lCentralLibDbId);
						if (lCellInfo != null)
						{
							if (lSectionPartType != null)
							{
								lDataItem = lSectionPartType.FindDataItemByIndex(lRow);
								if (lDataItem != null)
								{
									lCellInfo.FPartType = lDataItem.AsString();
								}
							}

							if (lSectionPartName != null)
							{
								lDataItem = lSectionPartName.FindDataItemByIndex(lRow);
								if (lDataItem != null)
								{
									lCellInfo.FPartName = lDataItem.AsString();
								}
							}

							if (lSectionPartNumber != null)
							{
								lDataItem = lSectionPartNumber.FindDataItemByIndex(lRow);
								if (lDataItem != null)
								{
									lCellInfo.FPartNumber = lDataItem.AsString();
								}
							}

							if (lSectionPartLabel != null)
							{
								lDataItem = lSectionPartLabel.FindDataItemByIndex(lRow);
								if (lDataItem != null)
								{
									lCellInfo.FPartLabel = lDataItem.AsString();
								}
							}

							if (lSectionPartDesc != null)
							{
								lDataItem = lSectionPartDesc.FindDataItemByIndex(lRow);
								if (lDataItem != null)
								{
									lCellInfo.FPartDesc = lDataItem.AsString();
								}
							}
						}
					}
				}
            }

			/// <summary>
			/// Returns without changes if any of the six sections is missing. Only cells whose
			/// FPartName matches a part name here are updated.
			/// </summary>
			public void AddPartDBInfo(TMEReader aReaderPartDB)
			{
				TSection lSectionPartName, lSectionPartProperties, lSectionPrpRegistry, lSectionPrpName, lSectionValueIndex, lSectionValueText;
				TDataItem lDataItem;
				int i, j, lRow, lValueIndex, lParsedValue;
				string lPartName;
				string lPrpName, lPrpValue;
				TMECentLibCellInfo lCellInfo;
				int[] lPropertyRowIndexArr = null;

				lSectionPartName			= aReaderPartDB.FindSection("PartName");
				lSectionPartProperties		= aReaderPartDB.FindSection("PartProperties");
				lSectionPrpRegistry			= aReaderPartDB.FindSection("PrpRegistry");
				lSectionPrpName				= aReaderPartDB.FindSection("PrpName");
				lSectionValueIndex			= aReaderPartDB.FindSection("ValueIndex");
				lSectionValueText			= aReaderPartDB.FindSection("ValueText");

				if (lSectionPartName == null || lSectionPartProperties == null || lSectionPrpName == null ||
					lSectionPrpRegistry == null || lSectionValueIndex == null || lSectionValueText == null)
					return;
                
				for (i = 0; i <= lSectionPartName.Data.Count - 1; i++)
				{
					lRow = lSectionPartName.Items[i].FIndex;
					lPartName = lSectionPartName.Items[i].AsString();
					// Matching ignores case, and only the first cell with that part name is
					// updated.
					lCellInfo = GetCellInfo(lPartName);

					if (lCellInfo == null)
						continue;

					lDataItem = lSectionPartProperties.FindDataItemByIndex(lRow);
					
					if (lDataItem == null)
						continue;
					
					// Each value is a property row; the name comes from PrpRegistry → PrpName and
					// the value from ValueIndex → ValueText for the same row.
					lDataItem.AsIntegerArray(out lPropertyRowIndexArr);
					for (j = 0; j <= lPropertyRowIndexArr.Length - 1; j++)
					{
						lPrpName  = "";
						lPrpValue = "";
                        
                        lDataItem = lSectionPrpRegistry.FindDataItemByIndex(lPropertyRowIndexArr[j]);
                        if (lDataItem != null)
                        {
                            lDataItem = lSectionPrpName.FindDataItemByIndex(lDataItem.AsInteger());
                            if (lDataItem != null)
                            {
                                lPrpName = lDataItem.AsString();
                            }
                        }

						// The value is fetched only for a named property, so an unnamed one leaves
						// lPrpValue empty and is skipped.
						if (!string.IsNullOrEmpty(lPrpName))
						{
							lDataItem = lSectionValueIndex.FindDataItemByIndex(lPropertyRowIndexArr[j]);
							if (lDataItem != null)
							{
								lValueIndex = lDataItem.AsInteger();
								lDataItem = lSectionValueText.FindDataItemByIndex(lValueIndex);
								if (lDataItem != null)
								{
									lPrpValue = lDataItem.AsString();
								}
							}
						}

						if (!string.IsNullOrEmpty(lPrpValue))
						{
							// Property names are compared in upper case, so "Height" and "HEIGHT"
							// both match.
							if (string.Equals(lPrpName.ToUpper(), "UNDERSIDE SPACE"))
							{
								// Text that is not a whole number leaves the value as it was.
								if (int.TryParse(lPrpValue, out lParsedValue))
									lCellInfo.FPartUnderSpc = lParsedValue;
							}
							else if (string.Equals(lPrpName.ToUpper(), "HEIGHT"))
							{
								if (int.TryParse(lPrpValue, out lParsedValue))
									lCellInfo.FPartHeight = lParsedValue;
							}
						}

						// Stops early once both values have been parsed.
						if (lCellInfo.FPartUnderSpc != -2147483647 && lCellInfo.FPartHeight != -2147483647)
							break;
					}
				}
			}

			/// <summary>
			/// Matches on the CellName row index that CreateCellInfo stored.
			/// </summary>
			public TMECentLibCellInfo GetCellInfo(int aCentLibDbId)
			{
				TMECentLibCellInfo aResult = null;

				for (int i = 0; i <= fCellInfoList.Count - 1; i++)
				{
					if (fCellInfoList[i].FCentralLibDbId == aCentLibDbId)
					{
						aResult = fCellInfoList[i];
						break;
					}
				}

				return aResult;
			}

			public TMECentLibCellInfo GetCellInfo(string aCellName, string aCellDbFilePath)
			{
				TMECentLibCellInfo aResult = null;

				for (int i = 0; i <= fCellInfoList.Count - 1; i++)
				{
					// Both name and path are compared case-insensitively. Stored paths use
					// backslashes, so the caller must pass a path in the same form.
					if (string.Equals(fCellInfoList[i].FCellName.ToUpper(), aCellName.ToUpper()) && string.Equals(fCellInfoList[i].FCellDbFilePath.ToUpper(), aCellDbFilePath.ToUpper()))
					{
						aResult = fCellInfoList[i];
						break;
					}
				}

				return aResult;
			}

			/// <summary>
			/// Matches the part name that CreateCellInfo copied from PartName; cells with no part
			/// have an empty name.
			/// </summary>
			public TMECentLibCellInfo GetCellInfo(string aPartName)
			{
				TMECentLibCellInfo aResult = null;

				for (int i = 0; i <= fCellInfoList.Count - 1; i++)
				{
					if (string.Equals(fCellInfoList[i].FPartName.ToUpper(), aPartName.ToUpper()))
					{
						aResult = fCellInfoList[i];
						break;
					}
				}

				return aResult;
			}


			/// <summary>
			/// Counts every created entry, including cells that never got a path or part data.
			/// </summary>
			public int GetCellCount()
			{
				return fCellInfoList.Count;
			}
		}
	}
}
