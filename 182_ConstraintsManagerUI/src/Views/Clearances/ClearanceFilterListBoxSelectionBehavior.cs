/*
 * Fixes the generic list box selection behavior to ClearanceFilterViewModel as a non-generic type
 * with no members, usable from XAML.
 */
using System.Windows.Controls;
using ConstraintsManager.UI.Behaviors;
using ConstraintsManager.UI.ViewModels.Clearances.Filter;

namespace ConstraintsManager.UI.Views.Clearances;

public class ClearanceFilterListBoxSelectionBehavior : ListBoxSelectionBehavior<ClearanceFilterViewModel>
{
}
