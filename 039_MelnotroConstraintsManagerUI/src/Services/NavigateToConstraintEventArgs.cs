/*
 * Carries a request to show a constraint on a given view and scope group. The constraint is given
 * as one name, or as a list whose first entry also serves as the single name. Flags mark class
 * scopes and whether to create the constraint when it does not exist.
 */
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.UI.Models;

namespace Melnotro.ConstraintsManager.UI.Services
{
    public class NavigateToConstraintEventArgs : NavigateToPageEventArgs
    {
        public NavigateToConstraintEventArgs(ConstraintsViewType viewType, ScopeGroupType scopeGroupType, string constraintName,
            bool isClass, bool createIfNotExist = false)
            : base(viewType, scopeGroupType)
        {
            this.ConstraintName = constraintName;
            this.IsClass = isClass;
            this.CreateIfNotExist = createIfNotExist;
        }

        /// <summary>
        /// ConstraintName becomes the first entry, or null for a null or empty array; the
        /// single-name constructor leaves ConstraintNames null.
        /// </summary>
        public NavigateToConstraintEventArgs(ConstraintsViewType viewType, ScopeGroupType scopeGroupType, string[] constraintNames, bool isClass, bool createIfNotExist = false)
            : base(viewType, scopeGroupType)
        {
            this.ConstraintNames = constraintNames;
            this.ConstraintName = constraintNames?.FirstOrDefault();
            this.IsClass = isClass;
            this.CreateIfNotExist = createIfNotExist;
        }

        /// <summary>
        /// Both constructors pass a non-null group to the base, so .Value always has a value here.
        /// </summary>
        public new ScopeGroupType ScopeGroupType => base.ScopeGroupType.Value;
        public string ConstraintName { get; }
        public string[] ConstraintNames { get; }
        public bool IsClass { get; }
        public bool CreateIfNotExist { get; }
    }
}
