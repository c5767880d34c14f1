/*
 * Event data for a navigation request, built from one name or from an array of names. Both
 * constructors set IsClass, ScopeType and SameColumn identically.
 */
using System;
using System.Linq;

using Melnotro.ConstraintsManager.Abstractions.DataModel;

namespace Melnotro.ConstraintsManager.UI.Models.Events
{
    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(string name, bool isClass, ScopeGroupType? scopeType = null, bool sameColumn = false)
        {
            Name = name;
            IsClass = isClass;
            SameColumn = sameColumn;
            ScopeType = scopeType;
        }

        public NavigationEventArgs(string[] names, bool isClass, ScopeGroupType? scopeType = null, bool sameColumn = false)
        {
            Names = names;
            // Name becomes the array's first element, or null for a null or empty array; the
            // single-name constructor leaves Names null.
            Name = Names?.FirstOrDefault();
            IsClass = isClass;
            SameColumn = sameColumn;
            ScopeType = scopeType;
        }

        public string Name { get; }
        public string[] Names { get; }
        public bool IsClass { get; }
        public ScopeGroupType? ScopeType { get; }
        public bool SameColumn { get; }
    }
}
