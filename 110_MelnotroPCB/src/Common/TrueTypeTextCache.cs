/*
 * Wraps the PCB server's TrueType font cache and letter cache in managed classes, so callers can
 * look up fonts, list and add fonts embedded in a board, and fetch glyph outlines for text. Two
 * shared instances are created lazily and returned by gv_UsedFontsCache and gv_LettersCache, and
 * they hold the server caches. The font-info record and stored-cache helpers reach the font cache
 * through gv_UsedFontsCache. Methods that take a board Primitive first convert it to IPCB_Board
 * with PCBInterfaceSupport.ObjectSupports and pass that to the server call. Font results go
 * through CreateFontData, so a null server font stays null instead of becoming a wrapper around
 * nothing.
 */
using Melnotro.Edp.Interfaces;
using Melnotro.PolygonClipper;
using RT_PCB;
using System;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.DataModel.Common;
using Basic;
using PCB;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;

namespace Melnotro.PCB.Common
{
    public static class TrueTypeTextCache
    {
        /// <summary>
        /// Holds one server font-info record. The parameterless constructor asks the shared font
        /// cache for a fresh record, which also creates that shared cache on first use. The other
        /// constructor wraps a record the caller already has.
        /// </summary>
        public class TFontInfoRec
        {
            public IPCB_FontInfoRec FFontInfoRec;

            public TFontInfoRec()
            {
                // The cast with as yields null if the created object does not implement
                // IPCB_FontInfoRec, and FFontInfoRec is then null.
                FFontInfoRec = gv_UsedFontsCache().FTTFontsCache.CreateFontInfoRec() as IPCB_FontInfoRec;
            }

            public TFontInfoRec(IPCB_FontInfoRec aFontInfoRec)
            {
                FFontInfoRec = aFontInfoRec;
            }

            public struct TFLettersInfo
            {
                public int Count;
            }

            /// <summary>
            /// Builds a snapshot whose Count is the record's letter count at the moment of the
            /// call. Later changes to the record do not show in the returned struct.
            /// </summary>
            private TFLettersInfo GetState_FLetters()
            {
                TFLettersInfo result = new TFLettersInfo
                {
                    Count = FFontInfoRec.GetState_LettersCount()
                };

                return result;
            }
        }

        /// <summary>
        /// Thin read-only view of a server TrueType font. Every property calls through to the
        /// wrapped IPCB_TTFontData on each access, so no value is cached here.
        /// </summary>
        public class TFontData
        {
            private IPCB_TTFontData fFontData;

            private bool GetState_Bold()
            {
                return fFontData.GetState_Bold();
            }


            private byte GetState_Charset()
            {
                return fFontData.GetState_CharSet();
            }


            private string GetState_FontFaceName()
            {
                return fFontData.GetState_FontFaceName();
            }


            private string GetState_FontFullName()
            {
                return fFontData.GetState_FontFullName();
            }


            private string GetState_FontStyleName()
            {
                return fFontData.GetState_FontStyleName();
            }


            private bool GetState_Italic()
            {
                return fFontData.GetState_Italic();
            }

            /// <summary>
            /// AddRef and Release forward reference counting to the wrapped font object, so each
            /// AddRef a caller makes needs a matching Release.
            /// </summary>
            public void AddRef()
            {
                fFontData.AddRef();
            }

            public void Release()
            {
                fFontData.Release();
            }

            /// <summary>
            /// Leaves fFontData null, and every member dereferences it. Usable instances come from
            /// the wrapping constructor, as CreateFontData builds them.
            /// </summary>
            public TFontData()
            {
            }

            public TFontData(IPCB_TTFontData aFontData)
            {
                fFontData = aFontData;
            }

            /// <summary>
            /// dataSize is passed by reference to the server call, which lets that call hand back a
            /// size along with the returned pointer.
            /// </summary>
            public IntPtr GetEmbeddedFontData(ref Int32 dataSize)
            {
                return fFontData.GetEmbeddedFontData(ref dataSize);
            }

            public string FontFullName
            {
                get { return GetState_FontFullName(); }
            }

            public string FontFaceName
            {
                get { return GetState_FontFaceName(); }
            }

            public string FontStyleName
            {
                get { return GetState_FontStyleName(); }
            }

            public bool Bold
            {
                get { return GetState_Bold(); }
            }

            public bool Italic
            {
                get { return GetState_Italic(); }
            }

            public byte Charset
            {
                get { return GetState_Charset(); }
            }
        }

        /// <summary>
        /// Wraps the server font cache, fetched once in the constructor. FTTFontsCache stays null
        /// if the server object does not implement IPCB_TTFontsCache.
        /// </summary>
        public class TTTFontsCache
        {
            public IPCB_TTFontsCache FTTFontsCache;
            private _EmbeddedFontsCount embeddedFontsCount;

            public TTTFontsCache()
            {
                FTTFontsCache = GlobalVars.PCBServer.GetState_TTFontsCache() as IPCB_TTFontsCache;
                // The indexer struct keeps a reference back to this cache, so
                // EmbeddedFontsCount[board] can call GetState_EmbeddedFontsCount.
                embeddedFontsCount = new _EmbeddedFontsCount(this);
            }

            private int GetState_EmbeddedFontsCount(Primitive aBoard)
            {
                IPCB_Board board;
                // ObjectSupports maps the managed board primitive to its IPCB_Board interface,
                // which the server call takes in place of the managed type.
                PCBInterfaceSupport.ObjectSupports(aBoard, out board);

                return FTTFontsCache.GetState_EmbeddedFontsCount(board);
            }

            public TFontData GetFont(string faceName, bool bold, bool italic, byte charSet, Primitive aBoard)
            {
                IPCB_Board board;
                PCBInterfaceSupport.ObjectSupports(aBoard, out board);

                return CreateFontData(FTTFontsCache.GetFont(faceName, bold, italic, charSet, board));
            }

            /// <summary>
            /// The defaults are charSet 1, no warning, not a stroke font and no list of absent
            /// fonts. Every argument goes unchanged to GetLocalizedFontName2.
            /// </summary>
            public string GetLocalizedFontName(string fontName, bool bold = false, bool italic = false, byte charSet = 1, bool warnIfMissing = false, bool isStrokeFont = false, IPCB_WideStrings absentTTFonts = null)
            {
                return FTTFontsCache.GetLocalizedFontName2(fontName, bold, italic, charSet, warnIfMissing, isStrokeFont, absentTTFonts);
            }

            /// <summary>
            /// aPos is passed by reference to the server call, so the updated value comes back to
            /// the caller for the next call. A null server result becomes null here through
            /// CreateFontData.
            /// </summary>
            public TFontData GetNextEmbeddedFont(ref Int32 aPos, Primitive aBoard)
            {
                IPCB_Board board;
                PCBInterfaceSupport.ObjectSupports(aBoard, out board);

                return CreateFontData(FTTFontsCache.GetNextEmbeddedFont(ref aPos, board));
            }

            /// <summary>
            /// Defines a struct _EmbeddedFontsCount with an indexer.
            /// </summary>
            public struct _EmbeddedFontsCount
            {
                private readonly TTTFontsCache outer;

                public _EmbeddedFontsCount(TTTFontsCache outer) => this.outer = outer;

                /// <summary>
                /// Each read of the indexer queries the server again, because no count is stored.
                /// </summary>
                public int this[Primitive aBoard] => outer.GetState_EmbeddedFontsCount(aBoard);
            }

            /// <summary>
            /// Returned by reference so that an expression such as cache.EmbeddedFontsCount[board]
            /// uses the field itself rather than a copy of the struct.
            /// </summary>
            public ref _EmbeddedFontsCount EmbeddedFontsCount => ref embeddedFontsCount;

            public void AddEmbeddedFont(
                string fullFontName,
                string faceName,
                string styleName,
                bool bold,
                bool italic,
                byte charSet,
                IntPtr fontData,
                int dataLen,
                Primitive aBoard
            )
            {
                IPCB_Board board;
                PCBInterfaceSupport.ObjectSupports(aBoard, out board);

                // fontData and dataLen are forwarded as given. This wrapper neither copies nor
                // frees the block behind fontData, so the caller keeps the two values consistent
                // and owns the memory.
                FTTFontsCache.AddEmbeddedFont(
                    fullFontName,
                    faceName,
                    styleName,
                    bold,
                    italic,
                    charSet,
                    fontData,
                    dataLen,
                    board
                );
            }

            public TFontInfoRec CreateFontInfoRec()
            {
                return new TFontInfoRec(FTTFontsCache.CreateFontInfoRec());
            }
        }

        /// <summary>
        /// Backing field for gv_UsedFontsCache. It is null until the first call.
        /// </summary>
        private static TTTFontsCache usedFontsCache;

        public static TTTFontsCache gv_UsedFontsCache()
        {
            // The first call builds the cache, which reads the server font cache. Every later call
            // returns that same instance.
            if (usedFontsCache == null)
            {
                usedFontsCache = new TTTFontsCache();
            }

            return usedFontsCache;
        }


        /// <summary>
        /// Returns a new default struct on each call. TStoredFontInfoCache has no instance state,
        /// and its static Add works through the shared font cache.
        /// </summary>
        public static TStoredFontInfoCache gv_StoredFontInfoCache()
        {
            TStoredFontInfoCache result = new TStoredFontInfoCache();

            return result;
        }

        /// <summary>
        /// Remove the prefix DEFAULT: which was added to indicate when there was no TrueType font installed with the
        /// name that the user specified. We record the name the user specified with the prefix DEFAULT: in front of it.
        /// </summary>
        /// <param name="fontFullName"></param>
        public static void RemoveDefaultFontNamePrefix(ref string fontFullName)
        {
            // The ordinal search finds the first occurrence anywhere in the string, not only at
            // the start, and drops everything up to and including the prefix. "DEFAULT:Arial"
            // becomes "Arial", and "xDEFAULT:Arial" also becomes "Arial". A name without the
            // prefix is left as it is.
            int pos = fontFullName.IndexOf("DEFAULT:", StringComparison.Ordinal);
            if (pos >= 0)
            {
                pos += "DEFAULT:".Length;
                if (pos <= fontFullName.Length)
                {
                    fontFullName = fontFullName.Substring(pos);
                }
                else
                {
                    fontFullName = "";
                }
            }
        }

        public struct TStoredFontInfoCache
        {
            public static void Add(TFontInfoRec aFontInfoRec, int aValue)
            {
                // Hands the wrapped server record to StoredFontInfoCacheAdd on the shared font
                // cache.
                gv_UsedFontsCache().FTTFontsCache.StoredFontInfoCacheAdd(aFontInfoRec.FFontInfoRec);
            }
        }

        /// <summary>
        /// A null server record yields null rather than a wrapper around null.
        /// </summary>
        public static TFontInfoRec CreateFontInfoRec(IPCB_FontInfoRec aFontData)
        {
            if (aFontData == null)
            {
                return null;
            }
            return new TFontInfoRec(aFontData);
        }

        /// <summary>
        /// Follows the same null rule as CreateFontInfoRec. GetFont and GetNextEmbeddedFont pass
        /// their server results through it, so a missing font reaches the caller as null.
        /// </summary>
        public static TFontData CreateFontData(IPCB_TTFontData aFontData)
        {
            if (aFontData == null)
            {
                return null;
            }

            return new TFontData(aFontData);
        }

        /// <summary>
        /// Exposes one cached glyph. Each property reads the server item when it is accessed.
        /// </summary>
        public class TTTFLetterCacheItem
        {
            public IPCB_LetterCacheItem FTTFLetterCacheItem;

            public TTTFLetterCacheItem(IPCB_LetterCacheItem aFTTFLetterCacheItem)
            {
                FTTFLetterCacheItem = aFTTFLetterCacheItem;
            }

            public Polygon Polygon
            {
                // Builds a new managed Polygon from the server polygon on every read, so repeated
                // reads return separate objects.
                get { return new Polygon(FTTFLetterCacheItem.GetState_Polygon()); }
            }

            public TPoint GMPtGlyphOrigin
            {
                get { return FTTFLetterCacheItem.GetState_GMPtGlyphOrigin(); }
            }

            public Int32 GMCellIncX
            {
                get { return FTTFLetterCacheItem.GetState_GMCellIncX(); }
            }
        }

        /// <summary>
        /// Wraps the server letters cache obtained in the constructor. Each method that takes text
        /// converts the managed Text to IPCB_Text before calling the server.
        /// </summary>
        public class TTTFLetterCache
        {
            public IPCB_LettersCache FTTFLetterCache;

            public TTTFLetterCache()
            {
                FTTFLetterCache = GlobalVars.PCBServer.GetState_TTFLettersCache() as IPCB_LettersCache;
            }


            internal void CheckLettersAvailableInStoredCache(string aStr, Text text)
            {
                IPCB_Text textIntf;
                PCBInterfaceSupport.ObjectSupports(text, out textIntf);
                FTTFLetterCache.CheckLettersAvailableInStoredCache(aStr, textIntf);
            }

            internal TTTFLetterCacheItem GetLetter(char v, Text text)
            {
                IPCB_Text textIntf;
                PCBInterfaceSupport.ObjectSupports(text, out textIntf);
                return new TTTFLetterCacheItem(FTTFLetterCache.GetLetter(v, textIntf));
            }

            internal bool GetLetterPolygon(char c, Int32 charPos, Text text, Int32 xPos, ref Polygon letterPoly, bool aForceConvertSpecialString)
            {
                IPCB_Text textIntf;
                PCBInterfaceSupport.ObjectSupports(text, out textIntf);

                IPCB_GeometricPolygon geometricPolygon;
                // The server's out polygon is read only when found is true. When found is false,
                // letterPoly is set to null, so callers test the return value before using the
                // polygon.
                bool found = FTTFLetterCache.GetLetterPolygon(c, charPos, textIntf, xPos, out geometricPolygon, aForceConvertSpecialString);

                letterPoly = found ? new Polygon(geometricPolygon.GetState_Polygon()) : null;

                return found;
            }
        }

        private static TTTFLetterCache letterCache;

        /// <summary>
        /// Uses the same lazy pattern as gv_UsedFontsCache: the cache is created on the first call
        /// and shared afterwards.
        /// </summary>
        public static TTTFLetterCache gv_LettersCache()
        {
            if (letterCache == null)
            {
                letterCache = new TTTFLetterCache();
            }

            return letterCache;
        }
    }
}
