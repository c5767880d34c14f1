using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations
{
    /// <summary>
    /// Root entity of a constraint manager entities tree
    /// </summary>
    public interface IDocumentEntity : IConstraintsManagerEntity
    {
        /// <summary>
        /// Gets/sets the unit System
        /// </summary>
        UnitSystem UnitSystem { get; set; }

        /// <summary>
        /// Used by the grid to set the ZoomSelected parameter
        /// </summary>
        bool ZoomSelected { get; set; }

        /// <summary>
        /// Used by the grid to set the IsMaskOverlay parameter
        /// </summary>
        bool IsMaskOverlay { get; set; }

        /// <summary>
        /// Used by the grid to set the IsDimOverlay parameter
        /// </summary>
        bool IsDimOverlay { get; set; }

        /// <summary>
        /// Used by the grid to set the IsNormalOverlay parameter
        /// </summary>
        bool IsNormalOverlay { get; set; }

        /// <summary>
        /// Used by the grid to set the SelectPrimitives parameter
        /// </summary>
        bool SelectPrimitives { get; set; }

        /// <summary>
        /// Used by the grid to check if the document needs sync
        /// </summary>
        bool IsSyncRequired { get; }

        /// <summary>
        /// Executes the sync command
        /// </summary>
        void ExecuteSync();

        /// <summary>
        /// Switches to the dialog view, used to navigate to the DRC dialog
        /// </summary>
        void SwitchToDialogView();

        /// <summary>
        /// Initiates a DRC validation
        /// </summary>
        void ValidateDocument();

    }
}
