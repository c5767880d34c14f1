using System;
using VaultExplorer.Common.Interfaces.UI;
using VaultExplorer.Common.Wpf.EventArguments;

namespace VaultExplorer.Common.Wpf.Interfaces
{
    /// <summary>
    /// The explorer's modal dialog (321's MainViewDialog) as the plug-in's form shows it: its
    /// place, size and title, shown modally, how it was closed, and its keys.
    /// </summary>
    public interface IMainVaultExplorerServerDialog
    {
        bool Visible { get; set; }

        double Left { get; set; }

        double Top { get; set; }

        double Width { get; set; }

        double Height { get; set; }

        string Title { get; set; }

        bool IsCompactMode { get; }

        bool ModalResult { get; set; }

        event EventHandler VisibleChanged;

        event EventHandler<KeyDownEventArgs> CustomKeyDown;

        bool? ShowDialog();
    }

    /// <summary>A form of the explorer that holds its main view model.</summary>
    public interface IMainVaultExplorerServerForm
    {
        IMainViewModel GetMainViewModel();
    }

    /// <summary>A WPF view of the explorer.</summary>
    public interface IWpfView : VaultExplorer.Common.Interfaces.IView
    {
    }

    /// <summary>The images of content types, kept once made (the composition's service).</summary>
    public interface IWpfImageCacheService
    {
        object GetImageForContentType(string contentTypeGuid);
    }
}
