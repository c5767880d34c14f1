using System.Windows;
using System.Windows.Media;

namespace Melnotro.Controls.Wpf.Resources
{
    /// <summary>
    /// Images that the host program's theme supplies in a dictionary of its own; each is read by its
    /// key from <see cref="ExternalResources"/> and is null while no dictionary is set or it lacks the key.
    /// </summary>
    public static class DynamicExternalResources
    {
        public static ResourceDictionary ExternalResources { get; set; }

        public static DrawingImage AfsServerImage => Get(nameof(AfsServerImage));

        public static DrawingImage ServerComponentImage => Get(nameof(ServerComponentImage));

        private static DrawingImage Get(string key)
        {
            var resources = ExternalResources;
            return resources != null && resources.Contains(key) ? resources[key] as DrawingImage : null;
        }
    }
}
