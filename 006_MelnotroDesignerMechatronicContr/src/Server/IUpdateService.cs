/*
 * Contract for update checks: an enable flag, an MCAD alias, an update description, and file
 * download from a server path to a local path.
 */
using System.ServiceModel;
using Melnotro.Designer.Mechatronic.Contracts.Updates;

namespace Melnotro.Designer.Mechatronic.Contracts.Server;

public interface IUpdateService
{
    bool IsEnabled { get; set; }

    void SetMcadAlias(string mcadAlias);

    UpdatesDescriptor? GetUpdatesDescription();

    void DownloadFile(string serverPath, string localPath);
}
