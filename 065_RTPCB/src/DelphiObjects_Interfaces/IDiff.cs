/*
 * Declares a COM contract that compares two integer lists and reports the differences as indexed
 * change records. A caller gets lists from CreateIntArray, passes two of them to Execute, then
 * reads ChangeCount and Changes(index) for the results.
 */
using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
	[Guid("D33FB458-6DE6-457B-9CBD-045D74285507"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
	public interface IDiff
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_CommonInterfaces.IIntegers CreateIntArray();
		[return: MarshalAs(UnmanagedType.I1)]
		bool Execute([In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IIntegers argrray1, [In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IIntegers argrray2);
		int ChangeCount();
		TChangeRec Changes(int argIndex);
	} // IDiff


	/// <summary>
	/// Laid out in sequence: the byte Kind sits at offset 0, three padding bytes follow, then x at
	/// 4, y at 8 and Range at 12, for 16 bytes in all.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct TChangeRec
	{
		public TChangeKind Kind;
		public int x;
		public int y;
		public int Range;
	} // TChangeRec
	public enum TChangeKind : byte
	{
		ckAdd,
		ckDelete,
		ckModify
	} // TChangeKind
	public static class TChangeKindConsts
	{
		public const TChangeKind First = TChangeKind.ckAdd;
		public const TChangeKind Last = TChangeKind.ckModify;
	}
} // DelphiObjects_Interfaces
