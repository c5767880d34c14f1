using Melnotro.Edp.Search.Common.View.ViewModels.Details;

namespace Melnotro.Edp.Search.Common.View.PartRequest.ViewModels.States
{
    /// <summary>
    /// The actions area of a part in one state of its part request.
    /// </summary>
    public abstract class PartRequestStateViewModel : ActionsBaseViewModel
    {
        protected PartRequestStateViewModel(PartRequestCommandsViewModel commands)
        {
            Commands = commands;
        }

        public PartRequestCommandsViewModel Commands { get; }

        public override void UpdateActions() => Commands.Refresh();
    }
}
