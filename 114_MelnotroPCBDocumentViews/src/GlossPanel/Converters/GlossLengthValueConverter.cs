/*
 * Turns the sentinel length codes -4, -1, -3 and -2 into their localized labels for display and
 * parses those labels back into codes, handing every other value to LengthValueConverter. Display
 * picks its table by this class's IsDiffPair property, while parsing picks it by Wrapper's
 * IsDiffPair flag; both tables hold the same four entries. Validate runs the same parse as
 * TryConvertBack.
 */
using Melnotro.PCB.Common.DocumentViews;
using Melnotro.PCB.DocumentViews.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.PCB.DocumentViews.GlossPanel.Converters
{
    public class GlossLengthValueConverter : LengthValueConverter
    {
        /// <summary>
        /// Code-to-label table for non-diff-pair lengths; TryConvertBack reverses it, so its labels
        /// must stay distinct when case is ignored.
        /// </summary>
        private Dictionary<int, string> lengthModes = new Dictionary<int, string>
        { { -4, Resources.PCBGlossPanel_LengthCurrent },
          { -1, Resources.PCBGlossPanel_LengthMin },
          { -3, Resources.PCBGlossPanel_LengthMax },
          { -2, Resources.PCBGlossPanel_LengthPreferred } };

        /// <summary>
        /// Gets or sets a value indicating whether is diff pair.
        /// </summary>
        public bool IsDiffPair
        {
            get;
            set;
        }

        /// <summary>
        /// values[0] is read as an int: -3 yields the LengthMax label, while 250 falls through to
        /// the base formatting.
        /// </summary>
        protected override string GetCurrentValue(object[] values)
        {
            var intItem = System.Convert.ToInt32(values[0]);

            if (IsDiffPair && this.diffPairLenghtModes.ContainsKey(intItem))
            {
                return this.diffPairLenghtModes[intItem];
            }

            if (!IsDiffPair && this.lengthModes.ContainsKey(intItem))
            {
                return this.lengthModes[intItem];
            }

            return base.GetCurrentValue(values);
        }

        /// <summary>
        /// Parses with a null parameter and discards the parsed codes, so only success and the
        /// error message reach the ValidationResult.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            object[] result;
            string errorMessage;

            var validationResult = this.TryConvertBack(value, null, out result, out errorMessage);
            return new ValidationResult(validationResult, errorMessage);
        }

        private Dictionary<int, string> diffPairLenghtModes = new Dictionary<int, string>
        { { -4, Resources.PCBGlossPanel_LengthCurrent },
          { -1, Resources.PCBGlossPanel_LengthMin },
          { -3, Resources.PCBGlossPanel_LengthMax },
          { -2, Resources.PCBGlossPanel_LengthPreferred } };

        /// <inheritdoc />
        protected override bool TryConvertBack(object value, object parameter, out object[] result, out string errorMessage)
        {
            try
            {
                if (Wrapper?.IsDiffPair == true)
                {
                    // Reverses the table from label to code with case-insensitive invariant
                    // matching; labels equal ignoring case would make ToDictionary throw, which
                    // ends in the catch below.
                    var diffPairDictionary = this.diffPairLenghtModes.ToDictionary(x => x.Value, x => x.Key,
                            StringComparer.InvariantCultureIgnoreCase);

                    if (diffPairDictionary.ContainsKey(value.ToString()))
                    {
                        // The code goes to the first binding source, and Binding.DoNothing leaves
                        // the second source unchanged.
                        result = new object[] { diffPairDictionary[value.ToString()], Binding.DoNothing };

                        errorMessage = null;
                        return true;
                    }
                }

                Dictionary<string, int> lengthDictonary = this.lengthModes.ToDictionary(
                      x => x.Value, x => x.Key,
                      StringComparer.InvariantCultureIgnoreCase);

                if (lengthDictonary.ContainsKey(value.ToString()))
                {
                    result = new object[] { lengthDictonary[value.ToString()], Binding.DoNothing };

                    errorMessage = null;
                    return true;
                }

                // Text that is not a label in either table is parsed by the base converter.
                return base.TryConvertBack(value, parameter, out result, out errorMessage);
            }
            catch (Exception ex)
            {
                // Any exception, such as a null value reaching ToString, becomes a failed parse
                // with both targets unset and the exception text as the error.
                result = new object[] { DependencyProperty.UnsetValue, DependencyProperty.UnsetValue };
                errorMessage = ex.Message;
                return false;
            }
        }
    }
}
