/*
 * Carries any caller-written text as a general violation, with Warning as the default level.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationGeneralCustom : ViolationGeneralBase
    {
        private string description;

        /// <summary>
        /// Returned exactly as given, so the caller controls the whole message.
        /// </summary>
        public override string Description => description;
        public override ViolationKind Kind => ViolationKind.GeneralCustom;

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public ViolationGeneralCustom(string description, ViolationLevel? level) : base(level) { this.description = description; }
    }
}
