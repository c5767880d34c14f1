/*
 * Reports that some simulation parameters of a component were skipped. The default level is
 * Warning.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentSimulationParametersSkipped : ViolationComponentBase
    {
        /// <summary>
        /// A single preformatted string, shown as given inside brackets. The class does not split
        /// or count it.
        /// </summary>
        string parameters;

        public override string Description => Component.Name + " component simulation parameters are skipped (" + parameters + ").";
        public override string ShortDescription => "Simulation parameters are skipped.";

        public override ViolationKind Kind => ViolationKind.ComponentSimulationParametersSkipped;

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public ViolationComponentSimulationParametersSkipped(string parameters, ServerComponent component, ViolationLevel? level) : base(component, level) { this.parameters = parameters; }
    }
}
