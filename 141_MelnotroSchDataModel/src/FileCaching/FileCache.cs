/*
 * Keeps one process-wide cache of compressed file contents, indexed both by a generated Guid and
 * by a hash string. AddFile compresses a stream and returns the Guid of its entry, reusing an
 * existing entry when the hash is already known. ImportPackedFile stores bytes that are already
 * packed under a given Guid. GetUncompressedFileByGuid unpacks an entry and returns its text. Both
 * dictionaries are filled together through AddFileInternal and emptied together by Clear.
 */
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.Base.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;

namespace Melnotro.Sch.DataModel.FileCaching
{
    public class FileCacheItem
    {
        public System.Guid Id { get; set; }
        public string Hash { get; set; }
        public byte[] Content { get; set; }
    }

    public class FileCache
    {
        public static FileCache Instance { get; } = new FileCache();
        public IReadOnlyDictionary<Guid, FileCacheItem> GuidToCompressedFile => guidToPackedFile;
        public IReadOnlyDictionary<string, FileCacheItem> HashToCompressedFile => hashToPackedFile;

        private readonly ConcurrentDictionary<Guid, FileCacheItem> guidToPackedFile = new ConcurrentDictionary<Guid, FileCacheItem>();
        private readonly ConcurrentDictionary<string, FileCacheItem> hashToPackedFile = new ConcurrentDictionary<string, FileCacheItem>();

        public Guid AddFile(Stream fileStream, string hash)
        {
            // A known hash returns the existing Guid without reading or compressing the stream.
            if (HashToCompressedFile.TryGetValue(hash, out FileCacheItem existingPackedFile))
                return existingPackedFile.Id;

            var packedFileCacheItem = new FileCacheItem
            {
                Id = Guid.NewGuid(),
                Hash = hash,
                Content = CompressionUtils.PackStream(fileStream)
            };
            AddFileInternal(packedFileCacheItem);
            return packedFileCacheItem.Id;
        }

        public Guid AddFile(Stream fileStream)
        {
            // The hash is computed by RtMD5Ex from the stream and then used both for the duplicate
            // check and as the second index key.
            var hash = RtMD5Ex.FullStringMD5Digest(fileStream);
            return AddFile(fileStream, hash);
        }

        public UncompressedCachedFile GetUncompressedFileByGuid(Guid guid)
        {
            if (GuidToCompressedFile.TryGetValue(guid, out FileCacheItem compressedFileCacheItem))
            {
                // The content is unpacked and read to the end as text by StreamReader. An unknown
                // Guid falls through and returns null.
                using (var uncompressedStream = CompressionUtils.UnpackStream(compressedFileCacheItem.Content))
                using (var streamReader = new StreamReader(uncompressedStream))
                    return new UncompressedCachedFile {UncompressedFile = streamReader.ReadToEnd()};
            }
            return null;
        }

        public void ImportPackedFile(Guid guid, string hash, byte[] data)
        {
            // An existing Guid wins, and the new hash and data are dropped.
            if (GuidToCompressedFile.ContainsKey(guid))
                return;

            var item = new FileCacheItem
            {
                Id = guid,
                Hash = hash,
                Content = data
            };
            AddFileInternal(item);

        }

        public void Clear()
        {
            guidToPackedFile.Clear();
            hashToPackedFile.Clear();
        }
        
        private bool AddFileInternal(FileCacheItem compressedFileCacheItem)
        {
            // The single & evaluates both TryAdd calls even when the first fails. The result is
            // true only when both inserts succeeded.
            return guidToPackedFile.TryAdd(compressedFileCacheItem.Id, compressedFileCacheItem) &
                hashToPackedFile.TryAdd(compressedFileCacheItem.Hash, compressedFileCacheItem);
        }
    }

    public class UncompressedCachedFile : IDisposable
    {
        public string UncompressedFile { get; set; }

        /// <summary>
        /// Dispose only drops the string reference.
        /// </summary>
        public void Dispose()
        {
            UncompressedFile = null;
        }
    }
}
