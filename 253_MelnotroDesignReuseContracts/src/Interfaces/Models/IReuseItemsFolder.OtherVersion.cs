/*
 * A folder entry in the tree with a path, a folder type, a writable default flag, its own reuse
 * items and subfolders, and a method that returns items as an IEnumerable.
 */
using System.Collections.Generic;
using Melnotro.DesignReuse.Contracts.Enums;

namespace Melnotro.DesignReuse.Contracts.Interfaces.Models
{
    public interface IReuseItemsFolder : IDesignReuseTreeItem
    {
        string Path { get; }

        FolderType FolderType { get; }

        bool IsDefault { get; set; }

        List<IReuseItem> ReuseItems { get; }

        List<IReuseItemsFolder> SubFolders { get; }

        IEnumerable<IReuseItem> GetReuseItemsRecursively();
    }
}
