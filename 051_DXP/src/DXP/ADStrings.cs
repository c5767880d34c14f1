using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace DXP
{
	/// <summary>
	/// A string list that the host can also take as an IStrings: the TStringList its callers fill
	/// and read by index, with the IStrings view (GetCount, GetItem, Add, IndexOf) over the same
	/// strings.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ADStrings : TStringList, IStrings
	{
		public new int GetCount() => Count;

		public string GetItem(int argIndex) => this[argIndex];

		void IStrings.Add(string argValue) => Add(argValue);
	}
}
