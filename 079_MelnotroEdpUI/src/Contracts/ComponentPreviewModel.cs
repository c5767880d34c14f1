using Melnotro.Edp.Interfaces.ComponentService.Data;

namespace Melnotro.Edp.UI.Contracts
{
    /// <summary>
    /// A component's details for its preview, or, when they could not be loaded, no details and the
    /// reason as ErrorMessage.
    /// </summary>
    public class ComponentPreviewModel
    {
        public ComponentPreviewModel(ComponentDetails componentDetails, string errorMessage)
        {
            ComponentDetails = componentDetails;
            ErrorMessage = errorMessage;
        }

        public ComponentDetails ComponentDetails { get; }

        public string ErrorMessage { get; }
    }
}
