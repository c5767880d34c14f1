namespace Melnotro.ConstraintsManager.Validation.Interfaces
{
    /// <summary>
    /// Provides data output of validation tasks
    /// </summary>
    public interface IValidationConclusionOutputer
    {
        /// <summary>
        /// Outputs concrete conclusion information
        /// </summary>
        /// <param name="conclusion">conclusion to output</param>
        void Output(IValidationConclusion conclusion);

        /// <summary>
        /// Clears all conslusions information
        /// </summary>
        void Clear();

        /// <summary>
        /// Removes only the conclusions of the given kind and leaves the rest.
        /// </summary>
        void ClearMessagesOfClass(ValidationKind validationKind);

        /// <summary>
        /// BeginUpdate and EndUpdate bracket a batch of Output calls and are meant to be used as a
        /// pair.
        /// </summary>
        void BeginUpdate();

        void EndUpdate();
    }
}
