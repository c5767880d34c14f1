/*
 * Builds, merges and compares harness connector definitions keyed case-insensitively by harness
 * type. An entry is either a plain name or a nest of the form {name:type}, which pulls in the
 * entries of another type. ProcessHarnessDefinitions folds source definitions into one dictionary
 * and drops nests that would close a reference cycle. UnwindHarnessDefinitions then fills each
 * definition's EntriesUnwind with flattened paths. HarnessDefinitionsEquals compares EntriesUnwind
 * too, so both sides need the same unwind step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Data.Project.Harness
{
    public static class HarnessDefinitionsUtils
    {
        /// <summary>
        /// A nest needs braces at both ends and a first ':' that is neither right after '{' nor
        /// right before '}'. Example: {A:B} has length 5 and its colon at 2, so it passes; {:B} and
        /// {A:} fail.
        /// </summary>
        public static bool IsHarnessEntryNest(string harnessEntry)
        {
            if (harnessEntry.StartsWith("{") && harnessEntry.EndsWith("}"))
            {
                int indexOf = harnessEntry.IndexOf(':');
                if (indexOf != -1 && indexOf != 1 && indexOf != harnessEntry.Length - 2)
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Returns the trimmed text between the first character and the first ':', for example A
        /// for { A :B}. It drops that first character without checking that it is '{'.
        /// </summary>
        public static string GetNestedHarnessEntryName(string harnessEntryNest)
        {
            int indexOf = harnessEntryNest.IndexOf(':');
            if (indexOf == -1)
            {
                return string.Empty;
            }
            return harnessEntryNest.Substring(1, indexOf - 1).Trim();
        }
        
        /// <summary>
        /// Returns the trimmed text after the first ':' without the last character, for example B
        /// for {A: B }.
        /// </summary>
        public static string GetNestedHarnessTypeName(string harnessEntryNest)
        {
            int indexOf = harnessEntryNest.IndexOf(':');
            if (indexOf == -1)
            {
                return string.Empty;
            }
            return harnessEntryNest.Substring(indexOf + 1, harnessEntryNest.Length - (indexOf + 1) - 1).Trim();
        }
        
        /// <summary>
        /// Reads the harness file and, when onlyLocked is set, keeps only locked definitions. It
        /// then merges and unwinds them into a new dictionary; only the values of the file's
        /// dictionary are used, not its keys.
        /// </summary>
        public static IReadOnlyDictionary<string, HarnessConnectorDef> CollectHarnessDefinitions(string harnessFilePath, bool onlyLocked = false)
        {
            IReadOnlyDictionary<string, HarnessConnectorDef> fileDefinitions = HarnessFileReader.Read(harnessFilePath);
            Dictionary<string, HarnessConnectorDef> harnessDefinitions = new Dictionary<string, HarnessConnectorDef>(StringComparer.OrdinalIgnoreCase);
            ProcessHarnessDefinitions(fileDefinitions.Values, onlyLocked, harnessDefinitions);
            UnwindHarnessDefinitions(harnessDefinitions);
            return harnessDefinitions;
        }
        
        /// <summary>
        /// Folds several definition sequences into one dictionary in the given order, so a type
        /// found in more than one source gains the entries of all of them. Unwinding runs once,
        /// after every source is in.
        /// </summary>
        public static IReadOnlyDictionary<string, HarnessConnectorDef> MergeHarnessDefinitions(IEnumerable<IEnumerable<HarnessConnectorDef>> harnessDefinitionsToMergeMany)
        {
            Dictionary<string, HarnessConnectorDef> harnessDefinitions = new Dictionary<string, HarnessConnectorDef>(StringComparer.OrdinalIgnoreCase);
            foreach (IEnumerable<HarnessConnectorDef> harnessDefinitionsToProcess in harnessDefinitionsToMergeMany)
            {
                ProcessHarnessDefinitions(harnessDefinitionsToProcess, false, harnessDefinitions);
            }
            UnwindHarnessDefinitions(harnessDefinitions);
            return harnessDefinitions;
        }
        
        /// <summary>
        /// A type seen for the first time gets a new HarnessConnectorDef with that source's lock
        /// flag, so the source objects themselves are not stored in the result.
        /// </summary>
        private static void ProcessHarnessDefinitions(IEnumerable<HarnessConnectorDef> harnessDefinitionsToProcess, bool onlyLocked, Dictionary<string, HarnessConnectorDef> harnessDefinitions)
        {
            foreach (HarnessConnectorDef harnessConnector in harnessDefinitionsToProcess)
            {
                if (!onlyLocked || harnessConnector.IsLocked)
                {
                    string harnessType = harnessConnector.HarnessType;
                    HarnessConnectorDef definition;
                    if (!harnessDefinitions.TryGetValue(harnessType, out definition))
                    {
                        definition = new HarnessConnectorDef(harnessType, harnessConnector.IsLocked);
                        harnessDefinitions.Add(harnessType, definition);
                    }
                    else if (definition.TryUpdateType(harnessType))
                    {
                        // The dictionary keeps the key string from its first Add. Removing and
                        // re-adding therefore stores the current spelling of harnessType as the
                        // key when TryUpdateType reports a change.
                        harnessDefinitions.Remove(harnessType);
                        harnessDefinitions.Add(harnessType, definition);
                    }
                    foreach (string entry in harnessConnector.Entries)
                    {
                        if (!definition.ContainsEntry(entry))
                        {
                            // A new nest entry is dropped when its target type leads back to this
                            // type, checked against the definitions merged so far. Example: A
                            // holds {x:B}; when B later brings {y:A}, following A finds a nest of
                            // type B, so {y:A} is not added. A nest that names its own type is
                            // dropped too.
                            if (!IsHarnessEntryNest(entry) || !IsInCrossReference(harnessType, GetNestedHarnessTypeName(entry), harnessDefinitions))
                            {
                                definition.AddEntry(entry);
                            }
                        }
                        else
                        {
                            // An entry already present goes through TryUpdateEntry instead of
                            // being added a second time.
                            definition.TryUpdateEntry(entry);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Depth-first search from nestedHarnessType through nest entries, compared
        /// case-insensitively. It returns true as soon as any path reaches harnessType, and a type
        /// missing from the dictionary ends its branch with false.
        /// </summary>
        private static bool IsInCrossReference(string harnessType, string nestedHarnessType, IReadOnlyDictionary<string, HarnessConnectorDef> harnessDefinitions)
        {
            if (harnessType.Equals(nestedHarnessType, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            HarnessConnectorDef value;
            if (!harnessDefinitions.TryGetValue(nestedHarnessType, out value))
            {
                return false;
            }
            foreach (string entry in value.Entries)
            {
                if (IsHarnessEntryNest(entry))
                {
                    string nestedHarnessTypeName = GetNestedHarnessTypeName(entry);
                    if (nestedHarnessTypeName.Equals(harnessType, StringComparison.OrdinalIgnoreCase) || IsInCrossReference(harnessType, nestedHarnessTypeName, harnessDefinitions))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Skips definitions whose IsUnwind already reports true, because expanding a nest can
        /// unwind a referenced definition earlier in this loop.
        /// </summary>
        public static void UnwindHarnessDefinitions(IReadOnlyDictionary<string, HarnessConnectorDef> harnessDefinitions)
        {
            foreach (HarnessConnectorDef harnessDefinition in harnessDefinitions.Values)
            {
                if (!harnessDefinition.IsUnwind())
                {
                    UnwindHarnessDefinition(harnessDefinition, harnessDefinitions);
                }
            }
        }
        
        /// <summary>
        /// Each plain entry becomes a one-element path tagged with the owning type. Each nest is
        /// replaced by its expanded paths, skipping any path equal to one already stored. Example:
        /// A holds p1 and {x:B}, and B holds q1 and q2; A ends with [(p1,A)], [(x,A),(q1,B)] and
        /// [(x,A),(q2,B)].
        /// </summary>
        private static void UnwindHarnessDefinition(HarnessConnectorDef harnessDefinition, IReadOnlyDictionary<string, HarnessConnectorDef> harnessDefinitions)
        {
            foreach (string harnessEntry in harnessDefinition.Entries)
            {
                if (IsHarnessEntryNest(harnessEntry))
                {
                    // ToList runs the lazy expansion to the end, which may unwind the nested
                    // definition, before this definition's EntriesUnwind is changed.
                    foreach (HarnessEntryDef[] harnessEntriesPath in ExpandHarnessEntryNest(harnessEntry, harnessDefinition.HarnessType, harnessDefinitions).ToList())
                    {
                        if (harnessDefinition.EntriesUnwind.All((HarnessEntryDef[] path) =>
                        {
                            return !path.SequenceEqual(harnessEntriesPath);
                        }))
                        {
                            harnessDefinition.EntriesUnwind.Add(harnessEntriesPath);
                        }
                    }
                    continue;
                }
                harnessDefinition.EntriesUnwind.Add(new HarnessEntryDef[]
                {
                    new HarnessEntryDef(harnessEntry, harnessDefinition.HarnessType)
                });
            }
        }
        
        /// <summary>
        /// Lazily yields one path per unwound path of the nested type, each prefixed with (name,
        /// harnessType). It yields nothing when the nested type equals harnessType exactly, with an
        /// ordinal case-sensitive comparison, or is not in the dictionary, so such a nest adds no
        /// paths.
        /// </summary>
        private static IEnumerable<HarnessEntryDef[]> ExpandHarnessEntryNest(string harnessEntryNest, string harnessType, IReadOnlyDictionary<string, HarnessConnectorDef> harnessDefinitions)
        {
            string nestedHarnessType = GetNestedHarnessTypeName(harnessEntryNest);
            if (nestedHarnessType.Equals(harnessType))
            {
                yield break;
            }
            HarnessConnectorDef harnessDefinition;
            if (harnessDefinitions.TryGetValue(nestedHarnessType, out harnessDefinition))
            {
                if (!harnessDefinition.IsUnwind())
                {
                    UnwindHarnessDefinition(harnessDefinition, harnessDefinitions);
                }
                string harnessEntry = GetNestedHarnessEntryName(harnessEntryNest);
                foreach (HarnessEntryDef[] nestedPath in harnessDefinition.EntriesUnwind)
                {
                    HarnessEntryDef[] path = new HarnessEntryDef[nestedPath.Length + 1];
                    path[0] = new HarnessEntryDef(harnessEntry, harnessType);
                    nestedPath.CopyTo(path, 1);
                    yield return path;
                }
            }
        }
        
        /// <summary>
        /// The dictionaries are equal when they have the same count and every key of the first
        /// finds a definition in the second. That definition's HarnessType must match exactly, its
        /// Entries must match ordinally, and its EntriesUnwind lists must match path by path. The
        /// key lookup uses the second dictionary's own comparer.
        /// </summary>
        public static bool HarnessDefinitionsEquals(IReadOnlyDictionary<string, HarnessConnectorDef> harnessDefinitions1, IReadOnlyDictionary<string, HarnessConnectorDef> harnessDefinitions2, bool ignoreEntriesOrder)
        {
            bool EntriesUnwindEquals(HarnessEntryDef[] entryUnwind1, HarnessEntryDef[] entryUnwind2)
            {
                if (entryUnwind1.Length != entryUnwind2.Length)
                {
                    return false;
                }
                for (int i = 0; i < entryUnwind1.Length; i++)
                {
                    if (!entryUnwind1[i].Equals(entryUnwind2[i]))
                    {
                        return false;
                    }
                }
                return true;
            }
            bool EntriesUnwindListsEquals(IReadOnlyList<HarnessEntryDef[]> entriesUnwind1, IReadOnlyList<HarnessEntryDef[]> entriesUnwind2)
            {
                if (entriesUnwind1.Count != entriesUnwind2.Count)
                {
                    return false;
                }
                if (ignoreEntriesOrder)
                {
                    foreach (HarnessEntryDef[] entryUnwind in entriesUnwind1)
                    {
                        bool found = false;
                        foreach (HarnessEntryDef[] entryUnwind2 in entriesUnwind2)
                        {
                            if (EntriesUnwindEquals(entryUnwind, entryUnwind2))
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < entriesUnwind1.Count; i++)
                    {
                        if (!EntriesUnwindEquals(entriesUnwind1[i], entriesUnwind2[i]))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            if (harnessDefinitions1.Count != harnessDefinitions2.Count)
            {
                return false;
            }
            foreach (KeyValuePair<string, HarnessConnectorDef> keyValuePair in harnessDefinitions1)
            {
                HarnessConnectorDef harnessDefinition;
                if (!harnessDefinitions2.TryGetValue(keyValuePair.Key, out harnessDefinition))
                {
                    return false;
                }
                HarnessConnectorDef value = keyValuePair.Value;
                if (!value.HarnessType.Equals(harnessDefinition.HarnessType) || !HarnessDefinitionsEntriesListsEquals(value.Entries, harnessDefinition.Entries, ignoreEntriesOrder, StringComparison.Ordinal) || !EntriesUnwindListsEquals(value.EntriesUnwind, harnessDefinition.EntriesUnwind))
                {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// When ignoreEntriesOrder is false, the lists must match position by position. When it is
        /// true, the counts must match and each entry of entries1 must equal some entry of entries2
        /// under comparisonType. Example: [a,b] and [b,a] are equal only when order is ignored.
        /// </summary>
        public static bool HarnessDefinitionsEntriesListsEquals(IReadOnlyList<string> entries1, IReadOnlyList<string> entries2, bool ignoreEntriesOrder, StringComparison comparisonType = StringComparison.Ordinal)
        {
            if (entries1.Count != entries2.Count)
            {
                return false;
            }
            if (ignoreEntriesOrder)
            {
                foreach (string a in entries1)
                {
                    bool found = false;
                    foreach (string b in entries2)
                    {
                        if (a.Equals(b, comparisonType))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        return false;
                    }
                }
            }
            else
            {
                for (int i = 0; i < entries1.Count; i++)
                {
                    if (!entries1[i].Equals(entries2[i], comparisonType))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
