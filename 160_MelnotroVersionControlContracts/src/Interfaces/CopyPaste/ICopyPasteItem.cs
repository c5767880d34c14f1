/*
 * Describes one copy-paste entry as a full path plus an item type.
 */
using Melnotro.VersionControl.Contracts.Models.CopyPaste;

namespace Melnotro.VersionControl.Contracts.Interfaces.CopyPaste
{
    public interface ICopyPasteItem
    {
        string FullPath { get; }
        CopyPasteItemType ItemType { get; }
    }
}
