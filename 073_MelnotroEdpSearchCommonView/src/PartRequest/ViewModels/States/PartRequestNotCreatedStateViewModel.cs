using Melnotro.Edp.Search.Common.Interfaces.PartRequest;

namespace Melnotro.Edp.Search.Common.View.PartRequest.ViewModels.States
{
    /// <summary>
    /// A part for which no part request has been made: the actions its commands provider offers.
    /// </summary>
    public class PartRequestNotCreatedStateViewModel : PartRequestStateViewModel
    {
        public PartRequestNotCreatedStateViewModel(IPartRequestCommandsProvider commandsProvider)
            : base(new PartRequestCommandsViewModel(commandsProvider))
        {
        }
    }
}
