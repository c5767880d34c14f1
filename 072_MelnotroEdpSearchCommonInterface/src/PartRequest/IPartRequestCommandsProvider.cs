using System.Windows.Input;

namespace Melnotro.Edp.Search.Common.Interfaces.PartRequest;

/// <summary>
/// The actions offered on found parts, by system name; a view assigns each its command.
/// </summary>
public interface IPartRequestCommandsProvider
{
    IPartRequestCommand PlaceCommand { get; }

    IPartRequestCommand OpenDatasheetCommand { get; }

    IPartRequestCommand OpenInContentVaultCommand { get; }

    IPartRequestCommand DownloadCommand { get; }

    IPartRequestCommand AcquireCommand { get; }

    IEnumerable<IPartRequestCommand> SendPartRequestCommand { get; }

    IEnumerable<IPartRequestCommand> GetCommandsByName(params string[] commandNames);

    void ResetCache();

    void AssignCommand(string commandName, ICommand command, bool allowed);
}
