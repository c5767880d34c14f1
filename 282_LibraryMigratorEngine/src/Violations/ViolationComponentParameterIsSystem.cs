/*
 * Reports that a component parameter is a system parameter. The full text names the parameter, and
 * the default level is Warning.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentParameterIsSystem : ViolationComponentBase
    {
        /// <summary>
        /// Only the parameter's Name is read. It is read each time Description is accessed, not
        /// copied at construction.
        /// </summary>
        ServerParameter parameter;

        public override string Description => "'" + parameter.Name + "' is system parameter";
        public override string ShortDescription => "Parameter is system.";

        public override ViolationKind Kind => ViolationKind.ComponentParameterIsSystem;

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public ViolationComponentParameterIsSystem(ServerParameter parameter, ServerComponent component, ViolationLevel? level)
            : base(component, level)
        {
            this.parameter = parameter;
        }
    }
}
