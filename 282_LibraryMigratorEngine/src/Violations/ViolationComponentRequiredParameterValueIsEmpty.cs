/*
 * Reports that a parameter required for a component has an empty value. The full text names the
 * parameter and the component, and the default level is Warning.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentRequiredParameterValueIsEmpty : ViolationComponentBase
    {
        ServerParameter parameter;

        /// <summary>
        /// Both names are read when Description is accessed. The class does not check emptiness
        /// itself; it only reports it.
        /// </summary>
        public override string Description => parameter.Name + " required parameter value in component " + Component.Name + " is empty.";
        public override string ShortDescription => "Required parameter value is empty.";

        public override ViolationKind Kind => ViolationKind.ComponentRequiredParameterValueIsEmpty;

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public ViolationComponentRequiredParameterValueIsEmpty(ServerParameter parameter, ServerComponent component, ViolationLevel? level)
            : base(component, level)
        {
            this.parameter = parameter;
        }
    }
}
