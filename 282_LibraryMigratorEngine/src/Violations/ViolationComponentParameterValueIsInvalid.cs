/*
 * Reports that a component parameter's value cannot be converted to the unit type that goes with
 * the parameter. The full text names the parameter, its value, the component and the type. The
 * default level is Warning.
 */
using LibraryMigrator.Contracts;
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentParameterValueIsInvalid : ViolationComponentBase
    {
        ServerParameter parameter;

        /// <summary>
        /// The type name comes from Utils.GetParameterTypeByGuid using the parameter's TypeGuid. It
        /// is looked up on every read, so the text follows the parameter object's current values.
        /// </summary>
        public override string Description => $"{parameter.Name} parameter value {parameter.Value} in component {Component.Name} cannot be converted to unit of type {Utils.GetParameterTypeByGuid(parameter.TypeGuid)}.";
        public override string ShortDescription => "Invalid parameter value.";

        public override ViolationKind Kind => ViolationKind.ComponentParameterValueIsInvalid;

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public ViolationComponentParameterValueIsInvalid(ServerParameter parameter, ServerComponent component, ViolationLevel? level)
            : base(component, level)
        {
            this.parameter = parameter;
        }
    }
}
