using System.Collections.Generic;
using RT_ClientServerInterface;
using SharpDX;
using RT_MBA2.SDK;
using CSharpPlugin.Parts.Matings;

namespace CSharpPlugin.SDK
{
    internal static class SdkHelper
    {
        private static readonly object publicLock = new object();
        private static readonly Dictionary<Document, SdkAdapterCache> cachesByDocument = new Dictionary<Document, SdkAdapterCache>();
        
        /// <summary>
        /// This method allows to get an SDK adapter with the data model object wrapped in an adapter.
        /// 
        /// Adapters for a data model object are memoized, so that for the same data model object of the same
        /// instance of the adapter is always returned. This fact is used to determine which parts of the
        /// board data model have changed.
        /// </summary>
        public static SdkObjectAdapter GetAdapter(Document document, object obj)
        {
            if(obj == null)
            {
                return null;
            }
            
            // The adapter cache keys on this object, so the same data model object returns the
            // same adapter instance while that adapter is still referenced.
            return GetAdapterCacheForDocument(document).GetAdapter(obj);
        }

        public static TAdapter GetAdapter<TAdapter>(Document document, object obj) where TAdapter : SdkObjectAdapter
        {
            // The cast throws if the cached adapter for this object is of a different kind.
            return (TAdapter)GetAdapter(document, obj);
        }

        public static void ClearAdaptersForDocument(Document document)
        {
            // This method takes publicLock, like the other methods that read or change
            // cachesByDocument.
            lock (publicLock)
            {
                if(cachesByDocument.TryGetValue(document, out SdkAdapterCache cache))
                {
                    cache.Dispose();
                    cachesByDocument.Remove(document);
                }
            }
        }

        /// <summary>
        /// Gives adapter caches a chance to clean up dead references to adapter objects in the cache.
        /// (There's a potential memory leak if weak references are not removed from the cache).
        /// </summary>
        public static void CleanupAdapterCachesIfNeed()
        {
            lock (publicLock)
            {
                foreach (var cache in cachesByDocument.Values)
                {
                    cache.CleanupIfNeed();
                }
            }
        }

        private static SdkAdapterCache GetAdapterCacheForDocument(Document document)
        {
            lock (publicLock)
            {
                if (!cachesByDocument.TryGetValue(document, out SdkAdapterCache cache))
                {
                    cache = new SdkAdapterCache(new SdkAdapterFactory(document));
                    cachesByDocument[document] = cache;
                }
                
                return cache;
            }
        }

        public static TMBAMateSettings ToSdkMateSettings(this MatingSettings matingSettings)
        {
            if(matingSettings == null)
            {
                // A null settings object maps to the default SDK settings value instead of null.
                return new TMBAMateSettings();
            }
            
            return new TMBAMateSettings
            {
                Offset = new TMBAVec3
                {
                    X = matingSettings.XOffset,
                    Y = matingSettings.YOffset,
                    Z = matingSettings.ZOffset,
                },
                Rotation = matingSettings.Rotation
            };
        }

        public static MatingSettings ToMateSettings(this TMBAMateSettings matingSettings)
        {
            return new MatingSettings
            {
                XOffset = matingSettings.Offset.X,
                YOffset = matingSettings.Offset.Y,
                ZOffset = matingSettings.Offset.Z,
                Rotation = matingSettings.Rotation
            };
        }
        
        /// <summary>
        /// The mapping is element for element: SharpDX Mij (counting from 1) becomes Mi-1,j-1
        /// (counting from 0), with no transpose.
        /// </summary>
        public static TMBAMat4 ToSdkMat4(this Matrix mat4)
        {
            return new TMBAMat4
            {
                M00 = mat4.M11,
                M01 = mat4.M12,
                M02 = mat4.M13,
                M03 = mat4.M14,
                M10 = mat4.M21,
                M11 = mat4.M22,
                M12 = mat4.M23,
                M13 = mat4.M24,
                M20 = mat4.M31,
                M21 = mat4.M32,
                M22 = mat4.M33,
                M23 = mat4.M34,
                M30 = mat4.M41,
                M31 = mat4.M42,
                M32 = mat4.M43,
                M33 = mat4.M44,
            };
        }

        public static Matrix ToMat4(this TMBAMat4 mat4)
        {
            // Each value is narrowed from double to float, so converting there and back can lose
            // precision.
            return new Matrix
            {
                M11 = (float)mat4.M00,
                M12 = (float)mat4.M01,
                M13 = (float)mat4.M02,
                M14 = (float)mat4.M03,
                M21 = (float)mat4.M10,
                M22 = (float)mat4.M11,
                M23 = (float)mat4.M12,
                M24 = (float)mat4.M13,
                M31 = (float)mat4.M20,
                M32 = (float)mat4.M21,
                M33 = (float)mat4.M22,
                M34 = (float)mat4.M23,
                M41 = (float)mat4.M30,
                M42 = (float)mat4.M31,
                M43 = (float)mat4.M32,
                M44 = (float)mat4.M33
            };
        }

        public static string GetProjectFileNameFromDocumentPath(string documentPath)
        {
            IDXPProject projectByPath = DXP.Utils.GetProjectOfDocument(documentPath, false);
            // When no project is found for the document, the result is an empty string rather than
            // null.
            return projectByPath?.DM_ProjectFullPath() ?? "";
        }
    }
}
