/*
 * Parses harness definition files and registers the results in a sorted list keyed by name. A
 * second list keeps definitions that lose a name clash, and a set records names whose clashing
 * definitions differ. Loading has two steps: LoadHarnessFile turns each line into a
 * HarnessDefinition in a temporary list, then RegisterAllHarnessDefinitions registers the locked
 * ones before the unlocked ones so that a locked definition wins its name. HarnessFileLoaded
 * records each file's last write time, which FileModifiedSinceLastLoad later compares to decide
 * whether a reload is needed. LoadHarnessDefinitions and GetState_Name are empty here for
 * subclasses to override.
 */
using TDuplicates = DXP.Types.TDuplicates;
using System;
using System.IO;
using System.Collections.Generic;
using DXP;

using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class HarnessDefinitions_Abstract : HarnessDefinitions_List
    {
        /// <summary>
        /// Set to accept repeated names, unlike the main list, so every losing definition for a
        /// name is kept.
        /// </summary>
        protected HarnessDefinitions_List fDuplicateDefinitions;
        /// <summary>
        /// Sorted and ignoring duplicates, so each conflicting name is listed once.
        /// </summary>
        protected TStringList fConflictingNames;
        /// <summary>
        /// Keyed by full path and compared with TextComparer.
        /// </summary>
        protected Dictionary<string, DateTime> fLoadDates;

        public TStringList ConflictingNames { get { return fConflictingNames; } }

        public HarnessDefinitions_Abstract()
        {
            fDuplicateDefinitions = new HarnessDefinitions_List();
            fDuplicateDefinitions.Duplicates = TDuplicates.dupAccept;

            fConflictingNames = new TStringList();
            fConflictingNames.Duplicates = TDuplicates.dupIgnore;
            fConflictingNames.Sorted = true;

            fLoadDates = new Dictionary<string, DateTime>(new TextComparer());
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new HarnessDefinitionListAdapter(this);
        }

        /// <summary>
        /// Clears the conflicts, the duplicate list and the main list; fLoadDates is kept, so
        /// unchanged files still count as loaded.
        /// </summary>
        public void FreeAndClearAllHarnessDefinitions()
        {
            fConflictingNames.Clear();
            fDuplicateDefinitions.FreeAndClearOwnHarnessDefinitions();
            FreeAndClearOwnHarnessDefinitions();
        }

        /// <summary>
        /// Adds the registered definition for aHarnessID, then any duplicates with the same ID.
        /// When no definition is registered under that name, nothing is added even if duplicates
        /// exist.
        /// </summary>
        public void FindAllHarnessDefinitions_ByName(ConnectiveList aConnectiveList,
            string aHarnessID)
        {
            HarnessDefinition? def = HarnessDefinition_ByType(aHarnessID);
            if (def != null)
            {
                aConnectiveList.Add(def);
                for (int i = 0, n = fDuplicateDefinitions.Count; i < n; i++)
                {
                    HarnessDefinition item = fDuplicateDefinitions.HarnessDefinition_ByIndex(i);
                    if (StringUtils.SameText(item.HarnessID, aHarnessID))
                        aConnectiveList.Add(item);
                }
            }
        }

        /// <summary>
        /// A new name is simply registered. For a known name, the registered definition stays
        /// unless it is unlocked and the new one is locked; in that case the new one takes the slot
        /// and the old one moves to the duplicates. For example, an unlocked A followed by a locked
        /// A leaves the locked A registered and the unlocked A as a duplicate. Either way, the name
        /// is marked conflicting when the two descriptors are not equivalent.
        /// </summary>
        public virtual void RegisterDefinition(HarnessDefinition aHarnessDefinition)
        {
            string harnessID = aHarnessDefinition.HarnessID;
            int index = 0;
            if (Find(harnessID, ref index))
            {
                HarnessDefinition existingDefinition = HarnessDefinition_ByIndex(index);
                if (existingDefinition.DefinitionLocked || !aHarnessDefinition.DefinitionLocked)
                {
                    fDuplicateDefinitions.AddObject(harnessID, aHarnessDefinition);
                }
                else
                {
                    Delete(index);
                    // After Delete the name is gone, so the recursive call takes the AddObject
                    // branch.
                    RegisterDefinition(aHarnessDefinition);
                    fDuplicateDefinitions.AddObject(harnessID, existingDefinition);
                }

                if (!HarnessUtils.HarnessDescriptorsAreEquivalent(aHarnessDefinition, existingDefinition))
                {
                    fConflictingNames.Add(harnessID);
                }
            }
            else
            {
                AddObject(harnessID, aHarnessDefinition);
            }
        }

        protected void Delete(int aIndex)
        {
            fHarnessDefinitions.Delete(aIndex);
        }

        public override void FreeAndClearHarnessDefinitionsByTheirOwner(Connective aOwnerDocument)
        {
            fDuplicateDefinitions.FreeAndClearHarnessDefinitionsByTheirOwner(aOwnerDocument);
            base.FreeAndClearHarnessDefinitionsByTheirOwner(aOwnerDocument);
        }

        public virtual void LoadHarnessDefinitions()
        {
        }

        public virtual string GetState_Name()
        {
            return string.Empty;
        }

        /// <summary>
        /// True for a file that was never recorded, or whose last write time is later than the
        /// recorded one; an equal or older time means no reload.
        /// </summary>
        protected bool FileModifiedSinceLastLoad(string aFileName)
        {
            string fullPath = Path.GetFullPath(aFileName);
            DateTime oldLoadDate;
            if (!fLoadDates.TryGetValue(fullPath, out oldLoadDate))
                return true;  // File not loaded previously.

            DateTime newLoadDate = File.GetLastWriteTime(aFileName);
            return (newLoadDate > oldLoadDate);
        }

        /// <summary>
        /// Parses the file line by line, passing each line's 1-based number. An IOException while
        /// reading leaves the list unchanged and returns without an error.
        /// </summary>
        protected void LoadHarnessFile(DocumentHarnessDefinitions aHarnessDefinitionDocument,
            List<HarnessDefinition> aHarnessDefinitionsList)
        {
            TStringList definitionStrings = new TStringList();

            try
            {
                definitionStrings.LoadFromFile(aHarnessDefinitionDocument.FullPath);
            }
            catch (IOException)
            {
                return;
            }

            for (int i = 0, n = definitionStrings.Count; i < n; i++)
            {
                string definitionString = definitionStrings[i];
                LoadHarnessDefinition(definitionString, aHarnessDefinitionDocument, aHarnessDefinitionsList, i + 1);
            }
            definitionStrings = null;
        }

        /// <summary>
        /// Must follow each file load; the stored time is what FileModifiedSinceLastLoad compares
        /// against. Both methods key on the full path, so relative and absolute names map to the
        /// same entry.
        /// </summary>
        protected void HarnessFileLoaded(string aFileName)
        {
            string fullPath = Path.GetFullPath(aFileName);
            DateTime loadDate = File.GetLastWriteTime(aFileName);
            fLoadDates[fullPath] = loadDate;
        }

        /// <summary>
        /// Makes two passes over the same list, locked definitions first and then unlocked ones, so
        /// file order decides only among definitions with the same lock state.
        /// </summary>
        protected void RegisterAllHarnessDefinitions(List<HarnessDefinition> aHarnessDefinitionsList)
        {
            RegisterLockedHarnessDefinitions(aHarnessDefinitionsList);

            for (int i = 0, n = aHarnessDefinitionsList.Count; i < n; i++)
            {
                HarnessDefinition def = aHarnessDefinitionsList[i];
                if (!def.DefinitionLocked)
                    RegisterDefinition(def);
            }
        }

        /// <summary>
        /// Parses one line of the form [LOCKED;]Name = entry, entry, ... The lock marker is removed
        /// first. The text before the first '=' is the trimmed name, and the text after it is split
        /// on commas into trimmed, non-empty, unique entries. A line without '=' is skipped. For
        /// "LOCKED;J1 = A, B,,A" the result is J1, locked, with entries A and B, FColumn 8 and
        /// FSelectionLength 2.
        /// </summary>
        protected void LoadHarnessDefinition(string aHarnessDefinitionString,
            DocumentHarnessDefinitions aHarnessDefinitionDocument,
            List<HarnessDefinition> aHarnessDefinitionsList, int aLineNumber)
        {
            bool definitionLocked = IsHarnessDefinitionLocked(ref aHarnessDefinitionString);

            int index = aHarnessDefinitionString.IndexOf("=");
            if (index < 0)
                return;

            string definitionName = aHarnessDefinitionString.Substring(0, index).Trim();

            HarnessDefinition definition = new HarnessDefinition(aHarnessDefinitionDocument, definitionName);
            definition.DefinitionLocked = definitionLocked;
            // Locked lines put the column just after the seven-character LOCKED; marker, which is
            // 8.
            if (definitionLocked)
                definition.FColumn = "LOCKED;".Length + 1;
            else
                definition.FColumn = 1;

            definition.FLine = aLineNumber;
            definition.FSelectionLength = definition.HarnessID.Length;

            string entryListString, entryName;
            entryListString = aHarnessDefinitionString.Substring(index + 1, 
                aHarnessDefinitionString.Length - (index + 1)).Trim();

            entryName = string.Empty;
            for (int i = 0, n = entryListString.Length; i < n; i++)
            {
                if (entryListString[i] == ',')
                {
                    definition.AddHarnessEntryToDefinition(entryName);
                    entryName = string.Empty;
                }
                else
                {
                    entryName += entryListString[i];
                }
            }
            // Flushes the text after the last comma, or the whole list when it has no comma.
            definition.AddHarnessEntryToDefinition(entryName);

            aHarnessDefinitionsList.Add(definition);
        }

        protected void RegisterLockedHarnessDefinitions(List<HarnessDefinition> aHarnessDefinitionsList)
        {
            for (int i = 0, n = aHarnessDefinitionsList.Count; i < n; i++)
            {
                HarnessDefinition def = aHarnessDefinitionsList[i];
                if (def.DefinitionLocked)
                    RegisterDefinition(def);
            }
        }

        /// <summary>
        /// Finds LOCKED; anywhere in the line, ignoring case, removes its first occurrence from the
        /// caller's string and reports whether it was found.
        /// </summary>
        protected bool IsHarnessDefinitionLocked(ref string aHarnessDefinitionString)
        {
            int index = aHarnessDefinitionString.IndexOf("LOCKED;", StringComparison.OrdinalIgnoreCase);
            bool locked = (index >= 0);
            if (locked)
                aHarnessDefinitionString = aHarnessDefinitionString.Remove(index, "LOCKED;".Length);
            return locked;
        }
    }
}
