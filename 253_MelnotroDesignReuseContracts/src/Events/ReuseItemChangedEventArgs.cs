/*
 * Event data for an add-or-update or a delete of reuse items, identified either by item GUIDs or
 * by a folder path. The private constructor forces callers through the four factory methods, so
 * only one identification is filled: GUID-based args carry an empty folder path, and path-based
 * args carry null GUIDs.
 */
using System;

namespace Melnotro.DesignReuse.Contracts.Events
{
    public enum ChangeAction
    {
        AddOrUpdate,
        Delete
    }
    
    public class ReuseItemChangedEventArgs : EventArgs 
    {
        private ReuseItemChangedEventArgs(string[] itemsGuids, string itemFolderPath, ChangeAction action)
        {
            ItemsGuids = itemsGuids;
            ItemFolderPath = itemFolderPath;
            Action = action;
        }
        
        public string[] ItemsGuids { get; }
        
        public string ItemFolderPath { get; }
        
        public ChangeAction Action { get; }

        public static ReuseItemChangedEventArgs CreateDeleteArgs(string[] itemsGuids)
        {
            return new ReuseItemChangedEventArgs(itemsGuids, string.Empty, ChangeAction.Delete);
        }
        
        /// <summary>
        /// Each pair of overloads differs only by argument type, so a bare null argument is
        /// ambiguous between string[] and string and does not compile.
        /// </summary>
        public static ReuseItemChangedEventArgs CreateDeleteArgs(string itemFolderPath)
        {
            return new ReuseItemChangedEventArgs(null, itemFolderPath, ChangeAction.Delete);
        }

        public static ReuseItemChangedEventArgs CreateAddOrUpdateArgs(string[] itemsGuids)
        {
            return new ReuseItemChangedEventArgs(itemsGuids, string.Empty, ChangeAction.AddOrUpdate);
        }
        
        public static ReuseItemChangedEventArgs CreateAddOrUpdateArgs(string itemFolderPath)
        {
            return new ReuseItemChangedEventArgs(null, itemFolderPath, ChangeAction.AddOrUpdate);
        }
    }
}
