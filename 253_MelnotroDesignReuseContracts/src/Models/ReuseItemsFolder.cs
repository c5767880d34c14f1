/*
 * Folder node of the reuse tree. It stores its metadata through the base class, owns mutable lists
 * of items and subfolders that callers fill, and flattens them on request. The two shorter
 * constructors chain into the full one. CreateRoot builds a generic folder whose path equals its
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.DesignReuse.Contracts.Enums;
using IReuseItemsFolder = Melnotro.DesignReuse.Contracts.Interfaces.Models.IReuseItemsFolder;
using IReuseItem = Melnotro.DesignReuse.Contracts.Interfaces.Models.IReuseItem;

namespace Melnotro.DesignReuse.Contracts.Models
{
    public class ReuseItemsFolder : DesignReuseTreeItem, IReuseItemsFolder
    {
        public static ReuseItemsFolder CreateRoot(string rootName)
        {
            // Goes through the private constructor, giving empty creator names and MinValue dates.
            return new ReuseItemsFolder(rootName, rootName);
        }
        
        public ReuseItemsFolder(
            string name,
            string path,
            string description,
            string createdByName,
            DateTime createdDate,
            string modifiedByName,
            DateTime modifiedDate,
            FolderType folderType) 
            : base(name, description, createdByName, createdDate, modifiedByName, modifiedDate)
        {
            Path = path;
            FolderType = folderType;
        }
        
        public ReuseItemsFolder(
            string name,
            string path,
            DateTime createdDate,
            DateTime modifiedDate)
            : this(name, path, string.Empty, string.Empty, createdDate, string.Empty, modifiedDate, FolderType.Generic)
        {
        }
        
        private ReuseItemsFolder(string name, string path)
            : this(name, path, string.Empty, string.Empty, DateTime.MinValue, string.Empty, DateTime.MinValue, FolderType.Generic)
        {
        }

        public override TreeItemType ItemType => TreeItemType.Folder;

        public string Path { get; }

        public List<IReuseItem> ReuseItems { get; } = new List<IReuseItem>();
        
        public List<IReuseItemsFolder> SubFolders { get; } = new List<IReuseItemsFolder>();

        public FolderType FolderType { get; }

        public bool IsDefault { get; set; }

        public IEnumerable<IReuseItem> GetReuseItemsRecursively()
        {
            // Yields this folder's own items first, then each subfolder's items depth-first; a
            // root with item A and a subfolder S holding B gives A, then B. The sequence is lazy,
            // so it reflects the lists as they are when enumerated.
            return ReuseItems.Concat(SubFolders.SelectMany(sf => sf.GetReuseItemsRecursively()));
        }
    }
}
