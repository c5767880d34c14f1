/*
 * Read-only contract shared by folders and reuse items in the tree: name, description, creator and
 * modifier names with dates, and the item kind.
 */
using Melnotro.DesignReuse.Contracts.Enums;

namespace Melnotro.DesignReuse.Contracts.Interfaces.Models
{
    public interface IDesignReuseTreeItem
    {
        string Name { get; }
        
        string Description { get; }
        
        string CreatedByName { get; }
        
        System.DateTime CreatedDate { get; }
        
        string ModifiedByName { get; }
        
        System.DateTime ModifiedDate { get; }

        TreeItemType ItemType { get; }
    }
}
