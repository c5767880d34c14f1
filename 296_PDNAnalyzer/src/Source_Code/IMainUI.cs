using DXP;

namespace PDNAnalyzer.Source_Code
{
    /// <summary>
    /// Interface for main user interface elements
    /// </summary>
    public interface IMainUI
    {
        /// <summary>
        /// Gets the server panel form
        /// </summary>
        /// <returns>ServerPanelForm instance</returns>
        ServerPanelForm GetForm();

        /// <summary>
        /// Processes notifications from the system
        /// </summary>
        /// <param name="argNotification">Notification to process</param>
        void ReceiveNotification(INotification argNotification);

        /// <summary>
        /// Loads UI state from a PCB document and simulator
        /// </summary>
        /// <param name="pcbDoc">PCB design document</param>
        /// <param name="simulator">Simulation manager instance</param>
        void SetState_FromServerDocument(IServerDocument pcbDoc, SimulatorManager simulator);

        /// <summary>
        /// Updates UI layout elements visibility and positioning
        /// </summary>
        void UpdateLayout();

        /// <summary>
        /// Sets focus to the main UI component
        /// </summary>
        void SetFocus();
    }
}
