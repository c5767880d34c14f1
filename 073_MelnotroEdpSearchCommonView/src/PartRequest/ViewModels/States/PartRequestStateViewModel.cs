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

        /// <summary>
        /// The default actions depend on the server connection (the provider builds its commands
        /// for online or offline use): they are read again.
        /// </summary>
        public virtual void UpdateDefaultActions(bool isConnectedToServer) => Commands.Refresh();
    }
}
