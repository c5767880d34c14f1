/*
 * A tree node view model that holds a bindable display name, a fixed payload object and a list of
 * child nodes. Equality and hashing use only the Guid passed to the constructor, so two nodes with
 * the same identity count as equal even when their name, value, children or StackId differ.
 */
using System;
using System.Collections.Generic;
using Melnotro.Infrastructure.Data;

namespace Melnotro.LayerStackManager.UI.ViewModels.Abstracts
{
    public class NavigationNodeModel : ObservableObject 
    {
        private readonly Guid identity;
        private string name;

        public NavigationNodeModel(Guid identity, string name, object value, IEnumerable<NavigationNodeModel> children)
        {
            this.identity = identity;
            Name = name;
            Value = value;
            // The children are copied into a new list, so later changes to the caller's sequence
            // don't reach the node. A null sequence makes the List constructor throw
            // ArgumentNullException.
            Children = new List<NavigationNodeModel>(children);
        }

        /// <summary>
        /// The constructor never sets StackId, and it plays no part in equality.
        /// </summary>
        public Guid StackId { get; set; }

        public string Name
        {
            get => name;
            set => SetAndNotify(ref name, value);
        }

        public object Value { get; }

        public IList<NavigationNodeModel> Children { get; }

        public override bool Equals(object obj)
        {
            if (obj is not NavigationNodeModel other)
            {
                return false;
            }

            return Equals(other);
        }

        private bool Equals(NavigationNodeModel other)
        {
            return identity.Equals(other.identity);
        }

        public override int GetHashCode()
        {
            return identity.GetHashCode();
        }
    }
}
