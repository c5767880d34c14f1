/*
 * Reports that pin mapping cannot be imported for a component. Only the component's name is
 * needed, and the default level is Warning.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentPinMappingNotSupported : ViolationComponentBase
    {
        /// <summary>
        /// The component comes from the base class. No other state is kept, so the text depends
        /// only on Component.Name.
        /// </summary>
        public override string Description => "Import for " + Component.Name + " component pin mapping is not supported.";
        public override string ShortDescription => "Import for Pin mapping is not supported";

        public override ViolationKind Kind => ViolationKind.ComponentPinMappingNotSupported;

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public ViolationComponentPinMappingNotSupported(ServerComponent component, ViolationLevel? level) : base(component, level) { }
    }
}
