/*
 * Adds to a finding the server component it concerns, kept for subclass messages, and a short
 * description for compact display.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public abstract class ViolationComponentBase : ViolationBase
    {
        #region properties

        public abstract string ShortDescription { get; }

        protected ServerComponent Component { get; }

        #endregion

        #region constructor

        public ViolationComponentBase(ServerComponent component, ViolationLevel? level) 
            : base(level)
        {
            Component = component;
        }

        #endregion
    }
}
