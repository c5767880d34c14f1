/*
 * Extension methods on IExpandableItem that keep tree state consistent: a child collapses when its
 * visual parent is collapsed, and a visible child makes every ancestor visible and, in the second
 * variant, also expanded.
 */
using ConstraintsManager.UI.ViewModels.Common.GridSource;

namespace ConstraintsManager.UI.ViewModels.Common.Extensions
{
	public static class VisualHierarchyHelper
	{
		public static void CollapseIfParentCollapsed(this IExpandableItem item)
		{
			// Only the direct visual parent is checked, not further ancestors.
			if (item.IsExpanded && item.HasParent && !item.GetVisualParent().IsExpanded)
			{
				item.IsExpanded = false;
			}
		}

		public static void ShowParentIfChildIsVisible(this IExpandableItem item)
		{
			if (!item.IsVisible) return;

			for (var parent = item.GetVisualParent();
				 parent != null;
				 parent = parent.GetVisualParent())
			{
				if (!parent.IsVisible)
				{
					parent.IsVisible = true;
				}
			}
		}

		public static void ExpandParentIfChildIsVisible(this IExpandableItem item)
		{
			if (!item.IsVisible) return;

			for (var parent = item.GetVisualParent();
				 parent != null;
				 parent = parent.GetVisualParent())
			{
				if (!parent.IsVisible)
				{
					parent.IsVisible = true;
				}

				parent.IsExpanded = true;
			}
		}
	}
}
