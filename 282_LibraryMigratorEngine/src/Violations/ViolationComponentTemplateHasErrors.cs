/*
 * Reports that a component's template has errors, reusing a given error text. The default level is
 * Warning.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentTemplateHasErrors : ViolationComponentBase
    {
        string templateErrors;

        /// <summary>
        /// templateErrors is placed between the prefix and a closing full stop, so a text that ends
        /// with a full stop itself shows two.
        /// </summary>
        public override string Description => "Component template has errors: " + templateErrors + ".";
        public override string ShortDescription => "Component template has errors.";

        public override ViolationKind Kind => ViolationKind.ComponentTemplateHasErrors;

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public ViolationComponentTemplateHasErrors(string templateErrors, ServerComponent component, ViolationLevel? level)
            : base(component, level)
        {
            this.templateErrors = templateErrors;
        }
    }
}
