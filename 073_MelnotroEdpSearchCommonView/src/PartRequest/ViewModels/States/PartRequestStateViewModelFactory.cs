using System.Linq;
using Melnotro.Edp.Search.Common.Interfaces.PartRequest;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.Search.Common.View.PartRequest.ViewModels.States
{
    /// <summary>
    /// The commands a part's row offers, as the commands provider has them (allowed or not; the
    /// callers check Allowed).
    /// </summary>
    public static class PartRequestStateViewModelFactory
    {
        public static IPartRequestCommand[] GetAvailableCommands(ManufacturerPart part, IPartRequestCommandsProvider commandsProvider)
        {
            if (part == null || commandsProvider == null)
            {
                return new IPartRequestCommand[0];
            }

            return commandsProvider.GetCommandsByName("AcquireCommand", "DownloadCommand", "PlaceCommand", "OpenDatasheetCommand", "SendPartRequestCommand").ToArray();
        }
    }
}
