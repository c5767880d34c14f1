/*
 * Fields shared by entries in the tree: name, description, entry type, and who created and last
 * modified the entry and when.
 */
using System;
using Melnotro.DesignReuse.Contracts.Enums;

namespace Melnotro.DesignReuse.Contracts.Interfaces.Models
{
    public interface IDesignReuseTreeItem
    {
        string Name { get; }

        string Description { get; }

        TreeItemType ItemType { get; }

        string CreatedByName { get; }

        DateTime CreatedDate { get; }

        string ModifiedByName { get; }

        DateTime ModifiedDate { get; }
    }
}
