using System.Collections.Generic;

namespace CSharpPlugin.Panels.Helpers
{
	/// <summary>
	/// Lets a tree select a contiguous span between two items; callers should check CanSelectRange
	/// before asking for the span.
	/// </summary>
	public interface IMultiselectTreeViewItem
	{
		bool IsSelected { get; set; }

		bool CanSelectRange(IMultiselectTreeViewItem from, IMultiselectTreeViewItem to);

		/// <summary>
		/// Returns the items between from and to; the result is untyped objects.
		/// </summary>
		IEnumerable<object> GetSelectRange(IMultiselectTreeViewItem from, IMultiselectTreeViewItem to);
	}
}
