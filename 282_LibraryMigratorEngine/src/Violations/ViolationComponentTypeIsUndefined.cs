/*
 * Reports that a component's type is undefined. Only the component's name is used, and the default
 * level is Warning.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentTypeIsUndefined : ViolationComponentBase
    {
        /// <summary>
        /// The only data in the text is the component name from the base class.
        /// </summary>
        public override string Description => Component.Name + " component type is undefined.";
        public override string ShortDescription => "Component type is undefined.";

        public override ViolationKind Kind => ViolationKind.ComponentTypeIsUndefined;

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public ViolationComponentTypeIsUndefined(ServerComponent component, ViolationLevel? level) : base(component, level) { }
    }
}
