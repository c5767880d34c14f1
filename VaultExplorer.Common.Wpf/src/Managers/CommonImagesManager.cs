using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using DXP;
using VaultExplorer.Common.Wpf.Utils;

namespace VaultExplorer.Common.Managers
{
    /// <summary>
    /// The explorer's images of the host's image indexes and document kinds: image files in the
    /// host's system folder (Images\&lt;index&gt;.png, Images\&lt;document kind&gt;.png); a document's
    /// index is the one the workspace gives its file. Only images whose file exists are answered.
    /// </summary>
    public sealed class CommonImagesManager
    {
        public static CommonImagesManager Instance { get; } = new CommonImagesManager();

        private CommonImagesManager()
        {
        }

        private static string ImagesFolder
        {
            get
            {
                var client = GlobalVars.Client;
                return client == null ? null : Path.Combine(IClientHelper.GetClientAPI(client).SpecialFolder_MelnotroSystem(), "Images");
            }
        }

        private static string ExistingImage(string name)
        {
            var folder = ImagesFolder;
            if (string.IsNullOrEmpty(folder) || string.IsNullOrEmpty(name))
                return null;
            var path = Path.Combine(folder, name + ".png");
            return File.Exists(path) ? path : null;
        }

        /// <summary>The image file of the host's image index (null when there is none).</summary>
        public string GetImagePathByIndex(int index) => index < 0 ? null : ExistingImage(index.ToString());

        /// <summary>The image of each document (by its file name) that has one: its index in the workspace.</summary>
        public IDictionary<string, string> GetImagesByDocumentHrid(IEnumerable<string> hrids)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var workspace = GlobalVars.DXPWorkSpace;
            foreach (var hrid in hrids)
            {
                if (workspace == null || string.IsNullOrEmpty(hrid) || result.ContainsKey(hrid))
                    continue;
                var path = GetImagePathByIndex(workspace.DM_GetManagedDocumentImageIndex(hrid));
                if (path != null)
                    result[hrid] = path;
            }
            return result;
        }

        /// <summary>The image of each document kind that has one.</summary>
        public IDictionary<string, string> GetDocumentKindsWithImagePaths(IEnumerable<string> kinds)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var kind in kinds)
            {
                if (string.IsNullOrEmpty(kind) || result.ContainsKey(kind))
                    continue;
                var path = ExistingImage(kind);
                if (path != null)
                    result[kind] = path;
            }
            return result;
        }

        /// <summary>The image of a document kind, for WPF (null when there is none).</summary>
        public static ImageSource GetImageSourceForFileType(string type)
        {
            var path = ExistingImage(type);
            return path == null ? null : WpfIcons.GetImage(new Uri(path, UriKind.Absolute));
        }
    }
}
