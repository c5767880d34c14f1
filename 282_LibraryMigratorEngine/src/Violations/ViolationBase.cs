/*
 * Base of every validation finding: subclasses supply kind, description and default level, and the
 * tooltip falls back to the description.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public abstract class ViolationBase
    {
        #region properties

        protected abstract ViolationLevel DefaultLevel { get; }

        public abstract ViolationKind Kind { get; }

        public abstract string Description { get; }

        public virtual string ToolTip => Description;

        public ViolationLevel Level { get; }

        #endregion

        #region constructor

        public ViolationBase(ViolationLevel? level)
        {
            // The level is fixed at construction, either the one passed in or the subclass
            // default.
            Level = level ?? DefaultLevel;
        }

        #endregion
    }
}
