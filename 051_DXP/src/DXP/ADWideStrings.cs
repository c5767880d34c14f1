using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace DXP
{
	/// <summary>
	/// A wide-string list that the host can also take as an IWideStrings: the TStringList its
	/// callers fill and clear, read by count and index, asked whether it holds a string, a string taken out.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ADWideStrings : TStringList, IWideStrings
	{
		public new int GetCount() => Count;

		public string GetItem(int argIndex) => this[argIndex];

		public bool Contains(string argValue) => IndexOf(argValue) >= 0;

		/// <summary>Takes the string out of the list (nothing when it is not in it).</summary>
		public void Remove(string argValue)
		{
			var index = IndexOf(argValue);
			if (index >= 0)
				Delete(index);
		}
	}
}
