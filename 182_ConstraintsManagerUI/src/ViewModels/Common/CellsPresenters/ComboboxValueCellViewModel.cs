/*
 * Backs a combo-box grid cell bound to one property of a view model, through a getter compiled
 * from the expression and a setter built from the same expression. Choices come from the supplied
 * delegate when one is given, otherwise from values collected by RegisterAvailableValues. Edits
 * are written back through the converter's ConvertBack when a converter is present, or through
 * Convert.ChangeType when it is not.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.CellsPresenters
{
	internal class ComboboxValueCellViewModel<TProperty, TViewModel> : GridCellSourceViewModel
		where TViewModel : ViewModelBase
	{
		/// <summary>
		/// Keys are the raw values and texts are their ToString results; only used when no values
		/// delegate was passed.
		/// </summary>
		private readonly Dictionary<object, string> availableValues = new Dictionary<object, string>();
		private readonly Func<IReadOnlyDictionary<object, string>> valuesFunc;
		private readonly IGridCellValueConverter converter;
		private readonly TProperty defaultValue;
		private readonly Func<TViewModel, TProperty> getterFunc;
		private readonly Action<TViewModel, TProperty> setterAction;

		public ComboboxValueCellViewModel(Expression expression, TViewModel sourceObject, TProperty defaultValue,
			IGridCellValueConverter converter = null, Func<IReadOnlyDictionary<object, string>> valuesFunc = null) : base(sourceObject)
		{
			this.converter = converter;
			this.defaultValue = defaultValue;
			this.valuesFunc = valuesFunc;

			// The cast requires a lambda from TViewModel to TProperty; a null expression leaves
			// the getter null, so GetValue and TextData return null.
			var getter = (Expression<Func<TViewModel, TProperty>>) expression;
			this.getterFunc = getter?.Compile();
			this.setterAction = CreateSetter(getter);
		}

		public void RegisterAvailableValues(IList<TProperty> values)
		{
			foreach (var value in values)
			{
				// Duplicates are skipped, so registering the same value again keeps its first
				// text.
				if (!this.availableValues.ContainsKey(value))
				{
					this.availableValues.Add(value, value.ToString());
				}
			}
		}

		public override IReadOnlyDictionary<object, string> GetValues()
		{
			return this.valuesFunc == null ? this.availableValues : this.valuesFunc();
		}

		public override object GetValue()
		{
			return this.getterFunc != null && !IsReadOnly ? this.getterFunc(SourceObject) : null;
		}

		public override object GetDefaultValue()
		{
			return this.defaultValue;
		}

		public override void SetValue(object value)
		{
			if (this.setterAction == null)
			{
				return;
			}

			if (this.converter != null)
			{
				// With a converter, the ConvertBack result is cast straight to TProperty, with no
				// fallback conversion.
				this.setterAction(SourceObject, (TProperty) this.converter.ConvertBack(value, null));
				return;
			}

			try
			{
				// Without a converter, Convert.ChangeType does the work, for example the string
				// "5" becomes the int 5. Any exception from the conversion or the setter is caught
				// and the edit is dropped.
				this.setterAction(SourceObject, (TProperty) Convert.ChangeType(value, typeof(TProperty)));
			}
			catch (Exception)
			{
			}
		}

		public override string TextData
		{
			get
			{
				if (this.getterFunc == null)
				{
					return null;
				}

				var value = this.getterFunc(SourceObject);
				// Unlike GetValue, this ignores IsReadOnly, so a read-only cell still shows its
				// text.
				return this.converter == null ? value?.ToString() : this.converter.Convert(value, null);
			}
		}

		public bool IsReadOnly { get; set; }
		public new TViewModel SourceObject => (TViewModel) base.SourceObject;
		public override FastGridCellEditorType EditorType => FastGridCellEditorType.ComboBox;
	}
}
