/*
 * Maps a LayerType to a SolidColorBrush looked up by key in the application resources, with
 * several layer types sharing one brush.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.UI.Converters;

public class LayerTypeToBrushConverter : IValueConverter
{
    /// <summary>
    /// Dielectric, Signal, MixedLayer, any unlisted enum value and any non-LayerType input,
    /// including null, fall through to DefaultLayerBrush.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Because of the as cast, each branch returns null if its resource exists but is not a
        // SolidColorBrush.
        var resources = Application.Current.Resources;

        if (value is LayerType layerType)
        {
            switch (layerType)
            {
                case LayerType.Dielectric:
                case LayerType.Signal:
                case LayerType.MixedLayer:
                    break;

                case LayerType.Overlay:
                    return resources["OverlayLayerBrush"] as SolidColorBrush;

                case LayerType.SolderMask:
                    return resources["SolderMaskLayerBrush"] as SolidColorBrush;

                // Four plane and metal types share ElectricLayerBrush.
                case LayerType.Plane:
                case LayerType.GroundPlaneLayer:
                case LayerType.SplitPlaneLayer:
                case LayerType.Metal3:
                    return resources["ElectricLayerBrush"] as SolidColorBrush;

                case LayerType.SurfaceFinish:
                    return resources["SurfaceFinishLayerBrush"] as SolidColorBrush;

                case LayerType.Isolation:
                    return resources["IsolationLayerBrush"] as SolidColorBrush;

                case LayerType.Core:
                    return resources["CoreLayerBrush"] as SolidColorBrush;

                // Prepreg, PrePregBuilder and RF are all drawn with PrepregLayerBrush.
                case LayerType.Prepreg:
                case LayerType.PrePregBuilder:
                case LayerType.RF:
                    return resources["PrepregLayerBrush"] as SolidColorBrush;

                case LayerType.Plating:
                    return resources["PlatingLayerBrush"] as SolidColorBrush;

                case LayerType.Adhesive:
                    return resources["AdhesiveLayerBrush"] as SolidColorBrush;

                case LayerType.Stiffener:
                    return resources["StiffenerLayerBrush"] as SolidColorBrush;

                case LayerType.Misc:
                    return resources["MiscLayerBrush"] as SolidColorBrush;

                case LayerType.Marking:
                    return resources["MarkingLayerBrush"] as SolidColorBrush;
            }
        }

        return resources["DefaultLayerBrush"] as SolidColorBrush;
    }

    /// <summary>
    /// One-way only; converting back throws.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
