using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;

namespace Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration
{
    /// <summary>
    /// Abstracts PCB's dialogs API.
    /// </summary>
    public interface IDialogsProvider
    {
        /// <summary>
        /// Shows information box with a message and title. Must not throw anything.
        /// </summary>
        void ShowInfoDialog(string message, string title = "Information");

        /// <summary>
        /// Shows a confirmation dialog (YesNo) with a message and title.
        /// </summary>
        /// <returns>True if the user clicks "Yes" or closes the dialog by pressing enter, false if the user clicks "No", closes the dialog or presses escape.</returns>
        bool ShowConfirmDialog(string message, string title = "Confirm");

        /// <summary>
        /// Shows warning message box with a message and title. Must not throw anything.
        /// </summary>
        /// <returns>True if the user clicks "OK", false if the user clicks "Cancel", closes the dialog or presses escape.</returns>
        bool ShowWarningDialog(string message, string title = "Warning");

        /// <summary>
        /// Shows error message box with a message and title. Must not throw anything.
        /// </summary>
        void ShowErrorDialog(string message, string title = "Error");

        /// <summary>
        /// Initializes the dialogs provider.
        /// </summary>
        /// <param name="dataProvider">The data provider that is constructed of the dialog, all dialogs use the same data provider.</param>
        void Initialize(IDataProvider dataProvider);

        /// <summary>
        /// Opens expression builder modal dialog.
        /// </summary>
        bool OpenExpressionBuilder(out string result);

        /// <summary>
        /// Opens expression helper modal dialog.
        /// </summary>
        /// <param name="initialExpression">Expression.</param>
        /// <returns>False if expression builder has been cancelled.</returns>
        bool OpenExpressionHelper(string initialExpression, out string result);

        /// <summary>
        /// Opens query exist modal dialog.
        /// </summary>
        /// <param name="allowReplace">True - allows Save/Replace option.</param>
        ModifiedQueryActions OpenQueryExistDialog(bool allowReplace);

        /// <summary>
        /// Opens sync data dialog to perform synchronization with board.
        /// </summary>
        SyncDataAction OpenSyncDataDialog();

        /// <summary>
        /// Opens class explorer modal dialog.
        /// </summary>
        void OpenClassExplorerDialog();

        /// <summary>
        /// Opens create class dialog.
        /// </summary>
        /// <param name="classType">Class type.</param>
        /// <param name="newClassName">New class name. Returns "classType" - classType instance cannot be null.</param>
        /// <param name="className">The new class name. Null - default name.</param>
        /// <param name="objects">Objects names to fill the class.</param>
        /// <returns>False if class creation has been cancelled.</returns>
        bool CreateObjectClassDialog(ScopeGroupType classType, out string newClassName, string className = null,
            IScopeGroupData[] objects = null);

        /// <summary>
        /// Opens edit class dialog.
        /// </summary>
        /// <param name="className">Class name.</param>
        /// <param name="classType">Class type.</param>

        /// <returns>The new class name. Null if modification has been cancelled.</returns>
        string EditObjectClassDialog(string className, ScopeGroupType classType);
    }
}
