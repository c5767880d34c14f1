/*
 * Pairs a sheet entry with its adapted port. The repeated flag is not stored; it is read from the
 * sheet entry on every access, so it follows later changes to that entry.
 */
using Melnotro.Sch.DataModel.Extensions;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HierarchySynchronization.PortAdaptors;

public sealed class PortSheetEntryLink : IPortSheetEntryLink
{
	public PortSheetEntryLink(ISchSheetEntry sheetEntry, IAdaptedPort port)
	{
		SheetEntry = sheetEntry;
		Port = port;
	}

	#region Implementation of IPortSheetEntryLink

	public ISchSheetEntry SheetEntry { get; }
	public IAdaptedPort   Port       { get; }

	public bool GetIsSheetEntryRepeated() => IsSheetEntryRepeated;
	
	public bool IsSheetEntryRepeated => SheetEntry.IsRepeat();

	public ISchSheetEntry GetSheetEntry() => SheetEntry;

	public IAdaptedPort GetPort() => Port;
	
	#endregion
}
