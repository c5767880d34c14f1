/*
 * Holds the document list, the selection, the title, the context menu items and two commands for
 * the documents view. The constructor subscribes to the list's changes. This lets AnyDocuments,
 * which is computed on each read, raise a change notification whenever items are added, removed or
 * cleared. Both selection properties go through the base Set helper.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Input;

using Melnotro.Controls.Wpf;

using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Wpf.ViewModels.MenuItems;

namespace Plugins.RevisionAspects.Previews.Wpf.DesignObjects;

public enum DocumentsAction
{
    View,
    DownloadAll,
    DownloadOne
}

public class DocumentsViewModel
    : NotifyPropertyChangedBase
{
    private DocumentItem                 selectedDocument;
    private ObservableCollection<DocumentItem>? selectedDocuments;

    public ObservableCollectionEx<DocumentItem>
            Documents
        { get; } = new();

    public ObservableCollection<MenuItemViewModelBase>
            ContextMenu
        { get; } = new();

    public DocumentsViewModel()
    {
        Documents.CollectionChanged += OnDocumentSetChanged;

        // Commands are assigned here, but their internal setters let code in this assembly swap
        // them after construction.
        OpenDocumentCommand = new RelayCommand<DocumentItem?>
            ( a => Logger.Debug( $"Documents: Do dummy open document({a})" ) );
        ShowPopupCommand    = new RelayCommand<object?>
            ( a => Logger.Debug( $"Documents: Do dummy show popup({a})" ) );
    }

    public string?
            Title
        { get;
          // A plain auto-property. Setting Title raises no change notification, unlike the two
          // selection properties below.
          set; }

    public ObservableCollection<DocumentItem>?
            SelectedDocuments
        { get => selectedDocuments;
          set => Set( ref selectedDocuments, value ); }

    public DocumentItem
            SelectedDocument
        { get => selectedDocument;
          set => Set( ref selectedDocument, value ); }

    public bool
            AnyDocuments
        => Documents.Any();

    public ICommand
            OpenDocumentCommand
        { get;
          internal set; }

    public ICommand
            ShowPopupCommand
        { get;
          internal set; }

    private void OnDocumentSetChanged(
            Object                     sender,
            NotifyCollectionChangedEventArgs e
        )
    {
        // Replace and Move keep the item count, so they cannot change AnyDocuments and are
        // ignored.
        switch ( e.Action )
        {
            case NotifyCollectionChangedAction.Add    :
            case NotifyCollectionChangedAction.Remove :
            case NotifyCollectionChangedAction.Reset  :
                OnPropertyChanged( nameof( AnyDocuments ) );
                break;
        }
    }
}
