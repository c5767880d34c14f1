/*
 * Downloads images by URI through a client proxy and caches the download tasks, keyed by absolute
 * URI. A later request for a cached URI gets the same task. URIs are queued in insertion order.
 * Once the queue grows past 100 entries, a background cleanup evicts the oldest ones until 80
 * remain. A failed download resolves to a null image, and that null stays cached like any other
 * result.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Melnotro.Sdk.DxpAppServer;


namespace Melnotro.SupplyChain.Views
{
    public static class CachedImages
    {
        private const int LimitItems = 100;
        private const int Threshold = 20;
        private const int CleanupToItems = LimitItems - Threshold;

        /// <summary>
        /// If the task has already finished, the image is returned at once, possibly null.
        /// Otherwise this returns null and calls onComplete when the download ends, so the caller
        /// can ask again and hit the cache.
        /// </summary>
        public static ImageSource FromUrlAsync(Uri uri, Action onComplete)
        {
            if (uri == null)
                return null;

            var task = FromUrlAsync(uri);
            if (task.IsCompleted)
                return task.Result;

            task.ContinueWith(t => onComplete());
            return null;
        }

        public static Task<ImageSource> FromUrlAsync(Uri uri)
        {
            if (uri == null)
            {
                // A null URI gets a shared, already-completed task whose result is null.
                return noImageTask;
            }


            if (!cachedImages.TryGetValue(uri.AbsoluteUri, out var task))
            {
                task = DownloadAsync(uri);
                AddToCache(uri, task);
            }

            return task;
        }


        /// <summary>
        /// Any exception from reading or decoding yields null rather than a faulted task.
        /// </summary>
        private static async Task<ImageSource> DownloadAsync(Uri uri)
        {
            try
            {
                var stream = await Task.Run(()=>ReadStream(uri)).ConfigureAwait(false);
                // ReadStream leaves the position at the end after writing, so the stream is
                // rewound before decoding.
                stream.Seek(0, SeekOrigin.Begin);

                return CreateImage(stream);
            }
            catch
            {
               return null;
            }

        }
        private static void AddToCache(Uri uri, Task<ImageSource> value)
        {

            cachedImages[uri.AbsoluteUri] = value;
            queue.Enqueue(uri);

            // For example, adding the 101st entry starts a cleanup that dequeues 21 URIs, leaving
            // 80.
            if (queue.Count > LimitItems)
            {
                Task.Factory.StartNew(CleanupCache);
            }
        }

        private static void CleanupCache()
        {
            while (queue.Count > CleanupToItems)
            {
                if (queue.TryDequeue(out var uri))
                {
                    cachedImages.TryRemove(uri.AbsoluteUri, out _);
                }
            }
        }

        /// <summary>
        /// The whole response is copied into memory in 4096-byte chunks. A missing response stream
        /// gives an empty stream.
        /// </summary>
        private static MemoryStream ReadStream(Uri uri)
        {
            var stream = new MemoryStream();

            var webRequest = System.Net.WebRequest.CreateDefault(uri);
            webRequest.Proxy = ClientUtils.GetClientWebProxy(uri, null);

            var buffer = new byte[4096];

            using (var proxiedResponse = webRequest.GetResponse())
            using (var proxyStream = proxiedResponse.GetResponseStream())
            {
                if (proxyStream == null)
                    return stream;

                int readLength;

                while ((readLength = proxyStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    stream.Write(buffer, 0, readLength);
                }
            }

            return stream;
        }

        private static ImageSource CreateImage(Stream stream)
        {
            var imageSource = new BitmapImage();
            imageSource.BeginInit();
            imageSource.StreamSource = stream;
            imageSource.EndInit();
            // Freezing makes the bitmap immutable, so a thread other than the one that created it
            // can use it.
            imageSource.Freeze();
            return imageSource;
        }

        /// <summary>
        /// Holds tasks rather than images, so callers that arrive during a download can wait on it.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Task<ImageSource>> cachedImages = new ConcurrentDictionary<string, Task<ImageSource>>();
        private static readonly ConcurrentQueue<Uri> queue = new ConcurrentQueue<Uri>();
        private static readonly Task<ImageSource> noImageTask = Task.FromResult((ImageSource) null);
    }
}
