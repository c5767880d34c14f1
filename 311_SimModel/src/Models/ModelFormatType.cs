namespace SimModel.Models
{
    /// <summary>
    /// The format of the model to be created.
    /// </summary>
    public enum ModelFormatType
    {
        /// <summary>
        /// The mixed SIM format.
        /// </summary>
        MixedSim,

        /// <summary>
        /// The LTspice format.
        /// </summary>
        LTSpice,

        /// <summary>
        /// The PSpice format.
        /// </summary>
        PSpice,

        // A syntax the editor does not know (read from a model's text).
        Unknown
    }
}
