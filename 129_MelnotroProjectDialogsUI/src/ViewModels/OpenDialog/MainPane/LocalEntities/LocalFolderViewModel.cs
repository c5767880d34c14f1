/*
 * View model for a local folder in the open dialog's tree. It links to its parent and owns a
 * content view model built by the factory. Subfolder listing and initialization are both delegated
 * to that content object.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.LocalEntities
{
    [DebuggerDisplay("{Name}")]
    public class LocalFolderViewModel : LocalEntityViewModel, IFolderWithPathViewModel
    {
        public LocalFolderViewModel(LocalFolder folderDto, LocalFolderViewModel parentFolder, LocalFolderViewModelFactory folderContentFactory)
            : base(folderDto)
        {
            ParentFolder = parentFolder;

            // ParentFolder is set first, so the content object created here can already read it.
            Content = folderContentFactory.Create(this);
        }

        public string Guid => string.Empty;

        public IFolderViewModel ParentFolder { get; set; }

        public bool IsSubfolder(IFolderViewModel folder)
        {
            // The walk starts at the parent, so a folder is never its own subfolder. Matching uses
            // reference equality, and a null argument matches only when this folder has no parent.
            IFolderViewModel currentFolder = ParentFolder;

            do
            {
                if (currentFolder == folder)
                {
                    return true;
                }

                currentFolder = currentFolder?.ParentFolder;
            }
            while (currentFolder != null);

            return false;
        }

        public IEnumerable<IFolderViewModel> GetSubfolders()
        {
            return Content.GetSubfolders();
        }

        public LocalFolderContentViewModel Content { get; }

        /// <summary>
        /// The token is not passed on to Content.InitializeAsync.
        /// </summary>
        public async Task InitializeAsync(CancellationToken token)
        {
            await Content.InitializeAsync();
        }
    }
}
