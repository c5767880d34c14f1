/*
 * Shows reference net kinds in grid cells through the shared net-kind dictionary and maps edited
 * labels back by reverse lookup. Kinds without a label show their enum name.
 */
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using RT_PCB;
using System.Linq;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource.Converters
{
    public class ReferenceNetKindConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            if (value is TReferenceNetKind)
            {
                var colorStyle = (TReferenceNetKind)value;
                if (EnumToStringDictionaries.ReferenceNetKinds.TryGetValue(colorStyle,
                    out var printedType))
                {
                    return printedType;
                }
            }

            return value?.ToString();
        }

        public object ConvertBack(object value, object parameter)
        {
            if (value is string strValue)
            {
                // The first exactly matching label wins. Unmatched text gives the enum's zero
                // value.
                return EnumToStringDictionaries.ReferenceNetKinds.FirstOrDefault(type => type.Value == strValue).Key;
            }

            return value;
        }
    }
}
