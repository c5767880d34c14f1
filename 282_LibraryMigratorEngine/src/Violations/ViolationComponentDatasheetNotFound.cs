/*
 * Warning-level finding that a component's datasheet is missing. The full description names the
 * location passed in, while the short one is a fixed text.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentDatasheetNotFound : ViolationComponentBase
    {
        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public override ViolationKind Kind => ViolationKind.ComponentDatasheetNotFound;

        public override string Description
        {
            get
            {
                // The location string is inserted as given; a null value leaves a gap in the
                // message.
                return $"Datasheet {location} is not found.";
            }
        }

        public override string ShortDescription => "Datasheet is not found.";

        private string location;

        #region constructor

        public ViolationComponentDatasheetNotFound(string location, ServerComponent component, ViolationLevel? level)
            : base(component, level)
        {
            this.location = location;
        }

        #endregion
    }
}
