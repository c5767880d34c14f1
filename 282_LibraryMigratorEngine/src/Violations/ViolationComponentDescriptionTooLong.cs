/*
 * Finding, fatal by default, that a component's description exceeds a length limit. The limit is
 * supplied by the caller and used only to word the messages.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentDescriptionTooLong : ViolationComponentBase
    {
        #region properties

        protected override ViolationLevel DefaultLevel => ViolationLevel.FatalError;

        public override ViolationKind Kind => ViolationKind.ComponentDescriptionLengthTooLong;

        public override string Description
        {
            get
            {
                // The message names the component and the limit; no length is checked here.
                return $"{Component.Name} description more then {DescriptionMaxLength} characters.";
            }
        }

        public override string ShortDescription => $"Description more then {DescriptionMaxLength} characters.";

        /// <summary>
        /// Set once in the constructor and read only by the two message properties.
        /// </summary>
        protected readonly int DescriptionMaxLength;

        #endregion

        #region constructor

        public ViolationComponentDescriptionTooLong(int descriptionMaxLength, ServerComponent component, ViolationLevel? level)
            : base(component, level)
        {
            DescriptionMaxLength = descriptionMaxLength;
        }

        #endregion
    }
}
