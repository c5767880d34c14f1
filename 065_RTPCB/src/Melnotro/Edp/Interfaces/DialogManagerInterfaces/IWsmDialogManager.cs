using Melnotro.Edp.Interfaces.SystemDataModelInterfaces;

namespace Melnotro.Edp.Interfaces.DialogManagerInterfaces
{
    /// <summary>
    /// The official interface for initiating and showing of modal settings, options and
    /// other dialog windows within the Melnotro environment. Obtained by getting the
    /// service with the type name DialogManagerInterfaces.IWsmDialogManager.
    /// </summary>
    public interface IWsmDialogManager
    {
        /// <summary>
        /// Shows the System Design Model ECO change list in a dialog.
        /// </summary>
        /// <param name="modificationsManager">Engineering Change Order that the ECO dialog will present in the dialog.</param>
        void ShowSdmEcoDialog(ISdmModificationsManager modificationsManager);
    }
}
