/*
 * Value converter that maps a category key, given as text, to an icon image. The constructor fills
 * a table from string keys to images, which the base class's GetResourceDictionaryImage fetches by
 * resource name. GetDefinedImage overrides the base hook and answers from that table, and Convert
 * passes the bound value's string form to the base class's Convert(string).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.Search.Common.View.Converters;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Converters;

public class PartSearchTextToIconConverter : TextToIconConverterBase, IValueConverter
{
    private readonly Dictionary<string, ImageSource> baseImages;


    public PartSearchTextToIconConverter()
    {
        // The table is built once per converter instance, and the last two keys share the same
        // image resource. The collection initializer calls Add, so two equal keys would throw an
        // ArgumentException when the converter is created.
        baseImages = new Dictionary<string, ImageSource>
        {
            { "1102", GetResourceDictionaryImage("ImageToolsSuppliesSource") },//1102
            { "1064", GetResourceDictionaryImage("ImageDiscreteSemiconductorsSource") },//1064
            { "1065", GetResourceDictionaryImage("ImageTestEquipmentSource") },//1065
            { "1070", GetResourceDictionaryImage("ImageCircuitProtectionSource") },//1070
            { "1101", GetResourceDictionaryImage("ImageMachiningDrillSource") },//1101
            { "1110", GetResourceDictionaryImage("ImageSensorsSource") },//1110
            { "1119", GetResourceDictionaryImage("ImagePassiveComponentsSource") },//1119
            { "1120", GetResourceDictionaryImage("ImageConnectorsSource") },//1120
            { "1132", GetResourceDictionaryImage("ImageOptoelectronicsSource") },//1132
            { "1151", GetResourceDictionaryImage("ImagePowerProductsSource") },//1151
            { "1153", GetResourceDictionaryImage("ImageElectromechanicalSource") },//1153
            { "1179", GetResourceDictionaryImage("ImageCablesAndWireSource") },//1179
            { "1156", GetResourceDictionaryImage("ImageIntegratedCircuitsSource") },//1156
            { "1232", GetResourceDictionaryImage("ImageIndustrialControlSource") },//1232
            { "2000", GetResourceDictionaryImage("ImageUncategorizedSource") },//Uncategorized 
            { Common.AlnevioCategories.AlnevioCategoryKind.CustomDatabaseParts, GetResourceDictionaryImage("ManagedComponentSubcategoryImageSourceKey") },
            {"99999", GetResourceDictionaryImage("ManagedComponentSubcategoryImageSourceKey")} 
        };
    }

    protected override ImageSource GetDefinedImage(string name)
    {
        // Any name not in the table, for example "1234", falls back to the image stored under
        // "2000".
        if (baseImages.TryGetValue(name, out var uriImageSource))
            return uriImageSource;

        return baseImages["2000"];
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Non-string values are converted with ToString first, so 1102 and "1102" find the same
        // entry. A null value is passed on as a null string.
        return Convert(value?.ToString());
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // One-way only: DoNothing leaves the source untouched.
        return Binding.DoNothing;
    }
}
