/*
 * Caches up to 64 native font handles keyed by font id and screen size, with the most recently
 * used entry first. A hit moves the entry to the front. A miss creates a handle through the event
 * handler, inserts it at the front and destroys the last entry once the cache is full. Both public
 * lookup and release hold a lock on the list, and FinalizeData destroys every handle and drops the
 * handler.
 */
using Melnotro.Sch.Base.Utils;
using System;
using System.Collections.Generic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.FontManager.Types
{
    public class SchDataFontCache
    {
        /// <summary>
        /// Once the list holds this many entries, adding one evicts the tail first.
        /// </summary>
        private const int CMaxCacheSize = 64;
        private readonly List<SchDataFontCacheItem>  list;
        private ISchDataFontManagerEventHandler eventHandler;

        public SchDataFontCache()
        {
            list = new List<SchDataFontCacheItem>();
        }

        public void InitializeData(ISchDataFontManagerEventHandler argEventHandler)
        {
            eventHandler = argEventHandler;
        }

        public void FinalizeData()
        {
            lock (list)
            {
                try
                {
                    foreach (SchDataFontCacheItem item in list)
                    {
                        DestroyFont(item.Handle);
                    }
                }
                finally
                {
                    list.Clear();
                }
            }
            eventHandler = null;
        }

        // ReSharper disable once FunctionTooLong
        // ReSharper disable once ParameterHidesMember
        public IntPtr GetFontHandle(int fontId, int screenSize, ISchDataFontInfo fontInfo)
        {
            lock (list)
            {
                // Lookup and insertion happen under a single lock, so two callers asking for the
                // same key create only one handle.
                SchDataFontCacheItem item = FindCacheItem(fontId, screenSize) ?? AddCacheItem(fontId, screenSize, fontInfo);
                return item.Handle;
            }
        }

        private IntPtr CreateFont(ISchDataFontInfo fontInfo)
        {
            if (eventHandler != null)
            {
                IntPtr result;
                eventHandler.HandleIndirectFontCreating(fontInfo, out result);
                return result;
            }
            return IntPtr.Zero;
        }

        private void DestroyFont(IntPtr handle)
        {
            if (handle != IntPtr.Zero && this.eventHandler != null)
            {
                this.eventHandler.HandleIndirectFontDestroying(handle);
            }
        }

        // ReSharper disable once ParameterHidesMember
        private SchDataFontCacheItem FindCacheItem(int fontId, int screenSize)
        {
            int index = list.FindIndex(i => i.FontId == fontId && i.ScreenSize == screenSize);
            if (index == -1)
            {
                return null;
            }

            SchDataFontCacheItem item = list[index];
            // Moving a hit to the front keeps the least recently used entry at the tail, which
            // AddCacheItem evicts.
            if (index > 0)
            {
                list.Remove(item);
                list.Insert(0, item);
            }
            return item;
        }

        // ReSharper disable once ParameterHidesMember
        // ReSharper disable once FunctionTooLong
        private SchDataFontCacheItem AddCacheItem(int fontId, int screenSize, ISchDataFontInfo fontInfo)
        {
            // The handle is created before eviction, and IntPtr.Zero is cached when there is no
            // handler. For example, a 65th distinct key destroys the tail's handle and is inserted
            // at index 0, so the count stays at 64.
            SchDataFontCacheItem item = new SchDataFontCacheItem { FontId = fontId, ScreenSize = screenSize, Handle = CreateFont(fontInfo) };
            if (list.Count >= CMaxCacheSize)
            {
                SchDataFontCacheItem lastItem = list[list.Count - 1];
                DestroyFont(lastItem.Handle);
                list.Remove(lastItem);
            }
            list.Insert(0, item);
            return item;
        }
    }
}
