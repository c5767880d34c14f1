using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Net.Http;

namespace Melnotro.ProjectHistory.Export.Helpers
{
    /// <summary>
    /// The users' avatars by their addresses (not in the first commit; written from its caller):
    /// each downloaded once; none for an empty address or one that cannot be read.
    /// </summary>
    internal class UserAvatars
    {
        private static readonly HttpClient Http = new HttpClient();
        private readonly ConcurrentDictionary<string, Image> images = new ConcurrentDictionary<string, Image>();

        public Image GetImageByUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
                return null;
            return images.GetOrAdd(url, address =>
            {
                try
                {
                    var bytes = Http.GetByteArrayAsync(address).GetAwaiter().GetResult();
                    return Image.FromStream(new MemoryStream(bytes));
                }
                catch (Exception)
                {
                    return null;
                }
            });
        }
    }
}
