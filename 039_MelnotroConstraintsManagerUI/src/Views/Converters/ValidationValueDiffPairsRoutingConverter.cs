/*
 * Colours a differential-pair routing length cell red when validation reports an error for that
 * cell. The cell's column is mapped to its error item. The internal conclusions of the first
 * validation conclusion are then searched for one on the same layer and layer stack that carries
 * that same error item. Any match gives the error brush, and anything else gives the text brush.
 * ProvideValue returns the instance for inline XAML use.
 */
using Melnotro.Controls.Wpf.Helpers;
using Melnotro.ConstraintsManager.UI.Models.Rules.Routing.DiffPairsRoutingPart;
using Melnotro.ConstraintsManager.Validation.Implementation.Models;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Validation.ValidationResults;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace Melnotro.ConstraintsManager.UI.Views.Converters
{
    public class ValidationValueDiffPairsRoutingConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[0] is LengthValueForDiffPairsRouting objectData && values[1] is IEnumerable<IValidationConclusion> validationConclusions)
            {
                // Turns the column this cell belongs to into the error item that a matching
                // conclusion must carry.
                var diffPairsRoutingObjectHasError = GetDiffPairsRoutingObjectHasErrorItem(objectData.DiffPairsRoutingColumnNames);
                // Only the first conclusion is examined. An empty or null sequence leaves results
                // null, and the cell keeps the text brush.
                var results = validationConclusions.FirstOrDefault()?.InternalConclusions;
                // A match needs all three keys to agree: layer id, layer stack id and error item.
                // For example, a MinimumGap error on the same layer does not colour the
                // MinimumWidth cell.
                if (results?.FirstOrDefault(p => (p as DiffPairsRoutingValidationConclusion).DiffPairsRoutingValidationResult.DiffPairsRoutingByLayerData.LayerId == objectData.DiffPairsRoutingByLayerData.LayerId &&
                (p as DiffPairsRoutingValidationConclusion).DiffPairsRoutingValidationResult.DiffPairsRoutingByLayerData.LayerStackData.Id == objectData.DiffPairsRoutingByLayerData.LayerStackData.Id &&
                (p as DiffPairsRoutingValidationConclusion).DiffPairsRoutingValidationResult.DiffPairsRoutingObjectHasError == diffPairsRoutingObjectHasError) is not null)
                {
                    return ResourceHelper.GetSolidBrushByKey("ErrorBrush");
                }
                return ResourceHelper.GetSolidBrushByKey("TextBrush");
            }
            // Inputs of other types, such as a null row or missing conclusions, get the plain text
            // brush.
            return ResourceHelper.GetSolidBrushByKey("TextBrush");
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way only. Pushing a brush back is not supported.
            throw new NotSupportedException();
        }


        /// <summary>
        /// Maps each of the six width and gap columns to the error item of the same name. Any other
        /// column stays None, and so it matches conclusions whose error item is None.
        /// </summary>
        private DiffPairsRoutingObjectHasError GetDiffPairsRoutingObjectHasErrorItem(DiffPairsRoutingColumnNames widthColumnNames)
        {
            var diffPairsRoutingObjectHasError = DiffPairsRoutingObjectHasError.None;
            switch (widthColumnNames)
            {
                case DiffPairsRoutingColumnNames.MinimumWidth:
                    diffPairsRoutingObjectHasError = DiffPairsRoutingObjectHasError.MinimumWidth;
                    break;
                case DiffPairsRoutingColumnNames.MinimumGap:
                    diffPairsRoutingObjectHasError = DiffPairsRoutingObjectHasError.MinimumGap;
                    break;
                case DiffPairsRoutingColumnNames.PreferredWidth:
                    diffPairsRoutingObjectHasError = DiffPairsRoutingObjectHasError.PreferredWidth;
                    break;
                case DiffPairsRoutingColumnNames.PreferredGap:
                    diffPairsRoutingObjectHasError = DiffPairsRoutingObjectHasError.PreferredGap;
                    break;
                case DiffPairsRoutingColumnNames.MaximumWidth:
                    diffPairsRoutingObjectHasError = DiffPairsRoutingObjectHasError.MaximumWidth;
                    break;
                case DiffPairsRoutingColumnNames.MaximumGap:
                    diffPairsRoutingObjectHasError = DiffPairsRoutingObjectHasError.MaximumGap;
                    break;
            }

            return diffPairsRoutingObjectHasError;
        }
    }
}
