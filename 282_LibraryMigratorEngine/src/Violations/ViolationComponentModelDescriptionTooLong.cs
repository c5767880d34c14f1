/*
 * Reports that a model of a component has a description longer than the limit handed to the base
 * class, naming both the model and the component in the full text.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentModelDescriptionTooLong : ViolationComponentDescriptionTooLong
    {
        private readonly string name;

        /// <summary>
        /// The model name stored at construction shows which model of the component is meant;
        /// DescriptionMaxLength is the limit the constructor passed on.
        /// </summary>
        public override string Description => $"Description of Model '{name}' of component '{Component.Name}' more then {DescriptionMaxLength} characters.";
        public override string ShortDescription => $"Model description more then {DescriptionMaxLength} characters.";

        public override ViolationKind Kind => ViolationKind.ComponentModelDescriptionLengthTooLong;

        public ViolationComponentModelDescriptionTooLong(int descriptionMaxLength, string name, ServerComponent component, ViolationLevel? level) : base(descriptionMaxLength, component, level) { this.name = name; }
    }
}
