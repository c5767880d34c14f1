/*
 * Holds a port's name, IO type, harness type and harness flag, taken either from explicit values
 * or from a schematic port, and compares or copies them to sheet entries. Matching against a sheet
 * entry ignores case in names and also requires equal harness types when harnesses are enabled.
 * Creating a sheet entry takes a fresh object from the global factory and fills it through the
 * same copy used for existing entries.
 */
using System;
using Melnotro.Sch.DataModel.Extensions;
using SCHInterfaces;
using Rt_Schematic;
using Melnotro.Sch.DataModel.Utils;

namespace Melnotro.Sch.DataModel.HierarchySynchronization.PortAdaptors;

public sealed class AdaptedPort : IAdaptedPort
{
	public AdaptedPort(string name, TPortIO ioType, IGraphicalObject schObject, string harnessType)
	{
		Name = name;
		HarnessType = harnessType;
		IOType = ioType;
		SchObjectHandle = schObject;
		// A port built from values counts as a harness object only when its harness type is
		// non-empty.
		IsHarnessObject = !string.IsNullOrEmpty(harnessType);
	}

	public AdaptedPort(ISchPort schPort)
	{
		Name = schPort.GetState_Name();
		HarnessType = schPort.GetState_HarnessType();
		IOType = schPort.GetState_IOType();
		SchObjectHandle = schPort;
		IsHarnessObject = schPort.GetState_IsHarnessObject();
	}

	#region Implementation of IAdaptedPort

	public string Name { get; set; }
	public string HarnessType { get; set; }
	public TPortIO IOType { get; set; }
	public IGraphicalObject SchObjectHandle { get; set; }
	public bool IsHarnessObject { get; set; }

	public string GetName() => Name;
	public bool GetIsHarnessObject() => IsHarnessObject;
	public string GetHarnessType() => HarnessType;
	public TPortIO GetIOType() => IOType;
	public IGraphicalObject GetSchObjectHandle() => SchObjectHandle;
	public void SetName(string name) => Name = name;
	public void SetHarnessType(string harnessType) => HarnessType = harnessType;
	public void SetIOType(TPortIO ioType) => IOType = ioType;
	public void SetIsHarnessObject(bool isHarnessObject) => IsHarnessObject = isHarnessObject;

	/// <summary>
	/// Harness ports read as the name followed by the harness type in braces; other ports read as
	/// the name followed by the IO type in parentheses.
	/// </summary>
	public string GetIdentifierString()
		=> IsHarnessObject
			? (Name + " {" + HarnessType + "}")
			: (Name + " (" + IOType.GetStateString_PortIO() + ")");

	public bool CompareToSheetEntry(ISchSheetEntry sheetEntry, bool isHarnessesEnabled)
	{
		// A null entry never matches.
		if (sheetEntry == null)
		{
			return false;
		}

		var sheetEntryPortName = sheetEntry.ExtractPortName();
		return isHarnessesEnabled
		       		? string.Equals(Name, sheetEntryPortName, StringComparison.OrdinalIgnoreCase) &&
		       		    IOType == sheetEntry.GetState_IOType() &&
		       		    string.Equals(HarnessType, sheetEntry.GetState_HarnessType(), StringComparison.OrdinalIgnoreCase)
		       		: string.Equals(Name, sheetEntryPortName, StringComparison.OrdinalIgnoreCase) &&
		       		    IOType == sheetEntry.GetState_IOType();
	}

	public ISchSheetEntry CreateSheetEntry(TUnitSystem unit, bool isHarnessesEnabled)
	{
		var sheetEntry = EngineObjects.BaseObjects.ObjectsFactory.Instance.GetGlobalCopy<ISchSheetEntry>(TObjectId.eSheetEntry, unit);
		CopyToSheetEntry(sheetEntry, isHarnessesEnabled);
		return sheetEntry;
	}

	public void CopyToSheetEntry(ISchSheetEntry sheetEntry, bool isHarnessesEnabled)
	{
		if (sheetEntry == null)
		{
			return;
		}

		sheetEntry.SetPortName(Name);
		sheetEntry.SetState_IOType(IOType);
		// With harnesses disabled, the entry's harness type is cleared to an empty string rather
		// than copied.
		sheetEntry.SetState_HarnessType(isHarnessesEnabled ? HarnessType : string.Empty);
	}

	#endregion
}
