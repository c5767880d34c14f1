/*
 * Models a harness connector as a sheet symbol and exposes it through IHarnessDescriptor. Its
 * SheetEntrys list holds one extra slot at index 0 ahead of the harness entries. EntryCount,
 * Entries and FindEntry all skip that slot, so descriptor index 0 is list slot 1. The master entry
 * is either slot 0 with an empty ID or the entry found by a descriptor search for an empty name,
 * and its logical net is reported as the master harness net. Replicate_HarnessConnector builds a
 * copy for another document and points each copied entry at the new connector.
 */
using DXP;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class HarnessConnectorInstance : SheetSymbol, IHarnessDescriptor
    {
        public HarnessConnectorInstance(Connective aSourceDocument)
            : base(aSourceDocument, CompareHarnessEntriesByPosition)
        {
        }

        /// <summary>
        /// Comparison passed to the SheetSymbol base. A master entry sorts first, then entries go
        /// by ascending X, then descending Y, then CompareNetItemsById. For entries at (10,50) and
        /// (10,80), X ties and item2.Y - item1.Y gives 30, so the entry at Y 80 comes first.
        /// Arguments that are not NetItem compare as equal.
        /// </summary>
        private static int CompareHarnessEntriesByPosition(object object1, object object2)
        {
            int result = 0;
            if (object1 is NetItem item1)
            {
                if (object2 is NetItem item2)
                {
                    if (HarnessNetExpander.IsMasterEntry(item1))
                        result = -1;
                    else if (HarnessNetExpander.IsMasterEntry(item2))
                        result = 1;
                    //
                    if (result == 0)
                        result = item1.Location.X - item2.Location.X;
                    if (result == 0)
                        result = item2.Location.Y - item1.Location.Y;
                    if (result == 0)
                        result = DocumentUtils.CompareNetItemsById(item1, item2);
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the state of master harness net.
        /// </summary>
        public Net? GetState_MasterHarnessNet()
        {
      // Null when no master entry is found.
      return MasterEntry?.OwnerNetLogical;
        }
        public SheetEntry? MasterEntry
        {
            get
            {
                return GetState_MasterEntry();
            }
        }

        /// <summary>
        /// The first entry is the master when its ID is empty. Otherwise the method searches for an
        /// empty-named entry through FindEntry, whose index is offset from the master slot and is
        /// mapped back to the list slot by adding one.
        /// </summary>
        private SheetEntry? GetState_MasterEntry()
        {
            if (SheetEntrys.Count == 0)
                return null;

            // Slot 0 is returned as is when its ID is empty, and also when slot 0 itself is null.
            SheetEntry? result = (SheetEntry)SheetEntrys[0];
            if ((result != null) && (!string.IsNullOrEmpty(result.ID)))
            {
                int index = 0;
                // FindEntry resets index to -1 before searching, so the starting value 0 is never
                // used.
                if (FindEntry(string.Empty, ref index))
                    result = (SheetEntry)SheetEntrys[index + 1];
                else
                    result = null;
            }
            return result;
        }

        /// <summary>
        /// Copies parameters, placement, designators, sheet indexes, entities, channel data and
        /// child sheets. Then replicates each SheetEntry of both the live and removed entry lists
        /// into aDocument, skipping items that are not SheetEntry.
        /// </summary>
        public HarnessConnectorInstance Replicate_HarnessConnector(Connective aDocument)
        {
            HarnessConnectorInstance newHarnessConnectorInstance =
                new HarnessConnectorInstance(aDocument);
            newHarnessConnectorInstance.ReplicateParameterListFrom(this);
            newHarnessConnectorInstance.Location = this.Location;
            newHarnessConnectorInstance.LogicalDesignator = this.LogicalDesignator;
            newHarnessConnectorInstance.SheetSymbolFileName = this.SheetSymbolFileName;
            newHarnessConnectorInstance.SheetIndex_Logical = this.SheetIndex_Logical;
            newHarnessConnectorInstance.SheetIndex_Physical = this.SheetIndex_Physical;
            newHarnessConnectorInstance.PCBEntity = this.PCBEntity;
            newHarnessConnectorInstance.SCHEntity = this.SCHEntity;
            newHarnessConnectorInstance.UniqueIdName = this.UniqueIdName;
            newHarnessConnectorInstance.ChildHDLEntity = this.ChildHDLEntity;
            newHarnessConnectorInstance.ChannelIndex = this.ChannelIndex;
            newHarnessConnectorInstance.ChannelPrefix = this.ChannelPrefix;
            newHarnessConnectorInstance.ChildSheets.ImportContentsFromAnotherList(this.ChildSheets);

            // Entries keep their source order, which the one-slot offset used by the descriptor
            // methods relies on.
            this.SheetEntrys.ForEach(item =>
            {
                if (!(item is SheetEntry sheetEntry))
                    return;
                SheetEntry newSheetEntry = (SheetEntry)sheetEntry.Replicate(aDocument);
                newHarnessConnectorInstance.SheetEntrys.Add(newSheetEntry);
                newSheetEntry.SheetSymbol = newHarnessConnectorInstance;
            });

            this.fRemovedSheetEntries.ForEach(item =>
            {
                if (!(item is SheetEntry sheetEntry))
                    return;
                SheetEntry newSheetEntry = (SheetEntry)sheetEntry.Replicate(aDocument);
                newHarnessConnectorInstance.fRemovedSheetEntries.Add(newSheetEntry);
                newSheetEntry.SheetSymbol = newHarnessConnectorInstance;
            });

            return newHarnessConnectorInstance;
        }

        #region IHarnessDescriptor Members

          public string HarnessID
          {
            get
            {
              return LogicalDesignator;
            }
          }

          /// <summary>
          /// Excludes slot 0 of SheetEntrys: one entry gives 0, and an empty list gives -1.
          /// </summary>
          public int EntryCount()
          {
            return SheetEntrys.Count - 1;
          }

          /// <summary>
          /// Returns the descriptor index (list slot minus one) of the first entry whose Entries
          /// text matches aEntry under StringUtils.SameText; aIndex is -1 when none match. Typed
          /// entries compare in their braced form, so a plain ID does not match an entry that has a
          /// harness type.
          /// </summary>
          public bool FindEntry(string aEntry, ref int aIndex)
          {
            aIndex = -1;
            for (int i = 0, n = EntryCount(); i < n; i++)
                if (StringUtils.SameText(aEntry, Entries(i)))
                {
                    aIndex = i;
                    return true;
                }
            return false;
          }

          /// <summary>
          /// Empty when the owner is not a SourceDocument.
          /// </summary>
          public string GetState_DocumentName()
          {
            if (OwnerDocument is SourceDocument sourceDocument)
                return sourceDocument.FullPath;
            return string.Empty;
          }


          /// <summary>
          /// aIndex is a descriptor index and is read from list slot aIndex + 1. An entry with ID
          /// "D0" and HarnessType "Bus" yields "{D0:Bus}"; without a type it yields "D0".
          /// </summary>
          public string Entries(int aIndex)
          {
            SheetEntry sheetEntry = (SheetEntry)SheetEntrys[aIndex + 1];
            if (string.IsNullOrEmpty(sheetEntry.HarnessType))
              return sheetEntry.ID;
            return "{" + sheetEntry.ID + ":" + sheetEntry.HarnessType + "}";
          }

          public string GetState_HarnessID()
          {
            return LogicalDesignator;
          }
        #endregion

        public override string GetState_TreeDescriptorString()
        {
            return "Harness Connector " + LogicalDesignator;
        }

        public override int ImageIndex()
        {
            return 148;
        }
    }
}
