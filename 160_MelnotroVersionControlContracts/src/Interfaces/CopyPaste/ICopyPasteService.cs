/*
 * Copy accepts items, GetCopyPasteList returns a read-only collection of items, and Paste takes a
 * destination folder.
 */
using System.Collections.Generic;

namespace Melnotro.VersionControl.Contracts.Interfaces.CopyPaste
{
    public interface ICopyPasteService
    {
        void Copy(IEnumerable<ICopyPasteItem> items);
        IReadOnlyCollection<ICopyPasteItem> GetCopyPasteList();
        void Paste(string destinationFolder);
    }
}
