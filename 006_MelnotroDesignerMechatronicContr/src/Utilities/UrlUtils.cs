using System;

namespace Melnotro.Designer.Mechatronic.Contracts.Utilities
{
    public static class UrlUtils
    {
        /// <summary>
        /// The address one level up, ending with a slash: http://host/a/b (or http://host/a/b/)
        /// gives http://host/a/.
        /// </summary>
        public static string GetParentUriString(Uri uri)
        {
            var text = uri.GetLeftPart(UriPartial.Path).TrimEnd('/');
            return text.Substring(0, text.LastIndexOf('/') + 1);
        }
    }
}
