using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace DXP
{
	/// <summary>
	/// A wide-string list that the host can also take as an IWideStrings: the TStringList its
	/// callers fill and clear, read by count and index.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ADWideStrings : TStringList, IWideStrings
	{
		public new int GetCount() => Count;

		public string GetItem(int argIndex) => this[argIndex];
	}
}
