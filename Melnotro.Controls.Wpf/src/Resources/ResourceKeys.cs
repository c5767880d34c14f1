using System.Windows;

namespace Melnotro.Controls.Wpf.Resources
{
    /// <summary>
    /// Keys of the shared resources a window finds by key (Application.TryFindResource).
    /// </summary>
    public static class ResourceKeys
    {
        public static readonly ComponentResourceKey ImageMessageWarning = new ComponentResourceKey(typeof(ResourceKeys), nameof(ImageMessageWarning));
        public static readonly ComponentResourceKey ImageMessageConfirmation = new ComponentResourceKey(typeof(ResourceKeys), nameof(ImageMessageConfirmation));
    }
}
