/*
 * A folder node with an identifier, a name, a parent link and subfolders, initialized
 * asynchronously through InitializeAsync; the derived interface adds a path.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;

public interface IFolderViewModel
{
    string Guid { get; }
    string Name { get; }
    IFolderViewModel ParentFolder { get; }

    IEnumerable<IFolderViewModel> GetSubfolders();

    Task InitializeAsync(CancellationToken token);
}

public interface IFolderWithPathViewModel : IFolderViewModel
{
    string Path { get; }
}
