/*
 * Warning-level finding that an item with the component's HRID is already released; the full
 * message reports the component's ID as that HRID.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentHRIDIsAlreadyReleased : ViolationComponentBase
    {
        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public override ViolationKind Kind => ViolationKind.ComponentHRIDIsAlreadyReleased;

        public override string Description 
        {
            get
            {
                return $"Item with HRID {Component.ID} already released.";
            }
        }

        public override string ShortDescription => "Item with HRID is already released.";

        public ViolationComponentHRIDIsAlreadyReleased(ServerComponent component, ViolationLevel? level)
            : base(component, level)
        {
        }
    }
}
