/*
 * Stores a design's library cache as four name-keyed lists (symbols, views, packages, part infos)
 * and reads it back. In each list, an item groups every cached entry that shares a name, and each
 * entry wraps one library object together with its library path, two time stamps and an ID.
 * TDboCache.Load and Save walk the lists in one fixed order, and Load sorts the view, package and
 * part lists by name afterwards. AddSymbol and AddComponent wrap library objects into new items.
 * GetPackagesForComponent goes the other way: it resolves a part info's package names back into
 * packages and reattaches each package's views from ViewList.
 */
namespace Melnotro.Importers.Dratatia
{
    using static AsciiWriter;
    using static DboBaseObjects;
    using static DboFileIO;
    using static DboLibObjects;
    using static DboSymbolObjects;
    using DXP;
    using System;
    using System.Collections.Generic;

    public static class DboCacheObjects
    {
        /// <summary>
        /// Sort comparison used by TDboCache.Load; it orders items only by their Name, through
        /// StringUtils.CompareText, and ignores their duplicates.
        /// </summary>
        private static int Compare<T>(TDboCacheItem<T> item1, TDboCacheItem<T> item2) where T : TDboCacheElement
        {
            int num = StringUtils.CompareText(item1.Name, item2.Name);
            return num;
        }

        /// <summary>
        /// Common header that precedes every cached payload in the stream: library path, two int
        /// time stamps, the inherited ID byte and one extra byte.
        /// </summary>
        public class TDboCacheElement : TDboObject
        {
            /// <summary>
            /// Filled from GetTime by the Add methods of the cache lists, or read from the stream
            /// by Load.
            /// </summary>
            public int DateCreated = 0;
            public int DateModified = 0;
            public string LibPath = "";
            /// <summary>
            /// Reset to 0 by Initialize and kept only so the byte after ID round-trips through Load
            /// and Save.
            /// </summary>
            public byte UnknownB = 0;
            public int UnknownDate = 0;

            /// <summary>
            /// Runs from the constructor, so a fresh element records the design's SourceLib as its
            /// path before any subclass constructor copies LibPath into its wrapped object.
            /// </summary>
            private void Initialize()
            {
                this.UnknownB = 0;
                this.LibPath = base.Design.SourceLib;
            }

            /// <summary>
            /// Field order must stay identical to Save, because subclasses read their own payload
            /// directly after this header and any shift misaligns the rest of the stream. The
            /// return value is always 0.
            /// </summary>
            public override int Load(TDboIStream aStream)
            {
                int num = 0;
                aStream.ReadStr("LibPath", ref this.LibPath);
                aStream.ReadInt("DateCreated", ref this.DateCreated);
                aStream.ReadInt("DateModified", ref this.DateModified);
                aStream.ReadByte("ID", ref base.ID);
                aStream.ReadByte("UnknownB", ref this.UnknownB);
                return num;
            }

            public override int Save(TDboIStream aStream)
            {
                int num = 0;
                aStream.WriteStr("LibPath", this.LibPath);
                aStream.WriteInt("DateCreated", this.DateCreated);
                aStream.WriteInt("DateModified", this.DateModified);
                aStream.WriteByte("ID", base.ID);
                aStream.WriteByte("UnknownB", this.UnknownB);
                return num;
            }

            /// <summary>
            /// Only the library path reaches the text dump; the time stamps, ID and extra byte are
            /// left out.
            /// </summary>
            public override void WriteAscii(TAsciiWriter writer)
            {
                writer.WriteLine("<lib_path>" + this.LibPath + "</lib_path>");
            }

            /// <summary>
            /// The empty LibPath assigned first is replaced at once by Initialize with the design's
            /// SourceLib.
            /// </summary>
            public TDboCacheElement(TDboBaseDesign aDesign) : base(aDesign)
            {
                this.LibPath = "";
                this.Initialize();
            }
        }

        /// <summary>
        /// One named entry of a cache list. Duplicates holds one element per library path, and the
        /// factory lets the inner list build empty elements of type T when loading.
        /// </summary>
        public class TDboCacheItem<T> : TDboObject where T : TDboCacheElement
        {
            public TDboSimpleObjectList<T> Duplicates;
            public string Name = "";

            public TDboCacheItem(TDboBaseDesign aDesign, DboObjectFactory<T> factory) : base(aDesign)
            {
                this.Duplicates = new TDboSimpleObjectList<T>(base.Design, factory);
                this.Name = "";
            }

            /// <summary>
            /// Name is stored before the duplicates list, mirroring Save.
            /// </summary>
            public override int Load(TDboIStream aStream)
            {
                int num = 0;
                aStream.ReadStr("Name", ref this.Name);
                this.Duplicates.Load(aStream);
                return num;
            }

            public override int Save(TDboIStream aStream)
            {
                int num = 0;
                aStream.WriteStr("Name", this.Name);
                this.Duplicates.Save(aStream);
                return num;
            }

            /// <summary>
            /// Writes the name, then each duplicate wrapped in an item tag carrying its zero-based
            /// index, with the duplicates indented one extra tab.
            /// </summary>
            public override void WriteAscii(TAsciiWriter writer)
            {
                writer.WriteLine("<name>" + this.Name + "</name>");
                writer.WriteLine("<duplicates count=\"" + this.Duplicates.Count.ToString() + "\">");
                writer.IncrementTab();
                int num = this.Duplicates.Count - 1;
                for (int i = 0; i <= num; i++)
                {
                    writer.WriteLine("<item i=\"" + i.ToString() + "\">");
                    writer.IncrementTab();
                    this.Duplicates.Items[i].WriteAscii(writer);
                    writer.DecrementTab();
                    writer.WriteLine("</item>");
                }

                writer.DecrementTab();
                writer.WriteLine("</duplicates>");
            }

            /// <summary>
            /// Linear scan comparing LibPath with ordinal, case-sensitive equality, so the first
            /// exact match wins. Example: with duplicates whose paths are "X.OLB" and "x.olb", a
            /// lookup for "x.olb" returns the second. It returns null when nothing matches or the
            /// list is empty.
            /// </summary>
            public T FindCacheElement(string aLibPath)
            {
                T tDboCacheElement;
                int num3 = (this.Duplicates.Count - 1);
                for (int i = 0; i <= num3; i++)
                {
                    tDboCacheElement = this.Duplicates.Items[i];
                    if (string.Equals(tDboCacheElement.LibPath, aLibPath))
                    {
                        return tDboCacheElement;
                    }
                }

                return default;
            }
        }

        /// <summary>
        /// Cache entry that wraps a library symbol, with the symbol's data following the common
        /// header in the stream.
        /// </summary>
        public class TDboCacheSymbol : TDboCacheElement
        {
            public TDboLibSymbol Symbol;

            /// <summary>
            /// aSymbol is dereferenced here, so it must not be null. The symbol receives the
            /// element's current LibPath (the design's SourceLib at this point), and the header
            /// adopts the symbol's ID. This copy is made once, at construction.
            /// </summary>
            public TDboCacheSymbol(TDboBaseDesign aDesign, TDboLibSymbol aSymbol) : base(aDesign)
            {
                this.Symbol = aSymbol;
                this.Symbol.LibPathStr = this.LibPath;
                base.ID = aSymbol.ID;
            }

            /// <summary>
            /// Used when loading: it wraps an empty symbol that Load then fills from the stream.
            /// </summary>
            public TDboCacheSymbol(TDboBaseDesign aDesign) : this(aDesign, new TDboLibSymbol(aDesign))
            {
            }

            /// <summary>
            /// The header is read first through the base class, then the symbol payload. Both
            /// constructors set Symbol, so the null check only matters if the field is cleared
            /// later.
            /// </summary>
            public override int Load(TDboIStream aStream)
            {
                int num = 0;
                base.Load(aStream);
                this.Symbol?.Load(aStream);
                return num;
            }

            public override int Save(TDboIStream aStream)
            {
                int num = 0;
                base.Save(aStream);
                this.Symbol?.Save(aStream);
                return num;
            }

            public override void WriteAscii(TAsciiWriter writer)
            {
                base.WriteAscii(writer);
                writer.WriteLine("<symbol>");
                writer.IncrementTab();
                this.Symbol?.WriteAscii(writer);
                writer.DecrementTab();
                writer.WriteLine("</symbol>");
            }
        }

        /// <summary>
        /// Shared base of the four cache lists; items are TDboCacheItem wrappers, and each subclass
        /// supplies how an item is built during loading.
        /// </summary>
        public abstract class TDboCacheItemList<T> : TDboStorableList<TDboCacheItem<T>> where T : TDboCacheElement
        {
            private _CacheItems cacheItems;

            /// <summary>
            /// Returns a reference to the stored struct, so callers index through the list's own
            /// wrapper rather than a copy.
            /// </summary>
            public ref _CacheItems CacheItems => ref this.cacheItems;

            private TDboCacheItem<T> GetCacheItems(int index) => this.Items[index];

            public TDboCacheItem<T> this[int index]
            {
                get => this.GetCacheItems(index);
            }

            public TDboCacheItemList(TDboBaseDesign aDesign) : base(aDesign)
            {
                this.cacheItems = new _CacheItems(this);
            }

            /// <summary>
            /// Lightweight indexer wrapper that holds the owning list and forwards each index to
            /// GetCacheItems, so it behaves exactly like the list's own indexer.
            /// </summary>
            public struct _CacheItems
            {
                private readonly TDboCacheItemList<T> outer;

                public _CacheItems(TDboCacheItemList<T> outer) => this.outer = outer;

                public TDboCacheItem<T> this[int index]
                {
                    get => this.outer.GetCacheItems(index);
                }
            }
        }

        public class TDboCacheSymbolList : TDboCacheItemList<TDboCacheSymbol>
        {
            /// <summary>
            /// Each item read from the stream gets a factory for empty TDboCacheSymbol elements,
            /// which the item's duplicates list then loads.
            /// </summary>
            protected override TDboCacheItem<TDboCacheSymbol> ConstructObjectForLoading(TDboIStream aStream) => new TDboCacheItem<TDboCacheSymbol>(Design, (TDboBaseDesign design) => new TDboCacheSymbol(design));

            /// <summary>
            /// A new item is always appended, even when an item with the same ViewName already
            /// exists. Each added item therefore starts with exactly one duplicate, and
            /// FindItemByName later returns the first of several same-named items.
            /// </summary>
            public void AddSymbol(TDboLibSymbol aSymbol)
            {
                TDboCacheSymbol tDboCacheSymbol = new(Design, aSymbol);
                tDboCacheSymbol.DateCreated = GetTime();
                tDboCacheSymbol.DateModified = GetTime();
                TDboCacheItem<TDboCacheSymbol> tDboCacheItem = new(Design, (TDboBaseDesign design) => new TDboCacheSymbol(design));
                // Symbols are keyed by their ViewName.
                tDboCacheItem.Name = aSymbol.ViewName;
                tDboCacheItem.Duplicates.Add(tDboCacheSymbol);
                this.Add(tDboCacheItem);
            }

            public TDboCacheSymbolList(TDboBaseDesign aDesign) : base(aDesign)
            {
            }
        }

        /// <summary>
        /// Cache entry that wraps a library view; TDboCache.GetLibView hands its View back to
        /// callers.
        /// </summary>
        public class TDboCacheView : TDboCacheElement
        {
            public TDboLibView View;

            /// <summary>
            /// aView must not be null; it receives the element's current LibPath, and the header
            /// takes over the view's ID.
            /// </summary>
            public TDboCacheView(TDboBaseDesign aDesign, TDboLibView aView) : base(aDesign)
            {
                this.View = aView;
                this.View.LibPathStr = this.LibPath;
                base.ID = aView.ID;
            }

            public TDboCacheView(TDboBaseDesign aDesign) : this(aDesign, new TDboLibView(aDesign))
            {
            }

            /// <summary>
            /// The header is read through the base class, then the view payload, matching the order
            /// used by Save.
            /// </summary>
            public override int Load(TDboIStream aStream)
            {
                int num = 0;
                base.Load(aStream);
                this.View?.Load(aStream);
                return num;
            }

            public override int Save(TDboIStream aStream)
            {
                int num = 0;
                base.Save(aStream);
                this.View?.Save(aStream);
                return num;
            }

            public override void WriteAscii(TAsciiWriter writer)
            {
                base.WriteAscii(writer);
                writer.WriteLine("<view>");
                writer.IncrementTab();
                this.View?.WriteAscii(writer);
                writer.DecrementTab();
                writer.WriteLine("</view>");
            }
        }

        public class TDboCacheViewList : TDboCacheItemList<TDboCacheView>
        {
            /// <summary>
            /// Loaded items build empty TDboCacheView elements through this factory.
            /// </summary>
            protected override TDboCacheItem<TDboCacheView> ConstructObjectForLoading(TDboIStream aStream) => new TDboCacheItem<TDboCacheView>(Design, (TDboBaseDesign design) => new TDboCacheView(design));

            /// <summary>
            /// Appends a new one-duplicate item keyed by the view's ViewName, with creation and
            /// modification times taken from GetTime.
            /// </summary>
            public void AddView(TDboLibView aView)
            {
                TDboCacheView tDboCacheView = new(Design, aView);
                tDboCacheView.DateCreated = GetTime();
                tDboCacheView.DateModified = GetTime();
                TDboCacheItem<TDboCacheView> tDboCacheItem = new(Design, (TDboBaseDesign design) => new TDboCacheView(design));
                tDboCacheItem.Name = aView.ViewName;
                tDboCacheItem.Duplicates.Add(tDboCacheView);
                this.Add(tDboCacheItem);
            }

            public TDboCacheViewList(TDboBaseDesign aDesign) : base(aDesign)
            {
            }
        }

        /// <summary>
        /// Cache entry that wraps a library package; its views are kept in ViewList rather than
        /// inside this entry.
        /// </summary>
        public class TDboCachePackage : TDboCacheElement
        {
            public TDboLibPackage Pkg;

            /// <summary>
            /// aPkg must not be null; LibPath is copied into the package, and the header adopts the
            /// package's ID.
            /// </summary>
            public TDboCachePackage(TDboBaseDesign aDesign, TDboLibPackage aPkg) : base(aDesign)
            {
                this.Pkg = aPkg;
                this.Pkg.LibPath = this.LibPath;
                base.ID = aPkg.ID;
            }

            public TDboCachePackage(TDboBaseDesign aDesign) : this(aDesign, new TDboLibPackage(aDesign))
            {
            }

            /// <summary>
            /// LoadViews is cleared before the package payload is read, and also before it is
            /// written in Save. The package's LibViews list is rebuilt separately by
            /// TDboCache.GetLibPackage from ViewList.
            /// </summary>
            public override int Load(TDboIStream aStream)
            {
                int num = 0;
                base.Load(aStream);
                if (this.Pkg != null)
                {
                    this.Pkg.LoadViews = false;
                    this.Pkg.Load(aStream);
                }

                return num;
            }

            public override int Save(TDboIStream aStream)
            {
                int num = 0;
                base.Save(aStream);
                if (this.Pkg != null)
                {
                    this.Pkg.LoadViews = false;
                    this.Pkg.Save(aStream);
                }

                return num;
            }

            /// <summary>
            /// The package tag is written even when Pkg is null, leaving it empty in that case.
            /// </summary>
            public override void WriteAscii(TAsciiWriter writer)
            {
                base.WriteAscii(writer);
                writer.WriteLine("<package>");
                writer.IncrementTab();
                if (this.Pkg != null)
                {
                    this.Pkg.WriteAscii(writer);
                }

                writer.DecrementTab();
                writer.WriteLine("</package>");
            }
        }

        public class TDboCachePackageList : TDboCacheItemList<TDboCachePackage>
        {
            /// <summary>
            /// Loaded items build empty TDboCachePackage elements, whose packages are then read
            /// with LoadViews cleared.
            /// </summary>
            protected override TDboCacheItem<TDboCachePackage> ConstructObjectForLoading(TDboIStream aStream) => new TDboCacheItem<TDboCachePackage>(Design, (TDboBaseDesign aDesign) => new TDboCachePackage(aDesign));

            /// <summary>
            /// Appends a new one-duplicate item keyed by the package Name and stamped with GetTime.
            /// </summary>
            public void AddPackage(TDboLibPackage aPkg)
            {
                TDboCachePackage tDboCachePackage = new(Design, aPkg);
                tDboCachePackage.DateCreated = GetTime();
                tDboCachePackage.DateModified = GetTime();
                TDboCacheItem<TDboCachePackage> tDboCacheItem = new(Design, (TDboBaseDesign design) => new TDboCachePackage(design));
                tDboCacheItem.Name = aPkg.Name;
                tDboCacheItem.Duplicates.Add(tDboCachePackage);
                this.Add(tDboCacheItem);
            }

            public TDboCachePackageList(TDboBaseDesign aDesign) : base(aDesign)
            {
            }
        }

        /// <summary>
        /// Cache entry that wraps a part info, whose Parts list names the packages a component
        /// uses.
        /// </summary>
        public class TDboCachePartInfo : TDboCacheElement
        {
            public TDboLibPartInfo PartInfo;

            /// <summary>
            /// aPartInfo must not be null; it receives LibPath, and the header takes over its ID.
            /// </summary>
            public TDboCachePartInfo(TDboBaseDesign aDesign, TDboLibPartInfo aPartInfo) : base(aDesign)
            {
                this.PartInfo = aPartInfo;
                this.PartInfo.LibPath = this.LibPath;
                base.ID = aPartInfo.ID;
            }

            public TDboCachePartInfo(TDboBaseDesign aDesign) : this(aDesign, new TDboLibPartInfo(aDesign))
            {
            }

            public override int Load(TDboIStream aStream)
            {
                int num = 0;
                base.Load(aStream);
                this.PartInfo?.Load(aStream);
                return num;
            }

            public override int Save(TDboIStream aStream)
            {
                int num = 0;
                base.Save(aStream);
                this.PartInfo?.Save(aStream);
                return num;
            }

            public override void WriteAscii(TAsciiWriter writer)
            {
                base.WriteAscii(writer);
                writer.WriteLine("<part_info>");
                writer.IncrementTab();
                this.PartInfo?.WriteAscii(writer);
                writer.DecrementTab();
                writer.WriteLine("</part_info>");
            }
        }

        public class TDboCachePartInfoList : TDboCacheItemList<TDboCachePartInfo>
        {
            /// <summary>
            /// Loaded items build empty TDboCachePartInfo elements.
            /// </summary>
            protected override TDboCacheItem<TDboCachePartInfo> ConstructObjectForLoading(TDboIStream aStream) => new TDboCacheItem<TDboCachePartInfo>(Design, (TDboBaseDesign design) => new TDboCachePartInfo(design));

            /// <summary>
            /// Appends a new one-duplicate item keyed by the part info's CompName and stamped with
            /// GetTime.
            /// </summary>
            public void AddPartInfo(TDboLibPartInfo aPartInfo)
            {
                TDboCachePartInfo tDboCachePartInfo = new(Design, aPartInfo);
                tDboCachePartInfo.DateCreated = GetTime();
                tDboCachePartInfo.DateModified = GetTime();
                TDboCacheItem<TDboCachePartInfo> tDboCacheItem = new(Design, (TDboBaseDesign design) => new TDboCachePartInfo(design));
                tDboCacheItem.Name = aPartInfo.CompName;
                tDboCacheItem.Duplicates.Add(tDboCachePartInfo);
                this.Add(tDboCacheItem);
            }

            public TDboCachePartInfoList(TDboBaseDesign aDesign) : base(aDesign)
            {
            }
        }

        /// <summary>
        /// Root object of the cache: it owns the four lists and resolves packages and views back
        /// out of them by name and library path.
        /// </summary>
        public class TDboCache : TDboStorableObject
        {
            public TDboCacheSymbolList SymbolList;
            public TDboCacheViewList ViewList;
            public TDboCachePackageList PkgList;
            public TDboCachePartInfoList PartList;
            /// <summary>
            /// Read from the stream by Load, while Save always writes 0 in its place.
            /// </summary>
            public ushort Root;

            /// <summary>
            /// Name lookup is case-insensitive first, then falls back to an exact-case search when
            /// nothing was found or the hit has no duplicates. Example: with items "PKG" (empty)
            /// and "Pkg" (one duplicate), a search for "Pkg" first hits "PKG", which is empty, and
            /// the fallback finds "Pkg". The returned package is the cached instance itself, not a
            /// copy.
            /// </summary>
            private TDboLibPackage GetLibPackage(string aPkgName, string aLibPath)
            {
                TDboLibPackage tDboLibPackage = null;
                TDboCacheItem<TDboCachePackage> tDboCacheItem = FindItemByName(aPkgName, PkgList);
                if (tDboCacheItem == null || tDboCacheItem.Duplicates.Count == 0)
                {
                    tDboCacheItem = FindItemByNameCaseSensitive(aPkgName, PkgList);
                }

                if (tDboCacheItem != null && tDboCacheItem.Duplicates.Count > 0)
                {
                    TDboCacheElement tDboCacheElement = null;
                    tDboCacheElement = tDboCacheItem.FindCacheElement(aLibPath);
                    if (tDboCacheElement != null)
                    {
                        tDboLibPackage = ((TDboCachePackage) tDboCacheElement).Pkg;
                    }

                    if (tDboLibPackage != null)
                    {
                        // Clearing first keeps repeated lookups of the same package from stacking
                        // its views twice.
                        tDboLibPackage.LibViews.Clear();
                        int num3 = tDboLibPackage.ViewNames.Count - 1;
                        for (int i = 0; i <= num3; i++)
                        {
                            // View names that do not resolve for this library path are skipped
                            // silently, so the package can come back with fewer views than
                            // ViewNames lists.
                            string aViewName = tDboLibPackage.ViewNames[i];
                            TDboLibView libView = GetLibView(aViewName, aLibPath);
                            if (libView != null)
                            {
                                tDboLibPackage.LibViews.Add(libView);
                            }
                        }

                        return tDboLibPackage;
                    }
                }

                return null;
            }

            /// <summary>
            /// Same two-step name lookup as GetLibPackage, followed by an exact library-path match;
            /// it returns null when either step fails.
            /// </summary>
            private TDboLibView GetLibView(string aViewName, string aLibPath)
            {
                TDboLibView tDboLibView = null;
                TDboCacheItem<TDboCacheView> tDboCacheItem = FindItemByName(aViewName, ViewList);
                if (tDboCacheItem == null || tDboCacheItem.Duplicates.Count == 0)
                {
                    tDboCacheItem = FindItemByNameCaseSensitive(aViewName, ViewList);
                }

                if (tDboCacheItem != null && tDboCacheItem.Duplicates.Count > 0)
                {
                    TDboCacheView tDboCacheView = tDboCacheItem.FindCacheElement(aLibPath);
                    if (tDboCacheView != null)
                    {
                        tDboLibView = tDboCacheView.View;
                    }
                }

                return tDboLibView;
            }

            public TDboCache(TDboBaseDesign aDesign) : base(aDesign)
            {
                SymbolList = new TDboCacheSymbolList(Design);
                ViewList = new TDboCacheViewList(Design);
                PkgList = new TDboCachePackageList(Design);
                PartList = new TDboCachePartInfoList(Design);
            }

            /// <summary>
            /// The read order must match Save. The view, package and part lists are sorted by name
            /// after loading, but SymbolList keeps its stream order. Save writes the lists in their
            /// current order, so a load and save round trip can reorder the stored items.
            /// </summary>
            public override int Load(TDboIStream aStream)
            {
                int num = 0;
                aStream.ReadWord("Root", ref Root);
                SymbolList.Load(aStream);
                ViewList.Load(aStream);
                ViewList.Sort(Compare<TDboCacheView>);
                PkgList.Load(aStream);
                PkgList.Sort(Compare<TDboCachePackage>);
                PartList.Load(aStream);
                PartList.Sort(Compare<TDboCachePartInfo>);
                return num;
            }

            public override int Save(TDboIStream aStream)
            {
                int num = 0;
                aStream.WriteWord("Root", 0);
                SymbolList.Save(aStream);
                ViewList.Save(aStream);
                PkgList.Save(aStream);
                PartList.Save(aStream);
                return num;
            }

            /// <summary>
            /// Each list tag carries the item count as an attribute, and the list writes its own
            /// items inside the tag.
            /// </summary>
            public override void WriteAscii(TAsciiWriter writer)
            {
                writer.WriteLine("<design_cache>");
                writer.IncrementTab();
                writer.WriteLine("<symbol_list count=\"" + SymbolList.Count.ToString() + "\">");
                SymbolList.WriteAscii(writer);
                writer.WriteLine("</symbol_list>");
                writer.WriteLine("<view_list count=\"" + ViewList.Count.ToString() + "\">");
                ViewList.WriteAscii(writer);
                writer.WriteLine("</view_list>");
                writer.WriteLine("<package_list count=\"" + PkgList.Count.ToString() + "\">");
                PkgList.WriteAscii(writer);
                writer.WriteLine("</package_list>");
                writer.WriteLine("<part_list count=\"" + PartList.Count.ToString() + "\">");
                PartList.WriteAscii(writer);
                writer.WriteLine("</part_list>");
                writer.DecrementTab();
                writer.WriteLine("</design_cache>");
            }

            public void AddSymbol(TDboLibSymbol aSymbol)
            {
                SymbolList.AddSymbol(aSymbol);
            }

            /// <summary>
            /// Adds each package to PkgList and each of its views to ViewList, then empties the
            /// package's LibViews. The stored package thus carries only its ViewNames, and
            /// GetLibPackage reattaches the views from ViewList on lookup. The part info is added
            /// once, after all packages.
            /// </summary>
            public void AddComponent(TDboLibComponent aComponent)
            {
                {
                    int num = 0;
                    int num3 = aComponent.Packages.Count;
                    for (; num < num3; ++num)
                    {
                        TDboLibPackage tDboLibPackage = aComponent.Packages[num];
                        PkgList.AddPackage(tDboLibPackage);
                        int num4 = 0;
                        int num5 = tDboLibPackage.LibViews.Count;
                        for (; num4 < num5; ++num4)
                        {
                            ViewList.AddView(tDboLibPackage.LibViews[num4]);
                        }

                        // This clears the package's inner Items directly; the views already added
                        // to ViewList stay referenced by their cache entries.
                        tDboLibPackage.LibViews.Items.Clear();
                    }
                }
                // aComponent.PartInfo must not be null, because the TDboCachePartInfo constructor
                // dereferences it.
                PartList.AddPartInfo(aComponent.PartInfo);
            }

            /// <summary>
            /// Linear scan using StringUtils.SameText that returns the first matching item. It does
            /// not rely on the name sort done by Load, and returns null when no name matches.
            /// </summary>
            public TDboCacheItem<T> FindItemByName<T>(string aName, TDboCacheItemList<T> aList) where T : TDboCacheElement
            {
                int num2 = aList.Count - 1;
                for (int i = 0; i <= num2; i++)
                {
                    TDboCacheItem<T> tDboCacheItem = aList.Items[i];
                    if (StringUtils.SameText(tDboCacheItem.Name, aName))
                    {
                        return tDboCacheItem;
                    }
                }

                return default;
            }

            /// <summary>
            /// Same scan with ordinal, case-sensitive string equality. GetLibPackage and GetLibView
            /// use it as their fallback.
            /// </summary>
            public TDboCacheItem<T> FindItemByNameCaseSensitive<T>(string aName, TDboCacheItemList<T> aList) where T : TDboCacheElement
            {
                TDboCacheItem<T> tDboCacheItem;
                int num3 = (aList.Count - 1);
                for (int i = 0; i <= num3; i++)
                {
                    tDboCacheItem = aList.Items[i];
                    if (string.Equals(tDboCacheItem.Name, aName))
                    {
                        return tDboCacheItem;
                    }
                }

                return default;
            }

            /// <summary>
            /// Collects the distinct package names of the part info's parts, ignoring case, so
            /// "SO8" and "so8" count once. Each name is resolved by GetLibPackage under the part
            /// info's LibPath, and every package found is appended to aLibComp.Packages in the
            /// set's sorted order. The result is true only when the component's total package count
            /// equals the number of distinct names. Example: names "A", "a", "B" give 2 names; with
            /// an empty Packages list and both resolved, 2 == 2 gives true, but if "B" is missing,
            /// 1 != 2 gives false.
            /// </summary>
            public bool GetPackagesForComponent(TDboCachePartInfo aCachePartInfo, TDboLibComponent aLibComp)
            {
                bool result = false;
                SortedSet<string> sortedSet = new SortedSet<string>(StringComparer.InvariantCultureIgnoreCase);
                TDboLibPartList parts = aCachePartInfo.PartInfo?.Parts;
                if (parts != null)
                {
                    int num2 = parts.Count;
                    for (int num = 0; num < num2; num++)
                    {
                        TDboLibPart tDboLibPart = parts[num];
                        sortedSet.Add(tDboLibPart.PkgName);
                    }
                }

                // With no parts, or a null PartInfo or Parts, the set stays empty, the method
                // returns false and aLibComp is left untouched.
                if (sortedSet.Count > 0)
                {
                    foreach (string current in sortedSet)
                    {
                        TDboLibPackage libPackage = GetLibPackage(current, aCachePartInfo.LibPath);
                        if (libPackage != null)
                        {
                            aLibComp.Packages.Add(libPackage);
                        }
                    }

                    // The comparison counts every package in aLibComp.Packages, including any it
                    // held before this call.
                    result = aLibComp.Packages.Count == sortedSet.Count;
                }

                return result;
            }
        }
    }
}
