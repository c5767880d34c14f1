/*
 * Folder contract that holds a path, its reuse items and subfolders, a folder kind, a settable
 * default flag and a recursive item listing.
 */
using Melnotro.DesignReuse.Contracts.Enums;
using System.Collections.Generic;

namespace Melnotro.DesignReuse.Contracts.Interfaces.Models
{
    public interface IReuseItemsFolder : IDesignReuseTreeItem
    {
        string Path { get; }

        List<IReuseItem> ReuseItems { get; }
        
        List<IReuseItemsFolder> SubFolders { get; }

        FolderType FolderType { get; }

        bool IsDefault { get; set; }

        IEnumerable<IReuseItem> GetReuseItemsRecursively();
    }
}
