/*
 * Represents one named harness definition read from a harness file. It holds an ordered list of
 * unique, trimmed entry names plus the line, column and selection length of its definition, which
 * DoCrossProbe uses to open that spot in the text file. It implements IHarnessDescriptor directly
 * over that list, so descriptor indexes equal list positions. CreateThis makes an empty definition
 * with the same ID, while Replicate also copies the lock flag, position and entries.
 */
using TDuplicates = DXP.Types.TDuplicates;
using System;
using DXP;

using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class HarnessDefinition : Connective, IHarnessDescriptor
    {
        /// <summary>
        /// Kept unsorted so entries stay in the order they were added; duplicates are filtered in
        /// Add.
        /// </summary>
        private TStringList fHarnessEntries;
        private string fHarnessID;

        public string HarnessID { get { return fHarnessID; } }
        public bool DefinitionLocked { get; set; }
        public int FLine { get; set; }
        public int FColumn { get; set; }
        public int FSelectionLength { get; set; }

        public HarnessDefinition(SourceDocument aDocument, string aHarnessname)
            : base(aDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdHarnessDefinition;

            fHarnessEntries = new TStringList();
            fHarnessEntries.Duplicates = TDuplicates.dupIgnore;
            fHarnessEntries.Sorted = false;

            fHarnessID = aHarnessname;
            DefinitionLocked = false;
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new HarnessDefinitionAdapter(this);
        }

        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new HarnessDefinition((SourceDocument)aDocument, fHarnessID);
        }

        #region IHarnessDescriptor Members
        public int EntryCount()
        {
            return fHarnessEntries.Count;
        }

        /// <summary>
        /// aIndex becomes -1 when the entry is absent.
        /// </summary>
        public bool FindEntry(string aEntry, ref int aIndex)
        {
            aIndex = fHarnessEntries.IndexOf(aEntry);
            return (aIndex >= 0);
        }

        public string GetState_DocumentName()
        {
            // Gives an empty path when there is no owner document.
            SourceDocument? sourceDocument = (SourceDocument?)OwnerDocument;
            return (sourceDocument == null) ? string.Empty : sourceDocument.FullPath;
        }

        public string Entries(int aIndex)
        {
            return fHarnessEntries[aIndex];
        }

        public string GetState_HarnessID()
        {
            return fHarnessID;
        }
        #endregion

        public HarnessDefinition Replicate()
        {
            HarnessDefinition copy = new HarnessDefinition((SourceDocument)OwnerDocument, HarnessID);
            copy.DefinitionLocked = this.DefinitionLocked;
            copy.FColumn = this.FColumn;
            copy.FLine = this.FLine;
            copy.FSelectionLength = this.FSelectionLength;
            for (int i = 0, n = fHarnessEntries.Count; i < n; i++)
                copy.AddHarnessEntryToDefinition(fHarnessEntries[i]);
            return copy;
        }

        /// <summary>
        /// Entry names are trimmed and blanks are dropped, so " A1 " becomes "A1" and "  " is
        /// ignored.
        /// </summary>
        public void AddHarnessEntryToDefinition(string aHarnessEntryName)
        {
            string TrimmedEntryName = aHarnessEntryName.Trim();
            if (!string.IsNullOrEmpty(TrimmedEntryName))
                Add(TrimmedEntryName);
        }

        /// <summary>
        /// Add does not trim, so callers that bypass AddHarnessEntryToDefinition keep the raw text.
        /// </summary>
        public void Add(string aValue)
        {
            // we don't want duplicates!!!!
            if (fHarnessEntries.IndexOf(aValue) < 0)
                fHarnessEntries.Add(aValue);
        }

        public override int ImageIndex()
        {
            return 147;
        }

        public override string GetState_TreeDescriptorString()
        {
            return "Harness Definition in " + GetState_OwnerDocumentName();
        }

        /// <summary>
        /// Opens the owner file at FLine and FColumn through the load/save manager; the owner must
        /// be a SourceDocument or the cast throws.
        /// </summary>
        public override void DoCrossProbe()
        {
            SourceDocument document = (SourceDocument)OwnerDocument;
            Core.DelphiServiceConcentrator.Instance.LoadSaveManager().CrossProbeToTextFile(document.FullPath, FLine, FColumn);
        }
    }
}
