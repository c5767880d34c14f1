/*
 * Reports a problem with a library's settings using a caller-written text. The default level is
 * Warning.
 */
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine.Interfaces;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationLibrarySettings : ViolationLibraryBase
    {
        private string description;

        /// <summary>
        /// Unlike the mapping violations, the library's name is not added here; the text is
        /// returned as given.
        /// </summary>
        public override string Description => description;

        public override ViolationKind Kind => ViolationKind.LibrarySettings;

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public ViolationLibrarySettings(string description, ILibrary library, ViolationLevel? level)
            : base(library, level)
        {
            this.description = description;
        }
    }
}
