/*
 * Finding, fatal by default, that a component's HRID duplicates another component's. The
 * description names both components, the second taken from the extra component passed in.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentHRIDIsDuplicated : ViolationComponentBase
    {
        #region properties

        protected override ViolationLevel DefaultLevel => ViolationLevel.FatalError;

        public override ViolationKind Kind => ViolationKind.ComponentHRIDIsDuplicated;

        public override string Description 
        {
            get
            {
                // The original component is only read here, so a null one fails when the
                // description is requested, not at construction.
                return Component.Name + " component HRID is duplicated with " + originalComponent.Name + " component HRID.";
            }
        }

        public override string ShortDescription => "Component HRID is duplicated.";

        private ServerComponent originalComponent;

        #endregion

        #region constructor

        public ViolationComponentHRIDIsDuplicated(ServerComponent component, ServerComponent originalComponent, ViolationLevel? level)
            : base(component, level)
        {
            this.originalComponent = originalComponent;
        }

        #endregion
    }
}
