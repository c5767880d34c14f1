/*
 * Adjusts a schematic sheet's data after it has been read. PostReadModelMigration walks the
 * objects Layer1Utils.GetObjects returns for the sheet and dispatches on each one's runtime type.
 * For harness connectors and sheet symbols, it recomputes each entry's location from the owner's
 * location, its X/Y size and the entry's distance from top. For components, it may fill in the
 * design item id. Results are written back through setters on the same data objects.
 */
using System;

using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Utils;

using rt_basic;

using RT_SchDataModel;

using Rt_Schematic;

namespace Melnotro.Sch.Core.DesignUtils;

public static class MigrationUtils
{
	public static void PostReadModelMigration(ISchDataSheet sheetData)
	{
		// The check runs before the loop, so a sheet without an id is rejected before any of its
		// objects is changed.
		if (sheetData.GetUniqueId() == null)
		{
			throw new ArgumentException("Sheet without a valid UniqueId.");
		}

		foreach (var localData in Layer1Utils.GetObjects<ISchDataObject>(sheetData))
		{
			// Objects matching none of the cases are left as they are. An object implementing
			// several of these interfaces is handled only by the first matching case.
			switch (localData)
			{
				case ISchDataHarnessConnector harnessConnectorData:
					CorrectHarnessEntriesLocations(harnessConnectorData);
					break;
				case ISchDataSheetSymbol sheetSymbolData:
					CorrectSheetEntriesLocations(sheetSymbolData);
					break;
				case ISchDataComponent componentData:
					ProcessComponent(componentData);
					break;
			}
		}
	}

	private static void CorrectHarnessEntriesLocations(ISchDataHarnessConnector harnessConnectorData)
	{
		TLocation harnessConnectorLocation = harnessConnectorData.GetLocation();
		int xSize = harnessConnectorData.GetXSize();
		int ySize = harnessConnectorData.GetYSize();
		foreach (var entryData in Layer1Utils.GetObjects<ISchDataHarnessEntry>(harnessConnectorData))
		{
			TLocation entryLocation = default;
			// The side is read from the connector, not the entry, so all entries of one connector
			// share it. Example: a connector at (100, 200) with xSize 40 on the left side, and an
			// entry 10 from the top, gives (140, 190).
			switch (harnessConnectorData.GetSide())
			{
				case TLeftRightSide.eLeftSide:
					entryLocation.X = harnessConnectorLocation.X + xSize;
					entryLocation.Y = harnessConnectorLocation.Y - entryData.GetDistanceFromTop();
					break;
				case TLeftRightSide.eRightSide:
					entryLocation.X = harnessConnectorLocation.X;
					entryLocation.Y = harnessConnectorLocation.Y - entryData.GetDistanceFromTop();
					break;
				case TLeftRightSide.eTopSide:
					entryLocation.X = harnessConnectorLocation.X + entryData.GetDistanceFromTop();
					entryLocation.Y = harnessConnectorLocation.Y - ySize;
					break;
				case TLeftRightSide.eBottomSide:
					entryLocation.X = harnessConnectorLocation.X + entryData.GetDistanceFromTop();
					entryLocation.Y = harnessConnectorLocation.Y;
					break;
				default:
					throw new ArgumentOutOfRangeException($"Unhandled value for harness entry side: {harnessConnectorData.GetSide()}");
			}

			entryData.SetLocation(entryLocation);
		}
	}

	private static void CorrectSheetEntriesLocations(ISchDataSheetSymbol sheetSymbolData)
	{
		TLocation sheetSymbolLocation = sheetSymbolData.GetLocation();
		int xSize = sheetSymbolData.GetXSize();
		int ySize = sheetSymbolData.GetYSize();
		foreach (var entryData in Layer1Utils.GetObjects<ISchDataSheetEntry>(sheetSymbolData))
		{
			TLocation entryLocation = default;
			// Here each entry's own side is used. Example: a symbol at (100, 200) with ySize 50,
			// and a bottom entry 20 from the top, gives (120, 150).
			switch (entryData.GetSide())
			{
				case TLeftRightSide.eLeftSide:
					entryLocation.X = sheetSymbolLocation.X;
					entryLocation.Y = sheetSymbolLocation.Y - entryData.GetDistanceFromTop();
					break;
				case TLeftRightSide.eRightSide:
					entryLocation.X = sheetSymbolLocation.X + xSize;
					entryLocation.Y = sheetSymbolLocation.Y - entryData.GetDistanceFromTop();
					break;
				case TLeftRightSide.eTopSide:
					entryLocation.X = sheetSymbolLocation.X + entryData.GetDistanceFromTop();
					entryLocation.Y = sheetSymbolLocation.Y;
					break;
				case TLeftRightSide.eBottomSide:
					entryLocation.X = sheetSymbolLocation.X + entryData.GetDistanceFromTop();
					entryLocation.Y = sheetSymbolLocation.Y - ySize;
					break;
				default:
					throw new ArgumentOutOfRangeException($"Unhandled value for sheet entry side: {entryData.GetSide()}");
			}

			entryData.SetLocation(entryLocation);
		}
	}

	private static void ProcessComponent(ISchDataComponent componentData)
	{
		// The library reference is copied only when both the design item id and the database table
		// name are null or empty, so an existing id is never overwritten.
		if (string.IsNullOrEmpty(componentData.GetDesignItemId()) && string.IsNullOrEmpty(componentData.GetDatabaseTableName()))
		{
			componentData.SetDesignItemId(componentData.GetLibReference());
		}
	}
}
