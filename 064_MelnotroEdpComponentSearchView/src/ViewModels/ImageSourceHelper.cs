/*
 * Supplies component images for the views. The simulation-model image is looked up once in a
 * packed resource dictionary and kept in a static field, and the server component image is read
 * from shared external resources.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Melnotro.Controls.Wpf.Resources;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels;

public class ImageSourceHelper
{
    private const char KeysSeparator = '-';
    private static ImageSource? localSimComponentImage;
    
    /// <summary>
    /// Get image for component from simulation model and cache it.
    /// </summary>
    public static ImageSource? GetLocalSimComponentImage()
    {
        if (localSimComponentImage == null)
        {
            var resourcesPath = "pack://application:,,,/Melnotro.Edp.ComponentSearch.View;component/Views/Resources.xaml";
            // Read simulation model images from resources
            var dictionary = new ResourceDictionary { Source = new Uri(resourcesPath, UriKind.RelativeOrAbsolute) };

            // The first key containing SimulationModel whose value is an ImageSource wins; if none
            // matches, the field stays null and the dictionary is loaded again on the next call.
            foreach (var key in dictionary.Keys)
            {
                var photoKey = key.ToString();
                if (!photoKey.Contains("SimulationModel")) continue;
                
                var value = dictionary[key];
                if (value is not ImageSource source) continue;
                    
                localSimComponentImage = source;
                break;
            }
        }
        
        return localSimComponentImage;
    }

    public static ImageSource? GetComponentImageSource()
    {
        return DynamicExternalResources.ServerComponentImage;
    }
}
