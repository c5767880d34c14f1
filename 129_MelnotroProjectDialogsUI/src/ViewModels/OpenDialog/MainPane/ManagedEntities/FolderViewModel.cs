/*
 * Wraps one server folder record for the folder browse and hands its loading and child listing to
 * the FolderContentViewModel built in the constructor. That content builds child FolderViewModels
 * with this folder as their parent, so the tree is created lazily, one level per load. Guid, name,
 * description and time are read straight from the record on each access.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities
{
    /// <summary>
    /// A server folder in the open dialog's folder browse: its name and parent, and its content
    /// (subfolders, then projects) loaded from the server the first time it is shown.
    /// </summary>
    [DebuggerDisplay("{Name}")]
    public class FolderViewModel : ManagedEntityViewModel, IFolderViewModel
    {
        public FolderViewModel(ServerFolder folder, FolderViewModel parentFolder, IProjectFoldersProvider foldersProvider,
            IProjectsProvider projectsProvider, ISelectedItemManagerViewModel selectedItemManager,
            ProjectViewModelFactory projectViewModelFactory, IActiveConnectionProvider activeConnectionProvider)
        {
            Dto = folder;
            ParentFolder = parentFolder;
            // The content gets this folder, so its loads use this Guid and its children get this
            // folder as parent.
            Content = new FolderContentViewModel(this, foldersProvider, projectsProvider, selectedItemManager,
                projectViewModelFactory, activeConnectionProvider);
        }

        internal ServerFolder Dto { get; }

        public string Guid => Dto.GUID;

        /// <summary>
        /// The shown name is the record's HRID, which is also what the content sorts folders by.
        /// </summary>
        public override string Name => Dto.HRID;

        public string Description => Dto.Description;

        public System.DateTime LastModified => Dto.LASTMODIFIEDAT;

        public FolderViewModel ParentFolder { get; }

        /// <summary>
        /// The explicit implementation exposes the same parent through the interface type.
        /// </summary>
        IFolderViewModel IFolderViewModel.ParentFolder => ParentFolder;

        public FolderContentViewModel Content { get; }

        public IEnumerable<IFolderViewModel> GetSubfolders() => Content.GetSubfolders();

        /// <summary>
        /// After a completed load, repeat calls return at once because the content loads only once.
        /// </summary>
        public Task InitializeAsync(CancellationToken token) => Content.InitializeAsync(token);
    }
}
