/*
 * Reports an error in a library's parameter mapping. The given error text is prefixed with the
 * library's name, and the default level is Warning.
 */
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine.Interfaces;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationLibraryParameterMappingIsInvalid : ViolationLibraryBase
    {
        private string description;

        /// <summary>
        /// The library name is read on each access. The error text is appended as given, with no
        /// closing punctuation added.
        /// </summary>
        public override string Description => "Parameter mapping in library " + Library.Name + " has error: " + description;

        public override ViolationKind Kind => ViolationKind.LibraryParameterMappingIsInvalid;

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public ViolationLibraryParameterMappingIsInvalid(string description, ILibrary library, ViolationLevel? level)
            : base(library, level)
        {
            this.description = description;
        }
    }
}
