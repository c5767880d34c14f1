/*
 * Finding, fatal by default, that a component has no HRID; the full message names the component,
 * the short one is fixed.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentHRIDIsEmpty : ViolationComponentBase
    {
        #region properties

        protected override ViolationLevel DefaultLevel => ViolationLevel.FatalError;

        public override ViolationKind Kind => ViolationKind.ComponentHRIDIsEmpty;

        public override string Description 
        {
            get
            {
                return Component.Name + " component HRID is empty.";
            }
        }

        public override string ShortDescription => "Component HRID is empty.";

        #endregion

        #region constructor

        public ViolationComponentHRIDIsEmpty(ServerComponent component, ViolationLevel? level)
            : base(component, level)
        {
        }

        #endregion
    }
}
