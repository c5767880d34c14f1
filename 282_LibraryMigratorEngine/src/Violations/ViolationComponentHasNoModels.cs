/*
 * Finding, fatal by default, that a component has neither a schematic symbol nor a footprint; the
 * message names the component.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentHasNoModels : ViolationComponentBase
    {
        #region properties

        protected override ViolationLevel DefaultLevel => ViolationLevel.FatalError;

        public override ViolationKind Kind => ViolationKind.ComponentHasNoModels;

        public override string Description
        {
            get
            {
                return "Component " + Component.Name + " must have at least one schematic symbol or footprint.";
            }
        }

        public override string ShortDescription => "Component has no models.";

        #endregion

        #region constructor

        public ViolationComponentHasNoModels(ServerComponent component, ViolationLevel? level) 
            : base(component, level)
        {
        }

        #endregion
    }
}
