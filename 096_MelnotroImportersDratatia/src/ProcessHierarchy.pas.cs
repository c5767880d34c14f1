/*
 * Reconciles a design's per-instance hierarchy data with the parts, hierarchical blocks and title
 * blocks on its schematic pages. Hierarchy records and title-block entries are flattened into
 * holders keyed by SearchIndex, and each holder is linked to the design object that has the same
 * index; holders with no match are dropped. For each holder, properties and designators that agree
 * across every instance are moved onto the shared design object, and those that differ are filled
 * in on each instance. Each holder then gets a sanitised unique name. Finally the per-instance
 * values are turned into prefixed properties on the top-level objects, and the lower-level objects
 * get "="-prefixed references to them. Run drives these steps in that order, and all of them share
 * the two sorted holder sets.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Melnotro.Importers.Common.Collections;
using DXP;
using static Melnotro.Importers.Dratatia.DboObjects;
using static Melnotro.Importers.Dratatia.DboBaseObjects;
using static Melnotro.Importers.Dratatia.DboHierarchyObjects;
using static Melnotro.Importers.Dratatia.DboDesign;
using Melnotro.Importers.Common.Utils;

namespace Melnotro.Importers.Dratatia
{
    /// <summary>
    /// Groups the holder types and the processor that uses them. The comparison functions here
    /// order holders only by SearchIndex.
    /// </summary>
    public static class ProcessHierarchy
    {
        /// <summary>
        /// Gathers every hierarchy record that shares one SearchIndex and links them to the single
        /// part or hierarchical block with that index on the schematic pages.
        /// </summary>
        public class TRecordHolder
        {
            /// <summary>
            /// Public and writable so that the processor can reuse one probe holder as a lookup key
            /// by changing only this value. The sorted set orders by this value, so a stored
            /// holder's index must not change while it is in the set.
            /// </summary>
            public int FSearchIndex;
            /// <summary>
            /// Filled in by AssignUniqueNamesToHolders. It stays empty until then and is later used
            /// as the prefix for generated property names.
            /// </summary>
            public string UniqueName = "";
            /// <summary>
            /// Null until BuildFlatLists links it. Holders still null after linking are removed
            /// from the processor's set.
            /// </summary>
            private DboObjects.TDboBaseObject fDboDesignObject;
            /// <summary>
            /// Instance records in the order AddRecord received them, which is the depth-first
            /// order of the hierarchy walk.
            /// </summary>
            private List<DboHierarchyObjects.TDboHierarchyRecord> fDboHierarchyRecords = new List<DboHierarchyObjects.TDboHierarchyRecord>();

            /// <summary>
            /// Reads the designator of a linked part or the reference of a linked hierarchical
            /// block. It returns an empty string for any other object and when nothing is linked,
            /// so callers never get null from here.
            /// </summary>
            private string Get_DboPartReference()
            {
                string tempResult;
                if (DboDesignObject is DboObjects.TDboPart)
                {
                    tempResult = ((DboObjects.TDboPart)DboDesignObject).Designator;
                }
                else if (DboDesignObject is DboObjects.TDboHierarchicalBlock)
                {
                    tempResult = ((DboObjects.TDboHierarchicalBlock)DboDesignObject).Reference;
                }
                else
                {
                    tempResult = "";
                }
                return tempResult;
            }

            /// <summary>
            /// The indexer struct is built here because it needs a back-reference to this instance.
            /// The field initialisers already set the other fields, and the constructor sets them
            /// again to the same starting values.
            /// </summary>
            public TRecordHolder(int aSearchIndex) : base()
            {
                dboHierarchyRecord = new _DboHierarchyRecord(this);
                FSearchIndex = aSearchIndex;
                fDboDesignObject = null;
                fDboHierarchyRecords = new List<DboHierarchyObjects.TDboHierarchyRecord>();
                UniqueName = "";
            }

            public void AddRecord(DboHierarchyObjects.TDboHierarchyRecord aDboHierarchyRecord)
            {
                fDboHierarchyRecords.Add(aDboHierarchyRecord);
            }

            /// <summary>
            /// Appends, and does not clear, so the caller controls whether aResults starts empty.
            /// SynchronizeHierarchy clears its list before each call.
            /// </summary>
            public void GetAllHierarchyRecords(List<DboHierarchyObjects.TDboHierarchyRecord> aResults)
            {
                int I = 0;
                int _to = DboHierarchyRecordCount;
                while (I < _to)
                {
                    aResults.Add(DboHierarchyRecord[I]);
                    I++;
                }
            }

            /// <summary>
            /// A holder counts as redundant when it has no linked object, or when none of its
            /// records carries a non-empty part reference or any user property. For example, two
            /// records with no reference and no properties give Count 0 and return true.
            /// </summary>
            public bool IsRedundant()
            {
                bool tempResult = DboDesignObject == null;
                if (tempResult)
                {
                    return tempResult;
                }
                int Count = 0;
                DboHierarchyObjects.TDboHierarchyRecord dboHierarchyRecord;
                int I = 0;
                int _to = DboHierarchyRecordCount;
                while (I < _to)
                {
                    dboHierarchyRecord = DboHierarchyRecord[I];
                    if (!string.IsNullOrEmpty(dboHierarchyRecord.PartReference))
                    {
                        Count++;
                    }
                    // Each user property adds one, so a single property on any instance is enough
                    // to make the holder non-redundant.
                    Count += dboHierarchyRecord.UserProperties.Count;
                    I++;
                }
                tempResult = Count == 0;
                return tempResult;
            }

            private int Get_DboHierarchyRecordCount()
            {
                return fDboHierarchyRecords.Count;
            }
            private DboHierarchyObjects.TDboHierarchyRecord Get_DboHierarchyRecord(int aIndex)
            {
                return fDboHierarchyRecords[aIndex];
            }

            /// <summary>
            /// Writes to the matching field of a part or block and does nothing for other objects
            /// or when nothing is linked. ProcessRecordFields relies on this to replace a
            /// designator with an "=" reference.
            /// </summary>
            private void Set_DboPartReference(string aValue)
            {
                if (DboDesignObject is DboObjects.TDboPart)
                {
                    ((DboObjects.TDboPart)DboDesignObject).Designator = aValue;
                }
                else if (DboDesignObject is DboObjects.TDboHierarchicalBlock)
                {
                    ((DboObjects.TDboHierarchicalBlock)DboDesignObject).Reference = aValue;
                }
            }
            // for public properties with params, you need getters and or setters

            public int SearchIndex
            {
                get
                {
                    return FSearchIndex;
                }
            }
            public DboObjects.TDboBaseObject DboDesignObject
            {
                get
                {
                    return fDboDesignObject;
                }
                set
                {
                    fDboDesignObject = value;
                }
            }
            /// <summary>
            /// Routes through the type checks in the getter and setter, so reading or writing this
            /// on a holder linked to neither a part nor a block gives "" or has no effect.
            /// </summary>
            public string DboPartReference
            {
                get
                {
                    return Get_DboPartReference();
                }
                set
                {
                    Set_DboPartReference(value);
                }
            }
            public int DboHierarchyRecordCount
            {
                get => Get_DboHierarchyRecordCount();
            }

            /// <summary>
            /// Wraps Get_DboHierarchyRecord so that callers can write DboHierarchyRecord[i] as an
            /// indexed property. It holds only a reference to the owning holder.
            /// </summary>
            public struct _DboHierarchyRecord
            {
                private readonly TRecordHolder outer;
                public _DboHierarchyRecord(TRecordHolder outer) { this.outer = outer; }

                public DboHierarchyObjects.TDboHierarchyRecord this[int aIndex] { get => outer.Get_DboHierarchyRecord(aIndex); }
            }

            private _DboHierarchyRecord dboHierarchyRecord;
            /// <summary>
            /// Returned by ref so that indexing goes through the holder's own struct field instead
            /// of a copy.
            /// </summary>
            public ref _DboHierarchyRecord DboHierarchyRecord { get { return ref dboHierarchyRecord; } }
        }

        /// <summary>
        /// Orders holders by SearchIndex alone, so two holders with the same index count as equal
        /// and the sorted set keeps one holder per index. This is also what lets a probe holder
        /// find a stored one.
        /// </summary>
        private static int CompareRecordHolders(TRecordHolder aRecordHolder1, TRecordHolder aRecordHolder2)
        {
            return aRecordHolder1.SearchIndex - aRecordHolder2.SearchIndex;
        }

        /// <summary>
        /// Same grouping as TRecordHolder, but for title-block instance entries and the single
        /// title block with their SearchIndex. Only user properties are reconciled here; there is
        /// no designator.
        /// </summary>
        public class TTitleBlockHolder
        {
            public int FSearchIndex;
            public string UniqueName = "";
            private DboObjects.TDboTitleBlock fDboTitleBlock;
            private List<DboHierarchyObjects.TDboHierarchyTitleBlock> fDboHierarchyTitleBlocks = new List<DboHierarchyObjects.TDboHierarchyTitleBlock>();

            public TTitleBlockHolder(int aSearchIndex) : base()
            {
                dboHierarchyTitleBlock = new _DboHierarchyTitleBlock(this);
                FSearchIndex = aSearchIndex;
                fDboTitleBlock = null;
                fDboHierarchyTitleBlocks = new List<DboHierarchyObjects.TDboHierarchyTitleBlock>();
                UniqueName = "";
            }

            public void AddTitleBlock(DboHierarchyObjects.TDboHierarchyTitleBlock aDboHierarchyTitleBlock)
            {
                fDboHierarchyTitleBlocks.Add(aDboHierarchyTitleBlock);
            }
            /// <summary>
            /// Takes the base hierarchy-object list type so that the result can be passed straight
            /// to the property-synchronisation methods, which work on TDboHierarchyObject lists. It
            /// appends without clearing.
            /// </summary>
            public void GetAllHierarchyTitleBlocks(List<DboHierarchyObjects.TDboHierarchyObject> aResults)
            {
                int I = 0;
                int _to = DboHierarchyTitleBlockCount;
                while (I < _to)
                {
                    aResults.Add(DboHierarchyTitleBlock[I]);
                    I++;
                }
            }
            /// <summary>
            /// Redundant when unlinked, or when no title-block instance carries any user property.
            /// </summary>
            public bool IsRedundant()
            {
                bool tempResult = DboTitleBlock == null;
                if (tempResult)
                {
                    return tempResult;
                }
                int Count = 0;
                int I = 0;
                int _to = DboHierarchyTitleBlockCount;
                while (I < _to)
                {
                    Count += DboHierarchyTitleBlock[I].UserProperties.Count;
                    I++;
                }
                tempResult = Count == 0;
                return tempResult;
            }

            private int Get_DboHierarchyTitleBlockCount()
            {
                return fDboHierarchyTitleBlocks.Count;
            }
            private DboHierarchyObjects.TDboHierarchyTitleBlock Get_DboHierarchyTitleBlock(int aIndex)
            {
                return fDboHierarchyTitleBlocks[aIndex];
            }
            // public properties with params need getters properties
            public int SearchIndex
            {
                get
                {
                    return FSearchIndex;
                }
            }
            public DboObjects.TDboTitleBlock DboTitleBlock
            {
                get
                {
                    return fDboTitleBlock;
                }
                set
                {
                    fDboTitleBlock = value;
                }
            }
            public int DboHierarchyTitleBlockCount
            {
                get => Get_DboHierarchyTitleBlockCount();
            }

            public struct _DboHierarchyTitleBlock
            {
                private readonly TTitleBlockHolder outer;
                public _DboHierarchyTitleBlock(TTitleBlockHolder outer) { this.outer = outer; }

                public DboHierarchyObjects.TDboHierarchyTitleBlock this[int aIndex] { get => outer.Get_DboHierarchyTitleBlock(aIndex); }
            }

            private _DboHierarchyTitleBlock dboHierarchyTitleBlock;
            public ref _DboHierarchyTitleBlock DboHierarchyTitleBlock { get { return ref dboHierarchyTitleBlock; } }

        }

        /// <summary>
        /// Same SearchIndex-only ordering as CompareRecordHolders, used for the title-block holder
        /// set.
        /// </summary>
        private static int CompareTitleBlockHolders(TTitleBlockHolder aTitleBlockHolder1, TTitleBlockHolder aTitleBlockHolder2)
        {
            return aTitleBlockHolder1.SearchIndex - aTitleBlockHolder2.SearchIndex;
        }

        /// <summary>
        /// A mutable name/value pair. ProcessPropertyHolders rewrites Name in place to add a holder
        /// prefix, so a holder's name depends on how many levels it has passed through.
        /// </summary>
        public class TPropertyHolder
        {
            public string Name = "";
            public string Value = "";
            public TPropertyHolder(string aName, string aValue) : base()
            {
                Name = aName;
                Value = aValue;
            }
        }

        /// <summary>
        /// Owns the two holder sets and runs the whole reconciliation. Create a new instance for
        /// each design, because the sets are never cleared and holders from an earlier Run would
        /// stay.
        /// </summary>
        public class TProcessHierarchy
        {
            /// <summary>
            /// Probe objects reused for every lookup. Only their FSearchIndex is changed before
            /// each TryGetValue, so lookups allocate nothing and never insert the probe into a set.
            /// </summary>
            private TRecordHolder Test_RecordHolder;
            private TTitleBlockHolder Test_TitleBlockHolder;
            /// <summary>
            /// Sorted by SearchIndex through CompareRecordHolders. Iteration order is therefore
            /// ascending index, and that order decides which holder gets which numeric suffix in
            /// AssignUniqueNamesToHolders.
            /// </summary>
            SortedSet<TRecordHolder> fRecordHolders;
            SortedSet<TTitleBlockHolder> fTitleBlockHolders;

            /// <summary>
            /// Returns the stored holder whose SearchIndex equals aSearchIndex, or null when none
            /// exists, including holders removed in BuildFlatLists. SortedSet.TryGetValue leaves
            /// result null on a miss.
            /// </summary>
            private TRecordHolder FindRecordHolderByIndex(int aSearchIndex)
            {
                TRecordHolder result;
                Test_RecordHolder.FSearchIndex = aSearchIndex;
                fRecordHolders.TryGetValue(Test_RecordHolder, out result);
                return result;
            }

            private TTitleBlockHolder FindTitleBlockHolderByIndex(int aSearchIndex)
            {
                TTitleBlockHolder result;
                Test_TitleBlockHolder.FSearchIndex = aSearchIndex;
                fTitleBlockHolders.TryGetValue(Test_TitleBlockHolder, out result);
                return result;
            }

            /// <summary>
            /// Walks one record and all of its nested records and title blocks depth-first,
            /// appending each to the holder for its SearchIndex. The holder is created on first
            /// sight, so repeated instances of the same design object end up in one holder.
            /// </summary>
            private void AddRecordToFlatList(DboHierarchyObjects.TDboHierarchyRecord aDboHierarchyRecord)
            {
                int I;
                var RecordHolder = FindRecordHolderByIndex(aDboHierarchyRecord.SearchIndex);
                if (RecordHolder == null)
                {
                    RecordHolder = new TRecordHolder(aDboHierarchyRecord.SearchIndex);
                    CommonUtils.AddUnique(fRecordHolders, RecordHolder);
                }
                RecordHolder.AddRecord(aDboHierarchyRecord);

                int _to;
                {
                    // Child records recurse through this method, so nesting of any depth is
                    // flattened into the same set.
                    _to = aDboHierarchyRecord.HierarchyRecords.Count;
                    I = 0;
                    while (I < _to)
                    {
                        AddRecordToFlatList(aDboHierarchyRecord.HierarchyRecords.Items[I]);
                        I++;
                    }
                }

                {
                    _to = aDboHierarchyRecord.HierarchyTitleBlocks.Count;
                    I = 0;
                    while (I < _to)
                    {
                        AddTitleBlockToFlatList(aDboHierarchyRecord.HierarchyTitleBlocks.Items[I]);
                        I++;
                    }
                }
            }

            /// <summary>
            /// Title blocks have no children, so this only groups the entry under its SearchIndex,
            /// creating the holder when the index is new.
            /// </summary>
            private void AddTitleBlockToFlatList(DboHierarchyObjects.TDboHierarchyTitleBlock aDboHierarchyTitleBlock)
            {
                var TitleBlockHolder = FindTitleBlockHolderByIndex(aDboHierarchyTitleBlock.SearchIndex);
                if (TitleBlockHolder == null)
                {
                    TitleBlockHolder = new TTitleBlockHolder(aDboHierarchyTitleBlock.SearchIndex);
                    CommonUtils.AddUnique(fTitleBlockHolders, TitleBlockHolder);
                }
                TitleBlockHolder.AddTitleBlock(aDboHierarchyTitleBlock);
            }

            /// <summary>
            /// Linear search through every view, every page and every part-list entry for the first
            /// part or hierarchical block whose SearchIndex matches. It returns null when nothing
            /// matches, and BuildFlatLists uses that null to drop the holder. The search is
            /// repeated for every holder.
            /// </summary>
            private DboObjects.TDboBaseObject GetPartOrBlockByIndex(DboDesign.TDboDesign aDboDesign, int aSearchIndex)
            {
                int I;
                TDboBaseObject tempResult = null;
                DboObjects.TDboPage schematicPage;
                DboBaseObjects.TDboObject boardObject;

                int J;
                DboObjects.TDboViewDirEntry dboViewDirEntry;

                {
                    int _to = aDboDesign.ViewCount;
                    J = 0;
                    while (J < _to)
                    {
                        dboViewDirEntry = aDboDesign.Views[J];
                        {
                            int _to1 = dboViewDirEntry.Schematics.Pages.Count;
                            I = 0;
                            while (I < _to1)
                            {
                                schematicPage = dboViewDirEntry.Schematics.Pages[I];
                                {
                                    int _to2 = schematicPage.Parts.Count;
                                    int K = 0;
                                    while (K < _to2)
                                    {
                                        boardObject = schematicPage.Parts.Parts[K];
                                        // Other object kinds in the parts list are skipped even
                                        // when their index would match, so a holder is only ever
                                        // linked to a part or a block.
                                        if (boardObject is DboObjects.TDboPart && ((TDboPart)boardObject).SearchIndex == aSearchIndex || boardObject is DboObjects.TDboHierarchicalBlock && ((TDboHierarchicalBlock)boardObject).SearchIndex == aSearchIndex)
                                        {
                                            tempResult = (DboObjects.TDboBaseObject)boardObject;
                                            return tempResult;
                                        }
                                        K++;
                                    }
                                }
                                I++;
                            }
                        }
                        J++;
                    }
                }
                return tempResult;
            }

            /// <summary>
            /// Same traversal as GetPartOrBlockByIndex but over each page's title-block list. It
            /// returns the first title block with a matching SearchIndex, or null.
            /// </summary>
            private DboObjects.TDboTitleBlock GetTitleBlockByIndex(DboDesign.TDboDesign aDboDesign, int aSearchIndex)
            {
                int I;
                TDboTitleBlock tempResult = null;
                DboObjects.TDboPage schematicPage;
                TDboTitleBlock dboTitleBlock;

                int J;
                DboObjects.TDboViewDirEntry dboViewDirEntry;

                {
                    int _to = aDboDesign.ViewCount;
                    J = 0;
                    while (J < _to)
                    {
                        dboViewDirEntry = aDboDesign.Views[J];
                        {
                            int _to1 = dboViewDirEntry.Schematics.Pages.Count;
                            I = 0;
                            while (I < _to1)
                            {
                                schematicPage = dboViewDirEntry.Schematics.Pages[I];
                                {
                                    int _to2 = schematicPage.TitleBlocks.Count;
                                    int K = 0;
                                    while (K < _to2)
                                    {
                                        dboTitleBlock = schematicPage.TitleBlocks.Items[K];
                                        if (dboTitleBlock.SearchIndex == aSearchIndex)
                                        {
                                            tempResult = dboTitleBlock;
                                            return tempResult;
                                        }
                                        K++;
                                    }
                                }
                                I++;
                            }
                        }
                        J++;
                    }
                }
                return tempResult;
            }

            /// <summary>
            /// Builds the holder sets from both root lists of the hierarchy, then links each holder
            /// to its design object. Unlinked holders are removed afterwards, in a separate step,
            /// because a SortedSet cannot be changed while foreach is enumerating it.
            /// </summary>
            private void BuildFlatLists(DboDesign.TDboDesign aDboDesign, DboHierarchyObjects.TDboHierarchy aDboHierarchy)
            {
                int I;
                int _to;
                {
                    _to = aDboHierarchy.HierarchyRecords.Count;
                    I = 0;
                    while (I < _to)
                    {
                        AddRecordToFlatList(aDboHierarchy.HierarchyRecords.Items[I]);
                        I++;
                    }
                }
                {
                    _to = aDboHierarchy.HierarchyTitleBlocks.Count;
                    I = 0;
                    while (I < _to)
                    {
                        AddTitleBlockToFlatList(aDboHierarchy.HierarchyTitleBlocks.Items[I]);
                        I++;
                    }
                }
                // Assigning DboDesignObject does not change SearchIndex, so the set's ordering
                // stays valid during this loop.
                foreach (var RecordHolder in fRecordHolders)
                {
                    RecordHolder.DboDesignObject = GetPartOrBlockByIndex(aDboDesign, RecordHolder.SearchIndex);
                }
                // After this step every remaining record holder has a non-null DboDesignObject.
                // Records whose index was removed are later skipped, because
                // FindRecordHolderByIndex returns null for them.
                fRecordHolders.RemoveWhere(RecordHolder => RecordHolder.DboDesignObject == null);
                foreach (var TitleBlockHolder in fTitleBlockHolders)
                {
                    TitleBlockHolder.DboTitleBlock = GetTitleBlockByIndex(aDboDesign, TitleBlockHolder.SearchIndex);
                }
                fTitleBlockHolders.RemoveWhere(TitleBlockHolder => TitleBlockHolder.DboTitleBlock == null);
            }

            /// <summary>
            /// Collects every user property name found on any instance. The set's comparer decides
            /// how duplicates merge: SynchronizeHierarchyProperties passes a case-insensitive set,
            /// so "Tol" and "TOL" collapse to the spelling seen first.
            /// </summary>
            private void GetAllPropertyNames(IReadOnlyList<DboHierarchyObjects.TDboHierarchyObject> aDboHierarchyObjects, SortedSet<string> aResults)
            {
                {
                    DboBaseObjects.TDboPropNameValList UserProperties;
                    int I = 0;
                    int _to = aDboHierarchyObjects.Count;
                    while (I < _to)
                    {
                        UserProperties = aDboHierarchyObjects[I].UserProperties;
                        {
                            int J = 0;
                            int _to1 = UserProperties.Count;
                            while (J < _to1)
                            {
                                aResults.Add(UserProperties.Properties[J].Name);
                                J++;
                            }
                        }
                        I++;
                    }
                }
            }

            /// <summary>
            /// Decides whether every instance has the same value for one property, with a missing
            /// property standing for aDefaultValue. The value to match comes from the first
            /// instance, or from the default if the first lacks it. An empty list counts as all the
            /// same.
            /// </summary>
            private bool AreAllPropertyValuesTheSame(string aPropertyName, string aDefaultValue, IReadOnlyList<DboHierarchyObjects.TDboHierarchyObject> aDboHierarchyObjects)
            {
                bool tempResult = true;
                if (aDboHierarchyObjects.Count == 0)
                {
                    return tempResult;
                }
                string Value;
                // Example: default "5%", instance values "5%", missing, "5%". The reference value
                // is "5%" and the missing instance is compared as "5%", so the result is true.
                DboBaseObjects.TDboPropNameVal UserProperty = aDboHierarchyObjects[0].UserProperties.GetPropertyByName(aPropertyName);
                if (UserProperty == null)
                {
                    Value = aDefaultValue;
                }
                else
                {
                    Value = UserProperty.Value;
                }
                {
                    // The scan starts at 0, so the first instance is checked against its own
                    // value. It stops at the first mismatch.
                    int I = 0;
                    int _to = aDboHierarchyObjects.Count;
                    while (I < _to)
                    {
                        UserProperty = aDboHierarchyObjects[I].UserProperties.GetPropertyByName(aPropertyName);
                        if (UserProperty == null)
                        {
                            tempResult = StringUtils.SameText(aDefaultValue, Value);
                        }
                        else
                        {
                            tempResult = StringUtils.SameText(UserProperty.Value, Value);
                        }
                        if (!tempResult)
                        {
                            break;
                        }
                        I++;
                    }
                }
                return tempResult;
            }

            /// <summary>
            /// Moves one agreed property off every instance and onto the shared design object.
            /// Value ends up as the value of the last instance that had the property; once
            /// agreement has been checked, that equals the common value.
            /// </summary>
            private void CondensePropertyValues(string aPropertyName, DboObjects.TDboBaseObject aDboBaseObject, IReadOnlyList<DboHierarchyObjects.TDboHierarchyObject> aDboHierarchyObjects)
            {
                DboBaseObjects.TDboPropNameVal property;
                string Value = "";
                int I = 0;
                int _to = aDboHierarchyObjects.Count;
                while (I < _to)
                {
                    DboBaseObjects.TDboPropNameValList UserProperties = aDboHierarchyObjects[I].UserProperties;

                    // A missing property leaves Value unchanged, so the value from an earlier
                    // instance carries through.
                    property = UserProperties.GetPropertyByName(aPropertyName);
                    if (property != null)
                    {
                        Value = property.Value;
                    }

                    // Removed from every instance, including instances that never had the
                    // property, so afterwards no instance holds it.
                    UserProperties.RemovePropertiesByName(aPropertyName);
                    I++;
                }
                // AddProp is called whatever the object already holds under this name.
                aDboBaseObject.AddProp(aPropertyName, Value);
                // copy back to part..
                TDboPart dboPart = aDboBaseObject as TDboPart;
                // A property named exactly "Value" (ordinal comparison) is also written to the
                // part's own Value field. Other spellings only become a user property.
                if (dboPart != null && string.Equals(aPropertyName, "Value"))
                {
                    dboPart.Value = Value;
                }
            }

            /// <summary>
            /// Writes aPropertyValue, the object's own value or "", into every instance that lacks
            /// the property. Instances that already have it keep their own value, so afterwards
            /// every instance holds an explicit value.
            /// </summary>
            private void ExpandPropertyValues(string aPropertyName, string aPropertyValue, IReadOnlyList<DboHierarchyObjects.TDboHierarchyObject> aDboHierarchyObjects)
            {
                int I = 0;
                int _to = aDboHierarchyObjects.Count;
                while (I < _to)
                {
                    DboBaseObjects.TDboPropNameValList UserProperties = aDboHierarchyObjects[I].UserProperties;
                    if (UserProperties.GetPropertyByName(aPropertyName) == null)
                    {
                        UserProperties.AddProperty(aPropertyName, aPropertyValue);
                    }
                    I++;
                }
            }

            /// <summary>
            /// For each property name seen on any instance, either condenses it onto the shared
            /// object when all instances agree or expands it into every instance otherwise.
            /// Example: the object has no "Tol" and the instances hold "5%", "5%" and nothing. The
            /// default is "", and "" does not match "5%", so the third instance receives "Tol" =
            /// "".
            /// </summary>
            private void SynchronizeHierarchyProperties(DboObjects.TDboBaseObject aDboBaseObject, IReadOnlyList<DboHierarchyObjects.TDboHierarchyObject> aDboHierarchyObjects)
            {
                if (aDboHierarchyObjects.Count == 0)
                {
                    return;
                }
                // Case-insensitive so that names differing only in case are reconciled as one
                // property.
                SortedSet<string> PropertyNames = new SortedSet<string>(StringComparer.InvariantCultureIgnoreCase);
                GetAllPropertyNames(aDboHierarchyObjects, PropertyNames);
                DboBaseObjects.TDboPropNameVal UserProperty;
                string DefaultValue;
                foreach (var PropertyName in PropertyNames)
                {
                    // The object's current value becomes the default for instances that lack the
                    // property. Agreement is therefore judged against what the object already
                    // says.
                    UserProperty = aDboBaseObject.GetUserPropByName(PropertyName);
                    if (UserProperty == null)
                    {
                        DefaultValue = "";
                    }
                    else
                    {
                        DefaultValue = UserProperty.Value;
                    }
                    // The agreement check runs before anything is changed for this name, and
                    // changes to one name do not affect the check for the next.
                    if (AreAllPropertyValuesTheSame(PropertyName, DefaultValue, aDboHierarchyObjects))
                    {
                        CondensePropertyValues(PropertyName, aDboBaseObject, aDboHierarchyObjects);
                    }
                    else
                    {
                        ExpandPropertyValues(PropertyName, DefaultValue, aDboHierarchyObjects);
                    }
                }
            }

            /// <summary>
            /// Checks whether every record resolves to the same designator, with an empty
            /// PartReference meaning aDefaultDesignator. The first record's reference, or the
            /// default, is the value to match; the loop starts at 1 because the first record
            /// supplied it.
            /// </summary>
            private bool AreAllDesignatorsTheSame(string aDefaultDesignator, List<DboHierarchyObjects.TDboHierarchyRecord> aDboHierarchyRecords)
            {
                bool tempResult = true;
                if (aDboHierarchyRecords.Count == 0)
                {
                    return tempResult;
                }
                string Designator;
                DboHierarchyObjects.TDboHierarchyRecord record = aDboHierarchyRecords[0];
                if (!string.IsNullOrEmpty(record.PartReference))
                {
                    Designator = record.PartReference;
                }
                else
                {
                    Designator = aDefaultDesignator;
                }
                {
                    // Example: default "U1", with records "" and "U2". The reference value is
                    // "U1", the second record gives "U2", so the result is false and expansion
                    // follows.
                    int I = 1;
                    int _to = aDboHierarchyRecords.Count;
                    while (I < _to)
                    {
                        record = aDboHierarchyRecords[I];
                        // An empty reference compares the default against the reference value, so
                        // a record with no reference agrees only when the reference value equals
                        // the default.
                        if (string.IsNullOrEmpty(record.PartReference))
                        {
                            tempResult = StringUtils.SameText(aDefaultDesignator, Designator);
                        }
                        else
                        {
                            tempResult = StringUtils.SameText(record.PartReference, Designator);
                        }
                        if (!tempResult)
                        {
                            break;
                        }
                        I++;
                    }
                }
                return tempResult;
            }

            /// <summary>
            /// Puts the agreed designator on the linked part, if the first record names one, and
            /// clears PartReference on every record. For a hierarchical block the block's Reference
            /// is left unchanged and only the records are cleared.
            /// </summary>
            private void CondenseDesignators(TRecordHolder aRecordHolder, List<DboHierarchyObjects.TDboHierarchyRecord> aDboHierarchyRecords)
            {
                if (aDboHierarchyRecords.Count == 0)
                {
                    return;
                }
                DboHierarchyObjects.TDboHierarchyRecord record = aDboHierarchyRecords[0];
                // The first record's reference is used because, once agreement has been checked,
                // any non-empty reference equals it. An empty one means the default, which the
                // part already carries.
                if (!string.IsNullOrEmpty(record.PartReference) && aRecordHolder.DboDesignObject is DboObjects.TDboPart)
                {
                    aRecordHolder.DboPartReference = record.PartReference;
                }
                {
                    // After clearing, ProcessRecordFields sees empty references and creates no
                    // "_PartReference" entry for these records.
                    int I = 0;
                    int _to = aDboHierarchyRecords.Count;
                    while (I < _to)
                    {
                        record = aDboHierarchyRecords[I];
                        record.PartReference = "";
                        I++;
                    }
                }
            }

            /// <summary>
            /// Gives every record with an empty PartReference the object's own designator, so that
            /// each instance names its designator explicitly. Non-empty references stay as they
            /// are.
            /// </summary>
            private void ExpandDesignators(string aDefaultDesignator, List<DboHierarchyObjects.TDboHierarchyRecord> aDboHierarchyRecords)
            {
                {
                    DboHierarchyObjects.TDboHierarchyRecord record;
                    int I = 0;
                    int _to = aDboHierarchyRecords.Count;
                    while (I < _to)
                    {
                        record = aDboHierarchyRecords[I];
                        if (string.IsNullOrEmpty(record.PartReference))
                        {
                            record.PartReference = aDefaultDesignator;
                        }
                        I++;
                    }
                }
            }

            /// <summary>
            /// Reads the default from the linked object before any change. Blocks always go down
            /// the condense path, whether or not their records agree; parts condense only when all
            /// records resolve to the same designator.
            /// </summary>
            private void SynchronizeHierarchyDesignators(TRecordHolder aRecordHolder, List<DboHierarchyObjects.TDboHierarchyRecord> aDboHierarchyRecords)
            {
                if (aDboHierarchyRecords.Count == 0)
                {
                    return;
                }
                string DefaultDesignator = aRecordHolder.DboPartReference;
                // The block test comes first, so AreAllDesignatorsTheSame is not evaluated for
                // blocks.
                if (aRecordHolder.DboDesignObject is DboObjects.TDboHierarchicalBlock || AreAllDesignatorsTheSame(DefaultDesignator, aDboHierarchyRecords))
                {
                    CondenseDesignators(aRecordHolder, aDboHierarchyRecords);
                }
                else
                {
                    ExpandDesignators(DefaultDesignator, aDboHierarchyRecords);
                }
            }

            /// <summary>
            /// Runs property reconciliation for every record holder and title-block holder, plus
            /// designator reconciliation for record holders. One list per kind is reused and
            /// cleared before each holder, so no holder sees another's instances.
            /// </summary>
            private void SynchronizeHierarchy()
            {
                List<DboHierarchyObjects.TDboHierarchyRecord> DboHierarchyRecords = new List<DboHierarchyObjects.TDboHierarchyRecord>();
                foreach (var RecordHolder in fRecordHolders)
                {
                    DboHierarchyRecords.Clear();
                    RecordHolder.GetAllHierarchyRecords(DboHierarchyRecords);
                    // Properties are handled before designators. The designator step reads
                    // DboPartReference, which property condensing does not change.
                    if (RecordHolder.DboDesignObject != null && DboHierarchyRecords.Count > 0)
                    {
                        SynchronizeHierarchyProperties(RecordHolder.DboDesignObject, DboHierarchyRecords);
                        SynchronizeHierarchyDesignators(RecordHolder, DboHierarchyRecords);
                    }
                }
                // A separate list of the base type is used here because GetAllHierarchyTitleBlocks
                // fills a TDboHierarchyObject list.
                List<DboHierarchyObjects.TDboHierarchyObject> dboHierarchyObjects = new List<DboHierarchyObjects.TDboHierarchyObject>();
                foreach (var TitleBlockHolder in fTitleBlockHolders)
                {
                    dboHierarchyObjects.Clear();
                    TitleBlockHolder.GetAllHierarchyTitleBlocks(dboHierarchyObjects);
                    if (TitleBlockHolder.DboTitleBlock != null && dboHierarchyObjects.Count > 0)
                    {
                        SynchronizeHierarchyProperties(TitleBlockHolder.DboTitleBlock, dboHierarchyObjects);
                    }
                }
            }

            /// <summary>
            /// Trims the name, then replaces every character outside 0-9, a-z, A-Z and underscore
            /// with '_'. For example, " R 1.2 " becomes "R_1_2", with the length kept after
            /// trimming.
            /// </summary>
            private string CleanupName(string aName)
            {
                var CharArr = aName.Trim().ToCharArray();
                var charSet = CharSet.CreateInstance().AddCharRange('0', '9').Extend('_').AddCharRange('a', 'z').AddCharRange('A', 'Z');
                int I = 1;
                int _to = CharArr.Length;
                // One-based counting with I - 1 indexing covers exactly the array's elements, and
                // an empty name skips the loop.
                while (I <= _to)
                {
                    if (!charSet.Contains(CharArr[I - 1]))
                    {
                        CharArr[I - 1] = '_';
                    }
                    I++;
                }
                return new string(CharArr);
            }

            /// <summary>
            /// Returns aName if it is free, otherwise aName_1, aName_2 and so on, always appending
            /// to the base name, and records the result as taken. Example: with "R1" and "R1_1"
            /// taken, the result is "R1_2".
            /// </summary>
            private string FetchNextUniqueName(string aName, SortedSet<string> aUniqueNames)
            {
                string tempResult = aName;
                int Ord = 1;
                while (aUniqueNames.Contains(tempResult))
                {
                    // The suffix counter is local, so each call searches again from _1.
                    tempResult = aName + "_" + Ord.ToString();
                    Ord++;
                }
                aUniqueNames.Add(tempResult);
                return tempResult;
            }

            /// <summary>
            /// Names come from one shared case-insensitive set, so record and title-block names
            /// never collide, even when they differ only in case. Record holders are named first,
            /// in SearchIndex order.
            /// </summary>
            private void AssignUniqueNamesToHolders()
            {
                var TempSet = new SortedSet<string>(StringComparer.InvariantCultureIgnoreCase);
                foreach (var RecordHolder in fRecordHolders)
                {
                    RecordHolder.UniqueName = FetchNextUniqueName(CleanupName(RecordHolder.DboPartReference), TempSet);
                }
                foreach (var TitleBlockHolder in fTitleBlockHolders)
                {
                    // Every title block is based on the same literal, which gives TitleBlock,
                    // TitleBlock_1, TitleBlock_2 in SearchIndex order.
                    TitleBlockHolder.UniqueName = FetchNextUniqueName("TitleBlock", TempSet);
                }
            }

            /// <summary>
            /// Appends one holder per user property of the instance. The name is passed through
            /// CleanupName and the value is kept unchanged.
            /// </summary>
            private void GetAllPropertyHolders(DboHierarchyObjects.TDboHierarchyObject aDboHierarchyObject, List<TPropertyHolder> aResults)
            {
                DboBaseObjects.TDboPropNameVal DboPropNameVal;
                int I = 0;
                int _to = aDboHierarchyObject.UserProperties.Count;
                while (I < _to)
                {
                    DboPropNameVal = aDboHierarchyObject.UserProperties.Properties[I];
                    aResults.Add(new TPropertyHolder(CleanupName(DboPropNameVal.Name), DboPropNameVal.Value));
                    I++;
                }
            }

            /// <summary>
            /// For each holder, adds a property on the design object, under the holder's current
            /// name, whose value is "=" followed by the prefixed name; then the holder is renamed
            /// to that prefixed name. Example: with unique name "R1" and holder "Tol"/"5%", the
            /// object gets Tol = "=R1_Tol" and the holder becomes "R1_Tol"/"5%".
            /// </summary>
            private void ProcessPropertyHolders(string aUniqueName, DboObjects.TDboBaseObject aDboBaseObject, List<TPropertyHolder> aPropertyHolders)
            {
                {
                    TPropertyHolder PropertyHolder;
                    int I = 0;
                    int _to = aPropertyHolders.Count;
                    while (I < _to)
                    {
                        PropertyHolder = aPropertyHolders[I];
                        // The ?. skips the object update when nothing is linked, but the holder is
                        // still renamed below.
                        aDboBaseObject?.AddProp(PropertyHolder.Name, ((char)('=')).ToString() + aUniqueName + "_" + PropertyHolder.Name);
                        // The rename happens after the AddProp call, so the object's property
                        // keeps the unprefixed name while the holder carries the prefixed one
                        // upward.
                        PropertyHolder.Name = aUniqueName + "_" + PropertyHolder.Name;
                        I++;
                    }
                }
            }

            /// <summary>
            /// Turns a record's own designator and a part's "Value" property into name/value pairs.
            /// In their place, the design object gets "=" references to those names. The record is
            /// skipped when its SearchIndex has no surviving holder.
            /// </summary>
            private void ProcessRecordFields(DboHierarchyObjects.TDboHierarchyRecord aDboHierarchyRecord, List<TPropertyHolder> aPropertyHolders)
            {
                string Name;
                DboBaseObjects.TDboPropNameVal PropNameVal;
                string Value;

                TRecordHolder RecordHolder = FindRecordHolderByIndex(aDboHierarchyRecord.SearchIndex);
                if (RecordHolder == null)
                {
                    return;
                }
                // Only records that still carry a reference after designator reconciliation
                // produce an entry. For example, unique name "U3" with reference "U7" gives
                // designator "=U3_PartReference" and the entry "U3_PartReference"/"U7".
                if (!string.IsNullOrEmpty(aDboHierarchyRecord.PartReference))
                {
                    Name = RecordHolder.UniqueName + "_PartReference";
                    RecordHolder.DboPartReference = ((char)('=')).ToString() + Name;
                    aPropertyHolders.Add(new TPropertyHolder(Name, aDboHierarchyRecord.PartReference));
                }
                // Only parts have a Value field, so blocks skip this step even when their record
                // has a "Value" property.
                if (RecordHolder.DboDesignObject is DboObjects.TDboPart)
                {
                    PropNameVal = aDboHierarchyRecord.UserProperties.GetPropertyByName("Value");
                    if (PropNameVal != null)
                    {
                        Value = RecordHolder.UniqueName + "_Value";
                        ((DboObjects.TDboPart)RecordHolder.DboDesignObject).Value = ((char)('=')).ToString() + Value;
                        aPropertyHolders.Add(new TPropertyHolder(Value, PropNameVal.Value));
                        // Removed from the record so that GetAllPropertyHolders, which
                        // ProcessRecord calls next, does not emit "Value" a second time as an
                        // ordinary property.
                        aDboHierarchyRecord.UserProperties.RemovePropertiesByName("Value");
                    }
                }
            }

            /// <summary>
            /// Processes one record and its descendants. The record's own fields go into
            /// aFieldHolders and its cleaned user properties into aPropertyHolders, both
            /// unprefixed. Each child record with a surviving holder is processed recursively with
            /// fresh lists. Its property entries, including those passed up from deeper levels, get
            /// the child's unique name as prefix and an "=" reference on the child's object; then
            /// both of its lists are appended to aPropertyHolders. Entries from deeper levels
            /// therefore gain one more prefix at each level they pass.
            /// </summary>
            private void ProcessRecord(DboHierarchyObjects.TDboHierarchyRecord aDboHierarchyRecord, List<TPropertyHolder> aFieldHolders, List<TPropertyHolder> aPropertyHolders)
            {
                ProcessRecordFields(aDboHierarchyRecord, aFieldHolders);
                GetAllPropertyHolders(aDboHierarchyRecord, aPropertyHolders);

                List<TPropertyHolder> FieldHolders1 = new List<TPropertyHolder>();
                List<TPropertyHolder> PropertyHolders1 = new List<TPropertyHolder>();
                DboHierarchyObjects.TDboHierarchyRecord dboHierarchyRecord;
                TRecordHolder RecordHolder;

                DboHierarchyObjects.TDboHierarchyTitleBlock dboHierarchyTitleBlock;
                TTitleBlockHolder TitleBlockHolder;

                int _to;
                int I;
                int J;
                {
                    _to = aDboHierarchyRecord.HierarchyRecords.Count;
                    I = 0;
                    while (I < _to)
                    {
                        // These lists are shared across loop iterations, so they are cleared per
                        // child. The recursive call gets them as its own output lists, which keeps
                        // each child's entries apart.
                        FieldHolders1.Clear();
                        PropertyHolders1.Clear();
                        dboHierarchyRecord = aDboHierarchyRecord.HierarchyRecords.Items[I];
                        RecordHolder = FindRecordHolderByIndex(dboHierarchyRecord.SearchIndex);
                        if (RecordHolder != null)
                        {
                            ProcessRecord(dboHierarchyRecord, FieldHolders1, PropertyHolders1);
                            // Called after the recursion, so grandchild entries already in
                            // PropertyHolders1 are prefixed again. For example, the grandchild
                            // entry "U5_Tol" under child "U2" becomes "U2_U5_Tol". The child's own
                            // field entries are not in this list and keep the names
                            // ProcessRecordFields gave them.
                            ProcessPropertyHolders(RecordHolder.UniqueName, RecordHolder.DboDesignObject, PropertyHolders1);
                            {
                                // Both lists are passed up into the parent's property list, not
                                // its field list. The caller's ProcessPropertyHolders call
                                // therefore prefixes them at the next level up.
                                int _to1 = FieldHolders1.Count;
                                J = 0;
                                while (J < _to1)
                                {
                                    aPropertyHolders.Add(FieldHolders1[J]);
                                    J++;
                                }
                            }
                            {
                                int _to2 = PropertyHolders1.Count;
                                J = 0;
                                while (J < _to2)
                                {
                                    aPropertyHolders.Add(PropertyHolders1[J]);
                                    J++;
                                }
                            }
                        }
                        I++;
                    }
                }

                {
                    // Nested title blocks contribute only their user properties, prefixed with the
                    // title block holder's unique name. Title blocks with no surviving holder are
                    // skipped.
                    _to = aDboHierarchyRecord.HierarchyTitleBlocks.Count;
                    I = 0;
                    while (I < _to)
                    {
                        PropertyHolders1.Clear();
                        dboHierarchyTitleBlock = aDboHierarchyRecord.HierarchyTitleBlocks.Items[I];
                        TitleBlockHolder = FindTitleBlockHolderByIndex(dboHierarchyTitleBlock.SearchIndex);
                        if (TitleBlockHolder != null)
                        {
                            GetAllPropertyHolders(dboHierarchyTitleBlock, PropertyHolders1);
                            ProcessPropertyHolders(TitleBlockHolder.UniqueName, TitleBlockHolder.DboTitleBlock, PropertyHolders1);
                            {
                                int _to1 = PropertyHolders1.Count;
                                J = 0;
                                while (J < _to1)
                                {
                                    aPropertyHolders.Add(PropertyHolders1[J]);
                                    J++;
                                }
                            }
                        }
                        I++;
                    }
                }
            }

            /// <summary>
            /// Walks only the root records of the hierarchy. For each record with a surviving
            /// holder, every collected entry (its own fields and properties plus everything passed
            /// up from its descendants) becomes a property on that record's design object, with the
            /// entry's final name and the original instance value.
            /// </summary>
            private void ProcessHierarchy(DboHierarchyObjects.TDboHierarchy aDboHierarchy)
            {
                DboHierarchyObjects.TDboHierarchyRecord dboHierarchyRecord;
                TRecordHolder RecordHolder;

                TPropertyHolder PropertyHolder;

                List<TPropertyHolder> PropertyHolders = new List<TPropertyHolder>();
                List<TPropertyHolder> PropertyHolders1 = new List<TPropertyHolder>();

                // Title blocks listed directly under the hierarchy root are not visited here. Only
                // title blocks nested under records get their entries through ProcessRecord.
                int _to = aDboHierarchy.HierarchyRecords.Count;
                for (int I = 0; I < _to; I++)
                {
                    dboHierarchyRecord = aDboHierarchy.HierarchyRecords.Items[I];
                    RecordHolder = FindRecordHolderByIndex(dboHierarchyRecord.SearchIndex);
                    if (RecordHolder != null)
                    {
                        PropertyHolders.Clear();
                        PropertyHolders1.Clear();
                        ProcessRecord(dboHierarchyRecord, PropertyHolders, PropertyHolders1);
                        {
                            int _to1 = PropertyHolders.Count;
                            int J = 0;
                            while (J < _to1)
                            {
                                PropertyHolder = PropertyHolders[J];
                                // Field entries are added before property entries. Each name was
                                // built from unique names and cleaned property names, and that is
                                // how the "=" references on lower objects point to these
                                // properties.
                                RecordHolder.DboDesignObject?.AddProp(PropertyHolder.Name, PropertyHolder.Value);
                                J++;
                            }
                            int _to2 = PropertyHolders1.Count;
                            J = 0;
                            while (J < _to2)
                            {
                                PropertyHolder = PropertyHolders1[J];
                                RecordHolder.DboDesignObject?.AddProp(PropertyHolder.Name, PropertyHolder.Value);
                                J++;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// The probes start at index 1, but every lookup overwrites that before use. The sets
            /// get comparers that order by SearchIndex only.
            /// </summary>
            public TProcessHierarchy() : base()
            {
                Test_RecordHolder = new TRecordHolder(1);
                Test_TitleBlockHolder = new TTitleBlockHolder(1);
                fRecordHolders = new SortedSet<TRecordHolder>(Comparer<TRecordHolder>.Create(CompareRecordHolders));
                fTitleBlockHolders = new SortedSet<TTitleBlockHolder>(Comparer<TTitleBlockHolder>.Create(CompareTitleBlockHolders));
            }

            /// <summary>
            /// Does nothing when the design has no ValidHierarchy. The order of the steps matters:
            /// linking must come before reconciliation, reconciliation changes the designators that
            /// naming reads, and the final pass needs both the unique names and the reconciled
            /// PartReference values.
            /// </summary>
            public void Run(DboDesign.TDboDesign aDboDesign)
            {
                DboHierarchyObjects.TDboHierarchy DboHierarchy = aDboDesign.ValidHierarchy;
                if (DboHierarchy == null)
                {
                    return;
                }
                // Only holders linked to a design object survive this step, and every later step
                // looks holders up in the sets it built.
                BuildFlatLists(aDboDesign, DboHierarchy);
                SynchronizeHierarchy();
                // Names are derived from designators after reconciliation, because condensing can
                // write a designator to the part.
                AssignUniqueNamesToHolders();
                // Runs last because it overwrites designators and part values with "=" references.
                // Running naming after it would build names from those references.
                ProcessHierarchy(DboHierarchy);
            }
        }


    }
}
