/*
 * Declares nine slots after IUnknown in the order listed; the two TileRect entries take separate
 * slots, 3 and 4, because COM vtables give each overload its own slot.
 */
namespace MergeInterfaces;

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("22752986-752C-479A-BBC4-D92F9CB48814")]
public interface IComparisionOptions
{
	void DoNotUse_IsTileIndexValid_0();
	void DoNotUse_PointToTileIndex_1();
	void DoNotUse_PointToTileRect_2();
	void DoNotUse_TileRect_3();
	void DoNotUse_TileRect_4();
	void DoNotUse_GetEnumerator_5();
	void DoNotUse_GetState_Count_6();
	void DoNotUse_GetState_CellSize_7();
	void DoNotUse_GetState_Origin_8();
}
