/*
 * Reports an error in a library's part choice mapping. The given error text is prefixed with the
 * library's name, and the default level is Warning.
 */
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine.Interfaces;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationLibraryPartChoiceMappingIsInvalid : ViolationLibraryBase
    {
        private string description;

        /// <summary>
        /// Same shape as the parameter mapping message, so the two kinds can be told apart only by
        /// prefix and Kind.
        /// </summary>
        public override string Description => "Part Choice mapping in library " + Library.Name + " has error: " + description;

        public override ViolationKind Kind => ViolationKind.LibraryPartChoiceMappingIsInvalid;

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public ViolationLibraryPartChoiceMappingIsInvalid(string description, ILibrary library, ViolationLevel? level)
            : base(library, level)
        {
            this.description = description;
        }
    }
}
