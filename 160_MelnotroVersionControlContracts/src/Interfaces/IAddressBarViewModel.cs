using System;
using Melnotro.Controls.Wpf;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// The storage manager's address bar: the shown folder and whether files the project does not
    /// hold are hidden.
    /// </summary>
    public interface IAddressBarViewModel
    {
        string CurrentFolder { get; set; }
        bool HideProjectFilesNotInProject { get; set; }
        bool DocumentIsSVNDBLibRelated { get; set; }
        event EventHandler<ValueChangedEventArgs<bool>> HideProjectFilesNotInProjectChanged;
    }
}
