/*
 * Reports that a component's simulation model file was not found at a given location. The default
 * level is Warning.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentSimulationFileNotFound : ViolationComponentBase
    {
        string location;

        /// <summary>
        /// The location is inserted as passed in. With null or empty, concatenation leaves a double
        /// space where the path would be.
        /// </summary>
        public override string Description => "Simulation model file " + location + " is not found.";
        public override string ShortDescription => "Component simulation file is not found.";

        public override ViolationKind Kind => ViolationKind.ComponentSimulationFileNotFound;

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public ViolationComponentSimulationFileNotFound(string location, ServerComponent component, ViolationLevel? level) : base(component, level) { this.location = location; }
    }
}
