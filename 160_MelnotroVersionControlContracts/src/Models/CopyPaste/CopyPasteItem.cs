using Melnotro.VersionControl.Contracts.Interfaces.CopyPaste;

namespace Melnotro.VersionControl.Contracts.Models.CopyPaste
{
    /// <summary>A file or folder copied in the storage manager, to paste elsewhere.</summary>
    public class CopyPasteItem : ICopyPasteItem
    {
        public CopyPasteItem(string fullPath, CopyPasteItemType itemType)
        {
            FullPath = fullPath;
            ItemType = itemType;
        }

        public string FullPath { get; }

        public CopyPasteItemType ItemType { get; }
    }
}
