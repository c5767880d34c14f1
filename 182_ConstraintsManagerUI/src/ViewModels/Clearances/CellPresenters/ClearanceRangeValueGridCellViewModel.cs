/*
 * Text cell for clearance range values that greys out values which are not inherited. When
 * IsInheritanceSupported is set, a false result from the inheritance function gives the subtitle
 * colour; otherwise the base text cell's colour applies.
 */
using Melnotro.Controls.Wpf.Helpers;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using System;
using System.Windows.Media;

namespace ConstraintsManager.UI.ViewModels.Clearances.CellPresenters
{
    public class ClearanceRangeValueGridCellViewModel<TSource, TProperty> : GridTextCellSourceViewModel<TSource, TProperty>
    {
        private static readonly Color notInheritedFontColor = ResourceHelper.GetSolidBrushByKey("SubtitleBrush").Color;

        private readonly Func<TSource, bool> inheritanceFunc;
        private readonly TSource sourceObject;

        public ClearanceRangeValueGridCellViewModel(ColumnViewModel column, TSource sourceObject, Func<TSource, bool> inheritanceFunc)
            : base(column.Expression, sourceObject, column.Converter, column.IsReadonlyCondition, column.IsHighlighted)
        {
            this.inheritanceFunc = inheritanceFunc;
            this.sourceObject = sourceObject;
        }

        /// <summary>
        /// False by default, so FontColor behaves like the base cell until a caller sets this.
        /// </summary>
        public bool IsInheritanceSupported { get; set; }

        public override Color? FontColor
        {
            get
            {
                if (IsInheritanceSupported)
                {
                    // A null function counts as false, so with inheritance supported and no
                    // function every value gets the subtitle colour.
                    if (!(inheritanceFunc?.Invoke(sourceObject) ?? false))
                    {
                        return notInheritedFontColor;
                    }

                    return base.FontColor;
                }

                return base.FontColor;
            }
        }
    }
}
