using System;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Models
{
    /// <summary>Represents a token used to identify a caching session.</summary>
    public struct CacheToken
    {
        /// <summary>Represents an empty caching session.</summary>
        public static CacheToken None;

        /// <summary>
        /// Initializes a new instance of the <see cref="CacheToken"/> structure.
        /// </summary>
        /// <param name="cacheID">A value that represents the identification number of the current session if any.</param>
        public CacheToken(object cacheID)
        {
            // Any object may serve as the ID; Validate checks it only when called.
            CacheID = cacheID;
        }

        /// <summary>Gets the identification number of the current session if any.</summary>
        public object CacheID { get; private set; }

        /// <summary>Ensures that the current instance is usable otherwise throws an <see cref="InvalidOperationException"/>.</summary>
        public void Validate()
        {
            // None and default(CacheToken) have a null ID, so they always fail here.
            if (CacheID == null)
            {
                throw new InvalidOperationException("Cache ID cannot be null!");
            }
            else if (CacheID is string && string.IsNullOrWhiteSpace((string)CacheID))
            {
                throw new InvalidOperationException("Cache ID cannot be empty!");
            }
        }
    }
}
