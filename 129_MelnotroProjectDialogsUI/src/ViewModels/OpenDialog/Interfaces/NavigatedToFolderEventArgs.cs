/*
 * Event data carrying the folder that navigation has reached.
 */
using System;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces
{
    public class NavigatedToFolderEventArgs : EventArgs
    {
        public IFolderViewModel Folder { get; set; }
    }
}
