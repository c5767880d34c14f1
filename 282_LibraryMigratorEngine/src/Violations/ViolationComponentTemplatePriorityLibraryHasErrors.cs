/*
 * Reports that the priority library of a component template has errors, passing a given error text
 * through. The default level is Warning.
 */
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine.ComponentTemplateManager.Types;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentTemplatePriorityLibraryHasErrors : ViolationComponentTemplateBase
    {
        string libraryError;

        /// <summary>
        /// The full text is the library error exactly as passed in, with no prefix. The stored
        /// template does not appear in either text.
        /// </summary>
        public override string Description => libraryError;
        public override string ShortDescription => "Component template library has errors.";

        public override ViolationKind Kind => ViolationKind.ComponentTemplatePriorityLibraryHasErrors;

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public ViolationComponentTemplatePriorityLibraryHasErrors(string libraryError, ComponentTemplate componentTemplate, ViolationLevel? level)
            : base(componentTemplate, level)
        {
            this.libraryError = libraryError;
        }
    }
}
