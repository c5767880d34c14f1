using PDNA.DataModel;

namespace PDNAnalyzer.Serialization
{
    /// <summary>
    /// Service for updating PDNA simulation objects
    /// </summary>
    internal interface IPdnaObjectUpdateService
    {
        /// <summary>
        /// Update component object
        /// </summary>
        void UpdateComponentObject(ref ComponentObject component);

        /// <summary>
        /// Update network object
        /// </summary>
        void UpdateNetObject(ref NetObject netObject);

        /// <summary>
        /// Update pin object
        /// </summary>
        void UpdatePinObject(ref PinObject pinObject);
    }
}
