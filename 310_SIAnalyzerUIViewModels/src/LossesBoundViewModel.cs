/*
 * Holds one losses bound (X and Y ranges plus a bound type) for data binding and reports its
 * validation errors through IDataErrorInfo. The indexer gives the message for a single field,
 * while Error joins every failing rule into one string, which HasError tests. SetBoundaryError
 * stores a bound-type error decided outside this class and refreshes all bindings so they ask for
 * messages again.
 */
using Melnotro.Controls.Wpf;
using SIAnalyzer.UI.Enums;
using SIAnalyzer.UI.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SIAnalyzer.UI.ViewModels
{
    public class LossesBoundViewModel : NotifyPropertyChangedBase, IDataErrorInfo
    {
        /// <summary>
        /// These two fields are set only through SetBoundaryError; nothing in this class derives
        /// them from the range values.
        /// </summary>
        bool isBoundTypeError;
        BoundType missingBoundType;

        public BoundType BoundType { get; set; }

        public double XStart { get; set; }

        public double XEnd { get; set; }

        public double YStart { get; set; }

        public double YEnd { get; set; }

        /// <summary>
        /// Rebuilds the whole Error string on each read.
        /// </summary>
        public bool HasError => !String.IsNullOrEmpty(Error);

        public void SetBoundaryError(BoundType missingBoundType, bool isBoundTypeError)
        {
            this.missingBoundType = missingBoundType;
            this.isBoundTypeError = isBoundTypeError;
            // An empty property name signals that every property changed, so bindings ask the
            // indexer again for every field, including BoundType.
            RaisePropertyChanged(string.Empty);
        }

        public string this[string columnName]
        {
            get
            {
                if (columnName == nameof(XStart))
                {
                    // The sign rule is checked first, so a negative XStart shows only that
                    // message; otherwise XEnd must be strictly greater, e.g. XStart 5 and XEnd 5
                    // fail on both fields.
                    if (this.XStart < 0)
                        return $"{Resource.SIAnalyzer_ValueOf} {columnName} {Resource.SIAnalyzer_NeedToBeV1}";
                    else if (this.XEnd <= this.XStart)
                        return $"{Resource.SIAnalyzer_ValueOf} {nameof(XEnd)} {Resource.SIAnalyzer_NeedToBeV2} {columnName}";
                }

                if (columnName == nameof(XEnd))
                {
                    if (this.XEnd < 0)
                        return $"{Resource.SIAnalyzer_ValueOf} {columnName} {Resource.SIAnalyzer_NeedToBeV1}";
                    else if (this.XEnd <= this.XStart)
                        return $"{Resource.SIAnalyzer_ValueOf} {columnName} {Resource.SIAnalyzer_NeedToBeV2} {nameof(XStart)}";
                }

                // Y values must be zero or below: YStart -3 passes, 0.5 fails.
                if (columnName == nameof(YStart) && this.YStart > 0)
                    return $"{Resource.SIAnalyzer_ValueOf} {columnName} {Resource.SIAnalyzer_NeedToBeV3}";

                if (columnName == nameof(YEnd) && this.YEnd > 0)
                    return $"{Resource.SIAnalyzer_ValueOf} {columnName} {Resource.SIAnalyzer_NeedToBeV3}";

                if (columnName == nameof(BoundType) && isBoundTypeError)
                    return string.Format(Resource.SIAnalyzer_AtLeastOneBound, missingBoundType);

                // Null tells the binding that this field is valid.
                return null;
            }
        }

        public string Error
        {
            get
            {
                var errors = new List<string>();

                if (this.XStart < 0)
                    errors.Add($"{Resource.SIAnalyzer_ValueOf} {nameof(XStart)} {Resource.SIAnalyzer_NeedToBeV1}");

                if (this.XEnd < 0)
                    errors.Add($"{Resource.SIAnalyzer_ValueOf} {nameof(XEnd)} {Resource.SIAnalyzer_NeedToBeV1}");

                if (this.XEnd <= this.XStart)
                    errors.Add($"{Resource.SIAnalyzer_ValueOf} {nameof(XEnd)} {Resource.SIAnalyzer_NeedToBeV2} {nameof(XStart)}");

                if (this.YStart > 0)
                    errors.Add($"{Resource.SIAnalyzer_ValueOf} {nameof(YStart)} {Resource.SIAnalyzer_NeedToBeV3}");

                if (this.YEnd > 0)
                    errors.Add($"{Resource.SIAnalyzer_ValueOf} {nameof(YEnd)} {Resource.SIAnalyzer_NeedToBeV3}");

                if (isBoundTypeError)
                    errors.Add(string.Format(Resource.SIAnalyzer_AtLeastOneBound, missingBoundType));

                // Unlike the indexer, every failing rule is listed: XStart -1 with XEnd -2 yields
                // three messages joined by spaces; null when none fail.
                return !errors.Any() ? null : String.Join(" ", errors);
            }
        }
    }
}
