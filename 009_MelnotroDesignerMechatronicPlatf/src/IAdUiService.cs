namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// AD specific services needed from the UI controller
    /// </summary>
    public interface IAdUiService
    {
        /// <summary>
        /// Receives the parent control that hosts the collaboration UI.
        /// </summary>
        void Initialize(object parentControl);
        void ShowCollaborationUi();
    }
}
