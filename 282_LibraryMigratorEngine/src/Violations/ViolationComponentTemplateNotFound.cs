/*
 * Reports that the template for a component was not found. The text names the template when a name
 * is known. The default level is Error.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentTemplateNotFound : ViolationComponentBase
    {
        string templateName;

        public override string Description
        {
            get
            {
                // Null or empty templateName selects the generic message that names only the
                // component.
                if (!string.IsNullOrEmpty(templateName))
                {
                    return $"Template {templateName} for component {Component.Name} is not found.";
                }
                return "Template for component " + Component.Name + " not found.";
            }
        }
        public override string ShortDescription => "Component template is not found.";

        public override ViolationKind Kind => ViolationKind.ComponentTemplateNotFound;

        /// <summary>
        /// Among these violations this is the only one whose default level is Error rather than
        /// Warning.
        /// </summary>
        protected override ViolationLevel DefaultLevel => ViolationLevel.Error;

        public ViolationComponentTemplateNotFound(string templateName, ServerComponent component, ViolationLevel? level)
            : base(component, level)
        {
            this.templateName = templateName;
        }
    }
}
