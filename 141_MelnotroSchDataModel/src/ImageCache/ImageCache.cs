/*
 * Keeps one shared cache that maps a content-hash ImageId to an ImageCacheItem and to a per-image
 * table of other cached items that are its rotated versions. ProcessFromImport fills it one
 * schematic document at a time: GetRawImageData splits each record into image bytes and a format
 * name, the result is hashed into an ImageId, that id is set on every referencing SchDataImage,
 * and the item is stored and then cross-linked with the other images of the same document.
 * GetImage decodes lazily through GetImageFromItemCache, which drops an entry whose load fails
 * with a message and adds one that loads but is missing. GetRotatedImage serves a linked rotation,
 * or has the image rotate itself, reads the result under the returned id, and links it both ways
 * with the original and its known rotations.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects.Utils.Images;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.ImageCache
{
    public class ImageCache
    {
        /// <summary>
        /// The constructor is private, so every caller shares this one dictionary.
        /// </summary>
        public static ImageCache Instance { get; } = new ImageCache();

        // imageId key = image data hash; val = default image rotation and cache of rotated versions
        private readonly Dictionary<ImageId, (ImageCacheItem item, Dictionary<TRotationBy90, ImageCacheItem>
            rotatedImages)> cache;

        private ImageCache()
        {
            cache = new Dictionary<ImageId, (ImageCacheItem item, Dictionary<TRotationBy90, ImageCacheItem>)>();
        }
        
        public void Clear()
        {
            cache.Clear();
        }

        /// <summary>
        /// The outer key is a document's full path. The inner key is the rotation that record was
        /// stored with, mapped to its raw record bytes and the SchDataImage objects that use it.
        /// </summary>
        public void ProcessFromImport(Dictionary<string, Dictionary<TRotationBy90, (byte[] data, List<SchDataImage> 
            imageReferences)>> dataToProcess)
        {
            // imageRawData = rotation contained in that data; imageId
            Dictionary<TRotationBy90, ImageId> registeredIds = new Dictionary<TRotationBy90, ImageId>();
            
            foreach (string schDocumentFullPath in dataToProcess.Keys)
            {
                // Reset for each document, so the linking pass below only relates images imported
                // from the same document.
                registeredIds.Clear();
                foreach (TRotationBy90 imageRawDataRotation in dataToProcess[schDocumentFullPath].Keys)
                {
                    (byte[] data, List<SchDataImage> imageReferences) = dataToProcess[schDocumentFullPath][imageRawDataRotation];

                    byte[] rawImageData = GetRawImageData(data, imageRawDataRotation, out string imageFormat, out string errorMessage);
                    // When parsing fails, the id is hashed from the unparsed record instead, so
                    // the references still get an id even though nothing is cached for it.
                    ImageId imageId = string.IsNullOrEmpty(errorMessage) ? new ImageId(rawImageData) : new ImageId(data);
                    
                    imageReferences.ForEach(i => i.SetImageId(imageId));
                    
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        lock (cache)
                        {
                            // An id already in the cache, for example from an earlier document, is
                            // neither re-added nor put in registeredIds, so it takes no part in
                            // this document's links.
                            if (cache.ContainsKey(imageId)) continue;

                            registeredIds.Add(imageRawDataRotation, imageId);
                            cache.Add(imageId, (new ImageCacheItem(imageId, rawImageData, imageFormat, 
                                imageRawDataRotation), new Dictionary<TRotationBy90, ImageCacheItem>()));
                        }
                    }
                }

                lock (cache)
                {
                    // Links every pair of images registered for this document, keyed by the other
                    // record's rotation. Example: rotation A gave id1 and B gave id2, so id1's
                    // table gets B → item of id2 and id2's table gets A → item of id1; keys
                    // already present are left as they are.
                    foreach (TRotationBy90 rotation in registeredIds.Keys)
                    {
                        ImageId imageId = registeredIds[rotation];
                        if (cache.TryGetValue(imageId, out var val))
                        {
                            foreach ((TRotationBy90 key, ImageId value) in registeredIds.Where(x => x.Key != rotation))
                            {
                                if (!val.rotatedImages.ContainsKey(key))
                                {
                                    // Every id in registeredIds was added to the cache in the loop
                                    // above.
                                    val.rotatedImages.Add(key, cache[value].item);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An unknown id gives an empty array rather than null; a known item must already have its
        /// image loaded, as ImageCacheItem.GetDataForExport reads the decoded image.
        /// </summary>
        public byte[] GetImageDataForExport(ImageId imageId)
        {
            if (cache.TryGetValue(imageId, out var item))
            {
                return item.item.GetDataForExport();
            }

            return new byte[0];
        }

        /// <summary>
        /// An unknown id returns null with an empty errorMessage, so callers must test the result
        /// and not only the message.
        /// </summary>
        public ImageBase GetImage(ImageId imageId, out string errorMessage)
        {
            errorMessage = string.Empty;
            ImageBase result = null;
            if (cache.TryGetValue(imageId, out var item))
            {
                result = GetImageFromItemCache(item.item, imageId, out errorMessage);
            }

            return result;
        }

        public ImageBase GetRotatedImage(ImageId origImageId, TRotationBy90 rotateBy, out string errorMessage)
        {
            // Assumes that GetImage has already been called (guaranteed by calling GetSchDocument)
            var cached = cache[origImageId];
            if (!cached.rotatedImages.TryGetValue(rotateBy, out var alreadyRotated))
            {
                // Loads the original image
                var origImage = GetImageFromItemCache(cached.item, origImageId, out string message);
                // RotateImage returns the id of the rotated image, or ImageId.Empty on failure, in
                // which case null is returned with RotateImage's message.
                var rotatedImageId = origImage.RotateImage(rotateBy, out errorMessage);
                if (rotatedImageId.Equals(ImageId.Empty))
                {
                    return null;
                }

                // If rotating yields the same id as the original, no links are recorded and
                // GetImage below returns the original.
                if (!origImageId.Equals(rotatedImageId))
                {
                    // The indexer throws KeyNotFoundException if there is no cache entry under
                    // rotatedImageId after RotateImage returns.
                    var rotImageCached = cache[rotatedImageId];
                    // store rotated image in the original index
                    RegisterRotatedImageForImageId(origImageId, rotateBy, rotImageCached.item);
                    // store original in the rotation index
                    RegisterRotatedImageForImageId(rotatedImageId, rotateBy.Invert(), cached.item);
                    // Propagates the new image to the original's other known rotations. The filter
                    // skips the original and the new image, so the writes below only touch other
                    // entries' tables and the dictionary being enumerated is not changed mid-loop.
                    foreach ((TRotationBy90 fromDoc, ImageCacheItem origImageItem) in cached.rotatedImages.Where(
                                 i =>
                                     !i.Value.ImageId.Equals(origImageId) && !i.Value.ImageId.Equals(rotatedImageId)))
                    {
                        // RotateRight combines the requested rotation with that entry's key, and
                        // Invert gives the reverse link from the new image.
                        var realRotation = rotateBy.RotateRight(fromDoc);
                        // store rotated image as a rotated version of this image rotation
                        RegisterRotatedImageForImageId(origImageItem.ImageId, realRotation, rotImageCached.item);
                        // store this image rotation as a rotated version of the rotated image
                        RegisterRotatedImageForImageId(rotatedImageId, realRotation.Invert(), origImageItem);
                    }
                }

                // Goes through the normal lookup, which loads the rotated image and sets
                // errorMessage.
                return GetImage(rotatedImageId, out errorMessage);
            }

            // A rotation already linked to this image is decoded from its own item, under that
            // item's own id.
            return GetImageFromItemCache(alreadyRotated, alreadyRotated.ImageId, out errorMessage);
        }

        /// <summary>
        /// Reads the whole stream from position 0 and uses the given id or the hash of the bytes.
        /// An id that is not yet cached gets a fresh item, which GetImageFromItemCache adds only if
        /// decoding succeeds.
        /// </summary>
        public ImageBase GetImage(Stream stream, string imageFormat, TRotationBy90 orientation, out string errorMessage,
            ImageId imageId = null)
        {
            byte[] data = new byte[stream.Length];
            stream.Position = 0;
            stream.Read(data, 0, (int) stream.Length);
            var id = imageId ?? new ImageId(data);
            if (!cache.TryGetValue(id, out var cachedItem))
            {
                // cachedItem is the default tuple here, so only its item is filled; the rotation
                // table is created when the entry is added.
                cachedItem.item = new ImageCacheItem(id, data, imageFormat, orientation);
            }

            return GetImageFromItemCache(cachedItem.item, id, out errorMessage);
        }

        /// <summary>
        /// Returns false when the id is not cached.
        /// </summary>
        public bool RemoveImage(ImageId imageId)
        {
            return cache.Remove(imageId);
        }

        /// <summary>
        /// Splits an imported record into the image bytes to cache and their format name. As parsed
        /// here, a record is an image that System.Drawing can read, optionally followed by one
        /// length byte, that many UTF-8 bytes of a graphic class name, and data of that class;
        /// without this trailer the format stays "TBitmap".
        /// </summary>
        private static byte[] GetRawImageData(byte[] data, TRotationBy90 rotation, out string imageFormat, 
            out string errorMessage)
        {
            errorMessage = string.Empty;
            imageFormat = "TBitmap";
            // Empty input returns an empty array with no error, so the caller caches it under the
            // hash of zero bytes, the same id as ImageId.Empty.
            if (data.Length == 0)
            {
                return new byte[0];
            }
            using (MemoryStream input = new MemoryStream(data))
            {
                // in new gengine data records, added format bit to the end when format not bitmap
                input.Position = 0;
                System.Drawing.Image image;
                try
                {
                    // A record that System.Drawing cannot read returns an empty array and the
                    // exception message, and the caller then does not cache it.
                    image = System.Drawing.Image.FromStream(input);
                }
                catch (System.Exception e)
                {
                    errorMessage = e.Message;
                    return new byte[0];
                }

                using (MemoryStream rawBitmap = new MemoryStream())
                {
                    // Re-saving the decoded image in its own format gives the length taken as the
                    // size of the leading image. When that covers the whole input there is no
                    // trailer, and the original bytes are returned unchanged.
                    image.Save(rawBitmap, image.RawFormat);
                    var rawBmpLen = rawBitmap.Length;
                    image.Dispose();
                    if (rawBmpLen >= input.Length)
                    {
                        return data;
                    }

                    input.Position = rawBmpLen;

                    // The byte right after the leading image is read as the class name length.
                    int graphicClassLen = input.ReadByte();
                    // If the name would reach or pass the end, only the first rawBmpLen bytes are
                    // returned. Example: with a 1010-byte input, rawBmpLen 1000 and length byte
                    // 20, the position is 1001 and 1010 <= 1021, so bytes 0 to 999 come back as a
                    // bitmap.
                    if (input.Length <= input.Position + graphicClassLen)
                    {
                        // we don't have a graphic class length in the stream, data is wrong? Load the bitmap, 
                        // we got it up to this point.
                        long len = System.Math.Min(rawBmpLen, input.Length);
                        byte[] result = new byte[len];
                        input.Position = 0;
                        input.Read(result, 0, (int) len);
                        return result;
                    }

                    byte[] graphicClassData = new byte[graphicClassLen];
                    input.Read(graphicClassData, 0, graphicClassLen);
                    imageFormat = System.Text.Encoding.UTF8.GetString(graphicClassData);
                    // change orientation with the right class and append rotation to the stream
                    using (MemoryStream convertedImage = new MemoryStream())
                    {
                        // Everything after the class name is the payload of that class.
                        input.CopyTo(convertedImage);
                        convertedImage.Position = 0;
                        try
                        {
                            if (ImageBase.IsValidImageStream(convertedImage, imageFormat))
                            {
                                // Only a "TMetafile" payload (any letter case) gets the record's
                                // rotation appended as one trailing byte; other valid payloads are
                                // returned as they are.
                                if (imageFormat.Equals("TMetafile", System.StringComparison.OrdinalIgnoreCase))
                                {
                                    convertedImage.Position = convertedImage.Length;
                                    convertedImage.WriteByte((byte) rotation);
                                }

                                data = new byte[convertedImage.Length];
                                convertedImage.Position = 0;
                                convertedImage.Read(data, 0, (int) convertedImage.Length);
                                return data;
                            }
                        }
                        catch (System.Exception e)
                        {
                            errorMessage = e.Message;
                        }

                        // FallBack: If images are corrupted, use the bitmap part as stream
                        var defaultData = new byte[rawBitmap.Length];
                        rawBitmap.Position = 0;
                        rawBitmap.Read(defaultData, 0, (int)rawBitmap.Length);
                        imageFormat = "TBitmap";
                        return defaultData;
                    }
                }
            }
        }

        /// <summary>
        /// Sets or replaces the link for rotateBy in the table of origImageId, and ignores an id
        /// that is not cached. Unlike the import pass, an existing link is overwritten.
        /// </summary>
        private void RegisterRotatedImageForImageId(ImageId origImageId, TRotationBy90 rotateBy,
            ImageCacheItem rotatedItem)
        {
            if (cache.TryGetValue(origImageId, out var origItem))
            {
                origItem.rotatedImages[rotateBy] = rotatedItem;
            }
        }

        /// <summary>
        /// Decodes through the item and keeps the cache in step with the outcome; a null image with
        /// an empty message changes nothing.
        /// </summary>
        private ImageBase GetImageFromItemCache(ImageCacheItem itemCache, ImageId imageId, out string errorMessage)
        {
            var image = itemCache.GetImage(out errorMessage);
            // if we have an error, and a previous image load, it means that some stream has been corrupted.
            // remove it from the cache.
            if (image == null && !string.IsNullOrEmpty(errorMessage))
            {
                cache.Remove(imageId);
            }
            // one more load of that data, add to cache with no rotated images.
            else if (image != null && string.IsNullOrEmpty(errorMessage) && !cache.ContainsKey(imageId))
            {
                // A successful decode of an item built outside the cache, as in the stream
                // overload, registers it with an empty rotation table.
                cache.Add(imageId, (itemCache, new Dictionary<TRotationBy90, ImageCacheItem>()));
            }

            return image;
        }

        #region Cached debug items

        public IReadOnlyCollection<ImageId> DebugGetAllImagesIds()
        {
            // Returns the dictionary's live key collection, not a copy.
            return cache.Keys;
        }

        public ImageCacheItem DebugGetItem(ImageId imageId)
        {
            // An unknown id leaves the default tuple, so null is returned; DebugRotatedImages
            // behaves the same way.
            cache.TryGetValue(imageId, out var item);
            return item.item;
        }

        public int DebugItemsCount()
        {
            return cache.Count;
        }

        public Dictionary<TRotationBy90, ImageCacheItem> DebugRotatedImages(ImageId imageId)
        {
            cache.TryGetValue(imageId, out var item);
            return item.rotatedImages;
        }

        #endregion
    }
}
