/*
 * Declares a COM-visible, IUnknown-based interface extending IOCCDocument whose own members are
 * all parameterless void methods.
 */
namespace ViewWrapperLib_TLB;

using System;
using System.Runtime.InteropServices;

[Guid("ECDF5666-835C-49FC-A5F8-29659AE6D72D")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface occDocument : IOCCDocument
{
	/// <summary>
	/// Declaration order sets each method's vtable slot in the IUnknown layout, so reordering or
	/// removing entries shifts every later slot.
	/// </summary>
	void DoNotUse_GetShape_0();
	void DoNotUse_GetShapeByLabel_1();
	void DoNotUse_GetShapeByLabelName_2();
	void DoNotUse_GetFreeShapeLabels_3();
	void DoNotUse_GetTopLevelShapeLabels_4();
	void DoNotUse_GetLabelName_5();
	void DoNotUse_LoadFromStep_6();
	void DoNotUse_SaveToFile_7();
	void DoNotUse_LoadFromFile_8();
}
