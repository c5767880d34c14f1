/*
 * Reports that a component template in a library duplicates a released template with the same
 * component type. The full text names both templates, the library and the type. The default level
 * is Warning.
 */
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine.ComponentTemplateManager.Types;
using LibraryMigrator.Engine.Interfaces;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentTemplateIsDuplicated : ViolationComponentTemplateBase
    {
        private ILibrary library;
        private string releasedComponentTemplateName;

        /// <summary>
        /// The component type name comes from the local template, and the released template appears
        /// only by the name passed in. The library's Name is read on each access.
        /// </summary>
        public override string Description => $"Component template {ComponentTemplate.Name} in library {library.Name} duplicated with released component template {releasedComponentTemplateName} by component type {ComponentTemplate.ComponentTypeName}.";
        public override string ShortDescription => "Component template is duplicated.";

        public override ViolationKind Kind => ViolationKind.ComponentTemplateIsDuplicated;

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public ViolationComponentTemplateIsDuplicated(ComponentTemplate componentTemplate, ILibrary library, string releasedComponentTemplateName, ViolationLevel? level)
            : base(componentTemplate, level)
        {
            this.library = library;
            this.releasedComponentTemplateName = releasedComponentTemplateName;
        }
    }
}
