/*
 * Extends the combo-box cell for view models that hold a constraint set. The current set always
 * appears among the choices, even when the available values do not contain it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Controls;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.ViewModels.Common.ViewModels;

namespace ConstraintsManager.UI.ViewModels.Common.CellsPresenters
{
	internal class ConstraintsSetComboboxValueCellViewModel<TProperty, TViewModel, TConstraintSetItemViewModel>
		: ComboboxValueCellViewModel<TProperty, TViewModel>
		where TViewModel : ConstraintSetHolderHierarchyItemViewModel<TConstraintSetItemViewModel>
		where TConstraintSetItemViewModel : ViewModelBase
	{
		public ConstraintsSetComboboxValueCellViewModel(Expression expression, TViewModel sourceObject,
			TProperty defaultValue, IGridCellValueConverter converter = null,
			Func<IReadOnlyDictionary<object, string>> valuesFunc = null) : base(expression, sourceObject,
			defaultValue, converter, valuesFunc)
		{
		}

		public override object[] GetValuesArray()
		{
			var availableValues = GetValues();

			// Example: values {A, B} with current set C give [C, separator, A, B]. The two Prepend
			// calls apply in reverse, so the separator prepended first ends up second. When C is
			// null or already a key, only the values are returned, as key/value pairs.
			return this.SourceObject.ConstraintSet == null || availableValues.Keys.Contains(this.SourceObject.ConstraintSet)
				? availableValues.Cast<object>().ToArray()
				: availableValues.Cast<object>()
					.Prepend(new Separator())
					.Prepend(new KeyValuePair<object, string>(SourceObject.ConstraintSet, this.SourceObject.ConstraintSet.ToString()))
					.ToArray();
		}
	}
}
