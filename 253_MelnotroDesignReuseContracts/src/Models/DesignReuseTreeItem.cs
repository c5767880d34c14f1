/*
 * Abstract base that stores the common tree-item metadata passed to its constructor as read-only
 * values. Subclasses decide the item kind.
 */
using System;
using Melnotro.DesignReuse.Contracts.Enums;
using IDesignReuseTreeItem = Melnotro.DesignReuse.Contracts.Interfaces.Models.IDesignReuseTreeItem;

namespace Melnotro.DesignReuse.Contracts.Models
{
    public abstract class DesignReuseTreeItem : IDesignReuseTreeItem
    {
        public DesignReuseTreeItem(string name, string description, string createdByName, DateTime createdDate, string modifiedByName, DateTime modifiedDate)
        {
            Name = name;
            Description = description;
            CreatedByName = createdByName;
            CreatedDate = createdDate;
            ModifiedByName = modifiedByName;
            ModifiedDate = modifiedDate;
        }
        
        public string Name { get; }
        
        public string Description { get; }
        
        public string CreatedByName { get; }
        
        public DateTime CreatedDate { get; }
        
        public string ModifiedByName { get; }
        
        public DateTime ModifiedDate { get; }

        /// <summary>
        /// Left to subclasses: folders return a fixed kind, server items return a stored one, and
        /// local items derive it from their first model.
        /// </summary>
        public abstract TreeItemType ItemType { get; }
    }
}
