/*
 * Abstract base for violations about a library. It keeps the library for subclasses to use in
 * their texts.
 */
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine.Interfaces;

namespace LibraryMigrator.Engine.Violations
{
    public abstract class ViolationLibraryBase : ViolationBase
    {
        /// <summary>
        /// Set once in the constructor. Subclasses read its Name when building their messages.
        /// </summary>
        protected ILibrary Library { get; }

        public ViolationLibraryBase(ILibrary library, ViolationLevel? level)
            : base(level)
        {
            this.Library = library;
        }
    }
}
