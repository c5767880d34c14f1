/*
 * A named node in a tree of component types, with its child nodes held in Children.
 */
using System.Collections.Generic;

namespace LibraryMigrator.Contracts
{
    public class ComponentTypeTreeItem
    {
        public string Name { get; set; }
        public List<ComponentTypeTreeItem> Children { get; set; }
    }
}
