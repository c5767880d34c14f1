using System.Collections.Generic;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace DXP
{
	/// <summary>
	/// A list of interface pointers that the plug-ins fill and hand to the host as IInterfaces
	/// (child revisions and links to place, parameter and access lists ...).
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ADInterfaces : IInterfaces
	{
		private readonly List<object> items = new List<object>();

		public int GetCount() => items.Count;

		public object GetItem(int argIndex) => items[argIndex];

		public void Add(object argValue) => items.Add(argValue);

		public void Clear() => items.Clear();
	}
}
