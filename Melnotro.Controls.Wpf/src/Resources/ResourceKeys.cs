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

        private static readonly System.Collections.Concurrent.ConcurrentDictionary<int, ComponentResourceKeyWithDxpIndex> dxpIndexKeys =
            new System.Collections.Concurrent.ConcurrentDictionary<int, ComponentResourceKeyWithDxpIndex>();

        /// <summary>The key of the drawing of the host's image index (one key an index).</summary>
        public static ComponentResourceKeyWithDxpIndex GetKeyByDxpIndex(int index) =>
            dxpIndexKeys.GetOrAdd(index, i => new ComponentResourceKeyWithDxpIndex(i));
    }

    /// <summary>A shared resource's key named by the host's image index.</summary>
    public class ComponentResourceKeyWithDxpIndex : ComponentResourceKey
    {
        public int DxpIndex { get; }

        public ComponentResourceKeyWithDxpIndex(int dxpIndex) : base(typeof(ResourceKeys), "DxpIndex" + dxpIndex)
        {
            DxpIndex = dxpIndex;
        }
    }
}
