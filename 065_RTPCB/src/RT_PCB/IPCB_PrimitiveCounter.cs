/*
 * Declares a COM interface that returns unsigned 32-bit counts keyed by TObjectId, TObjectSet or
 * TExtendedHoleType, plus one unkeyed string count.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[Guid("2DD215F2-0A60-4E05-A648-20FE13BDB7D4")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_PrimitiveCounter
{
	uint GetObjectCount(TObjectId argObjectId);

	uint GetCount(TObjectSet argObjectSet);

	uint GetHoleCount(TExtendedHoleType argHoleType);

	uint GetStringCount();
}
