/*
 * COM interface extending RT_PCB.IPCB_PrimitiveComparator with six slots; suffixes restart at 0
 * after CompareGroup, so position fixes each slot, not the suffix.
 */
namespace MergeInterfaces;

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("CF85E95A-71D1-4871-851E-6EB03C6E2A60")]
public interface IMergeManager : RT_PCB.IPCB_PrimitiveComparator
{
	void DoNotUse_Compare_0();
	void DoNotUse_CompareGroup_1();
	void DoNotUse_UpdateMergeActions_0();
	void DoNotUse_GetActionDescription_1();
	void DoNotUse_MergeActionExecute_2();
	void DoNotUse_ShowPCBDifferencesPanel_3();
}
