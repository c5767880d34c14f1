/*
 * Abstract base for violations tied to neither a component nor a library; it only forwards the
 * level.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public abstract class ViolationGeneralBase : ViolationBase
    {
        public ViolationGeneralBase(ViolationLevel? level) : base(level) { }
    }
}
