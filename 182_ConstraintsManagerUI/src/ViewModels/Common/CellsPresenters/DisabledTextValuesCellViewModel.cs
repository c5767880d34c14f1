/*
 * Text grid cell whose font color switches to a disabled color whenever a registered predicate
 * holds for the source object. The hover color stays normal. As with the other text cells here,
 * the value is hidden while the cell is read-only.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Media;
using Melnotro.Controls.Wpf.Helpers;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.ViewModels.Common.GridSource;

namespace ConstraintsManager.UI.ViewModels.Common.CellsPresenters
{
	internal class DisabledTextValuesCellViewModel<TSource> : GridTextCellSourceViewModel<TSource, string>
		where TSource : ViewModelBase
	{
		private static readonly Color normalFontColor;
		private static readonly Color disabledFontColor;
		private readonly TSource constraintVm;
		private Predicate<TSource> isDisabled;

		/// <summary>
		/// A static constructor runs once per closed generic type, so both brush colors are read
		/// from resources the first time each TSource variant is used. Later resource changes are
		/// not picked up.
		/// </summary>
		static DisabledTextValuesCellViewModel()
		{
			normalFontColor = ResourceHelper.GetSolidBrushByKey("TextBrush").Color;
			disabledFontColor = ResourceHelper.GetSolidBrushByKey("TextDisabledBrush").Color;
		}

		public DisabledTextValuesCellViewModel(Expression expression, TSource sourceObject,
			IGridCellValueConverter converter = null, Expression<Func<TSource, bool>> isReadonlyCondition = null, bool isHighlighted = false)
			: base(expression, sourceObject, converter, isReadonlyCondition, isHighlighted)
		{
			this.constraintVm = sourceObject;
		}

		public void RegisterIsDisabledCheck(Predicate<TSource> predicate)
		{
			this.isDisabled = predicate;
		}

		public override Color? FontColor
		{
			get
			{
				// With no predicate registered the result is always the normal color.
				return ((this.isDisabled?.Invoke(constraintVm) ?? false)) ? disabledFontColor : normalFontColor;
			}
		}
		public override Color? HoverFontColor => normalFontColor;

		public override object GetValue()
		{
			// Read-only gives null; otherwise a null base value becomes an empty string.
			return IsReadOnly ? null : (base.GetValue() ?? string.Empty);
		}
	}
}
