using System.Collections.Concurrent;
using System.ComponentModel.Composition;
using VaultExplorer.Common.Wpf.Interfaces;
using VaultExplorer.Common.Wpf.Utils;

namespace VaultExplorer.Common.Wpf.Services
{
    /// <summary>
    /// The content types' images, each made once (WpfIcons, at the display's scale) and kept;
    /// an empty or unknown type has none.
    /// </summary>
    [Export(typeof(IWpfImageCacheService))]
    public sealed class WpfImageCacheService : IWpfImageCacheService
    {
        private readonly ConcurrentDictionary<string, object> images = new ConcurrentDictionary<string, object>();

        public object GetImageForContentType(string contentTypeGuid) =>
            string.IsNullOrEmpty(contentTypeGuid)
                ? null
                : images.GetOrAdd(contentTypeGuid, guid => WpfIcons.GetContentTypeImage(guid, DpiAwarenessService.GetDpiScaleFactor()));
    }
}
