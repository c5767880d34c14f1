using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace DXP
{
	/// <summary>
	/// A string list that the host can also take as an IStrings: the TStringList its callers fill
	/// and read by index (empty, or filled from a sequence), with the IStrings view (GetCount, GetItem, Add, IndexOf) over the same
	/// strings.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ADStrings : TStringList, IStrings
	{
		public ADStrings()
		{
		}

		public ADStrings(System.Collections.Generic.IEnumerable<string> values)
		{
			foreach (var value in values)
			{
				Add(value);
			}
		}

		public new int GetCount() => Count;

		public string GetItem(int argIndex) => this[argIndex];

		void IStrings.Add(string argValue) => Add(argValue);
	}
}
