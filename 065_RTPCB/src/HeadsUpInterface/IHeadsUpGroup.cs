/*
 * COM interface bound by slot order, in which AssignSystemOptionsFont is the only member that
 * takes an argument.
 */
namespace HeadsUpInterface;

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("7D5A3D00-07F8-4BA7-B4E4-4529A965B2DE")]
public interface IHeadsUpGroup
{
	void DoNotUse_AddColumn_0();
	void DoNotUse_AddRow_1();
	/// <summary>
	/// The section arrives as a one-byte THeadsUpSectionKind value, 0 to 9.
	/// </summary>
	void AssignSystemOptionsFont(THeadsUpSectionKind argSection);
	void DoNotUse_SetFontColor_3();
	void DoNotUse_SetFontName_4();
	void DoNotUse_SetFontSize_5();
	void DoNotUse_SetFontStyle_6();
}
