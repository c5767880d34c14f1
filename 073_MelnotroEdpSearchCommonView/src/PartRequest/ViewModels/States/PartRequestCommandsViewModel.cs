using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.PartRequest;

namespace Melnotro.Edp.Search.Common.View.PartRequest.ViewModels.States
{
    /// <summary>
    /// The actions offered on a part, as its commands provider has them; enabled when any of them
    /// is allowed.
    /// </summary>
    public class PartRequestCommandsViewModel : NotifyPropertyChangedBase
    {
        private readonly IPartRequestCommandsProvider provider;

        public PartRequestCommandsViewModel(IPartRequestCommandsProvider provider)
        {
            this.provider = provider;
        }

        public IPartRequestCommand AcquireCommand => provider.AcquireCommand;

        public IPartRequestCommand DownloadCommand => provider.DownloadCommand;

        public IPartRequestCommand PlaceCommand => provider.PlaceCommand;

        public IPartRequestCommand OpenDatasheetCommand => provider.OpenDatasheetCommand;

        public IEnumerable<IPartRequestCommand> Commands =>
            provider.GetCommandsByName("AcquireCommand", "DownloadCommand", "PlaceCommand", "OpenDatasheetCommand", "SendPartRequestCommand");

        /// <summary>The part request commands, one per request workflow (the first heads the menu).</summary>
        public IEnumerable<IPartRequestCommand> AddRequestCommandsGroup => provider.GetCommandsByName("SendPartRequestCommand");

        public IPartRequestCommand AddRequestCommand => AddRequestCommandsGroup.FirstOrDefault();

        /// <summary>The commands that update an existing part request (none unless the provider has the group).</summary>
        public IEnumerable<IPartRequestCommand> UpdateRequestCommandsGroup => provider.GetCommandsByName("UpdatePartRequestCommand");

        public IPartRequestCommand UpdateRequestCommand => UpdateRequestCommandsGroup.FirstOrDefault();

        /// <summary>All the part's commands, for the menu beside the request ones.</summary>
        public IEnumerable<IPartRequestCommand> AdditionalCommands => Commands;

        public bool IsEnabled => Commands.Any(command => command.Allowed);

        /// <summary>The commands may have been reassigned: their state is read again.</summary>
        public void Refresh()
        {
            RaisePropertyChanged(nameof(Commands));
            RaisePropertyChanged(nameof(IsEnabled));
        }
    }
}
