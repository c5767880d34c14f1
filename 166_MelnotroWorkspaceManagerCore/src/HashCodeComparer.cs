using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.Core
{
	/// <summary>
	/// Compares objects via their native GetHashCode Method.
	/// </summary>
	public class HashCodeComparer<T> : Comparer<T>
	{
		public HashCodeComparer() : base() { }

		/// <summary>
		/// Orders by hash code only, so distinct objects with equal hashes compare as 0, and a null
		/// argument throws.
		/// </summary>
		public override int Compare(T obj1, T obj2)
		{
			return obj1.GetHashCode().CompareTo(obj2.GetHashCode());
		}
	}
}
