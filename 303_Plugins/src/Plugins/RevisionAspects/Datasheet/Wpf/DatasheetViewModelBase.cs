/*
 * Holds the datasheet rows of one revision aspect. It builds a context menu with add, edit,
 * delete, open and save-as entries, and routes menu and drag-and-drop commands to abstract hooks
 * that derived classes implement. Adding a file, or dropping files or a URL, shows the message
 * panel, calls ReleaseFile for each file, hides the panel and then calls PopulateDataSource to
 * reload. Rows come back through AddDatasheetFor. Every change to ItemsCollection recomputes the
 * visual state and which menu entries are visible. IsModifyPermission decides whether the add,
 * edit and delete entries show and whether drops are accepted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Extensions;
using Microsoft.Win32;
using Plugins.RevisionAspects.Datasheet.Wpf.Models;
using Plugins.RevisionAspects.Datasheet.Wpf.Views;
using System.ComponentModel.Composition;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Wpf.ViewModels;
using Resources = Plugins.RevisionAspects.Datasheet.Wpf.Properties.Resources;

namespace Plugins.RevisionAspects.Datasheet.Wpf
{
    /// <summary>
    /// Datasheet view model base
    /// </summary>
    public abstract class DatasheetViewModelBase : RevisionAspectViewModelBase
    {
        #region Fields

        /// <summary>
        /// Dispatcher of the thread that constructs the view model; OnDropFiles posts DropFilesCore
        /// to it at Background priority. Dispatcher.FromThread gives null when that thread has no
        /// dispatcher.
        /// </summary>
        private readonly Dispatcher uiDispatcher = Dispatcher.FromThread(System.Threading.Thread.CurrentThread);

        /// <summary>
        /// Shared by every row that AddDatasheetFor creates; OnHyperlinkCommand acts only on an
        /// ItemLinkParameters argument and ignores anything else.
        /// </summary>
        private readonly ICommand hyperlinkCommand;
        private string messagePanelDisplayText;
        private bool messagePanelVisible;
        /// <summary>
        /// Starts as the empty state to match the empty ItemsCollection; OnItemsCollectionChanged
        /// switches it between DragAndDrop and DragAndDropEmpty.
        /// </summary>
        private DatasheetStates visualStateDatasheet = DatasheetStates.DragAndDropEmpty;

        /// <summary>
        /// Filled by MEF composition, not by the constructor; every error path and the delete
        /// confirmation go through it, so it must be composed before any command runs.
        /// </summary>
        [Import]
        private IUserInteractionService userInteractionService;

        #endregion

        #region Properties

        /// <summary>
        /// Get or sets datasheet items collection
        /// </summary>
        public ObservableCollectionEx<RowDatasheet> ItemsCollection { get; private set; } = new ObservableCollectionEx<RowDatasheet>();

        /// <summary>
        /// Gets context menu item list
        /// </summary>
        public Dictionary<ContextMenuType, MenuItem> ItemsContextMenu { get; private set; } = new Dictionary<ContextMenuType, MenuItem>();

        /// <summary>
        /// Currently selected item <see cref="Datasheet"/>
        /// </summary>
        public RowDatasheet SelectedItem { get; set; }

        /// <summary>
        /// While false, UpdateContextMenuState collapses the add, edit and delete entries,
        /// OnDragOver shows no drop effect and OnDropFiles ignores drops.
        /// </summary>
        protected virtual bool IsModifyPermission { get; set; } = false;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public DatasheetViewModelBase()
        {
            // Commands are created before the menu items because each MenuItem copies the command
            // reference when it is built; creating them later would leave the menu entries with
            // null commands.
            hyperlinkCommand = new RelayCommand<object>(OnHyperlinkCommand);
            AddFileContextMenuCommand = new RelayCommand<object>(OnAddFile);
            EditFileContextMenuCommand = new RelayCommand<object>(OnEditFile);
            DeleteFileContextMenuCommand = new RelayCommand<object>(OnDeleteFile);
            OpenFileContextMenuCommand = new RelayCommand<object>(OnOpenFile);
            FileSaveAsContextMenuCommand = new RelayCommand<object>(OnFileSaveAs);
            DropFilesCommand = new RelayCommand<object>(OnDropFiles);
            DragOverCommand = new RelayCommand<object>(OnDragOver);

            // Every entry starts Visible; visibility is only recalculated on the first collection
            // change, through UpdateContextMenuState. Each key is added once, since Dictionary.Add
            // throws on a duplicate key.
            ItemsContextMenu.Add(ContextMenuType.AddFile, new MenuItem
            {
                Header = Resources.ContextMenu_AddFile,
                Command = AddFileContextMenuCommand,
                Visibility = Visibility.Visible
            });

            ItemsContextMenu.Add(ContextMenuType.Edit, new MenuItem
            {
                Header = Resources.ContextMenu_Edit,
                Command = EditFileContextMenuCommand,
                Visibility = Visibility.Visible
            });

            ItemsContextMenu.Add(ContextMenuType.Delete, new MenuItem
            {
                Header = Resources.ContextMenu_Delete,
                Command = DeleteFileContextMenuCommand,
                Visibility = Visibility.Visible
            });

            // Has no header or command; its visibility follows whether any rows exist, the same as
            // Open and SaveAs.
            ItemsContextMenu.Add(ContextMenuType.Separator, new MenuItem
            {
                Visibility = Visibility.Visible
            });

            ItemsContextMenu.Add(ContextMenuType.Open, new MenuItem
            {
                Header = Resources.ContextMenu_Open,
                Command = OpenFileContextMenuCommand,
                Visibility = Visibility.Visible
            });

            ItemsContextMenu.Add(ContextMenuType.SaveAs, new MenuItem
            {
                Header = Resources.ContextMenu_SaveAs,
                Command = FileSaveAsContextMenuCommand,
                Visibility = Visibility.Visible
            });

            MessagePanelDisplayText = string.Empty;
            MessagePanelVisible = false;

            // From here on, every add, remove or reset of rows updates the visual state and the
            // menu.
            ItemsCollection.CollectionChanged += OnItemsCollectionChanged;
        }

        #region Public methods

        public override string GetNoSummaryString()
        {
            return Resources.Message_DatasheetInformationNotAvailable;
        }

        public override string GetRetrievingSummaryString()
        {
            return Resources.Message_RetrievingDatasheetInformation;
        }

        /// <summary>
        /// With three rows this formats Message_SomeDatasheetsAvailable with 3; with none it falls
        /// back to the no-summary text.
        /// </summary>
        public override string GetSummaryString()
        {
            if (!ItemsCollection.Any())
                return GetNoSummaryString();

            return string.Format(Resources.Message_SomeDatasheetsAvailable, ItemsCollection.Count);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get or sets visual state for Datasheet view model
        /// </summary>
        public DatasheetStates VisualStateDatasheet
        {
            get
            {
                return visualStateDatasheet;
            }
            set
            {
                Set(ref visualStateDatasheet, value, nameof(VisualStateDatasheet));
            }
        }

        /// <summary>
        /// Get or sets displayed text on message panel
        /// </summary>
        public string MessagePanelDisplayText
        {
            get
            {
                return messagePanelDisplayText;
            }
            set
            {
                Set(ref messagePanelDisplayText, value, nameof(MessagePanelDisplayText));
            }
        }

        /// <summary>
        /// Get or sets visibility of message panel during process working
        /// </summary>
        public bool MessagePanelVisible
        {
            get
            {
                return messagePanelVisible;
            }
            set
            {
                Set(ref messagePanelVisible, value, nameof(MessagePanelVisible));
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Drag over command
        /// </summary>
        public ICommand DragOverCommand { get; set; }

        /// <summary>
        /// Drop files command
        /// </summary>
        public ICommand DropFilesCommand { get; set; }

        /// <summary>
        /// Add file context menu command
        /// </summary>
        public ICommand AddFileContextMenuCommand { get; set; }

        /// <summary>
        /// Edit file context menu command
        /// </summary>
        public ICommand EditFileContextMenuCommand { get; set; }

        /// <summary>
        /// Delete file context menu command
        /// </summary>
        public ICommand DeleteFileContextMenuCommand { get; set; }

        /// <summary>
        /// Open file context menu command
        /// </summary>
        public ICommand OpenFileContextMenuCommand { get; set; }

        /// <summary>
        /// File save as context menu command
        /// </summary>
        public ICommand FileSaveAsContextMenuCommand { get; set; }

        #endregion

        #region Protected methods

        protected abstract void ReleaseFile(string fileName, string caption);

        protected abstract void PopulateDataSource();

        protected abstract void EditFileCore(string caption);

        protected abstract void DeleteFileCore();

        #endregion

        #region Protected properties

        /// <summary>
        /// Gives derived classes the imported service for their own prompts and errors.
        /// </summary>
        protected IUserInteractionService UserInteractionService
        {
            get
            {
                return userInteractionService;
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Each Add raises CollectionChanged, so adding rows one at a time also refreshes the state
        /// and menu after every row. The RowDatasheet constructor reads parameters.FileName to
        /// choose an icon.
        /// </summary>
        protected void AddDatasheetFor(ItemLinkParameters parameters)
        {
            RowDatasheet rowDatasheet = new RowDatasheet(parameters, hyperlinkCommand);
            ItemsCollection.Add(rowDatasheet);
        }

        #endregion

        #region Commands

        /// <summary>
        /// External application feed hyperlink handler
        /// </summary>
        /// <param name="parameter"></param>
        private void OnHyperlinkCommand(object parameter)
        {
            // A null or non-ItemLinkParameters argument yields null here. FormatCommandParameter
            // always contains literal keys and so is never empty, so the check below only stops
            // the null case.
            string commandParameter = (parameter as ItemLinkParameters)?.FormatCommandParameter();
            if (string.IsNullOrEmpty(commandParameter))
                return;

            try
            {
                // The message call takes the string by ref, which is why it is held in a local.
                // Failures are logged and shown to the user, not rethrown.
                DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:OpenFileFromVault", ref commandParameter);
            }
            catch (Exception ex)
            {
                Logger.Debug(ex);
                userInteractionService.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Add file context menu command handler
        /// </summary>
        /// <param name="parameter"></param>
        protected virtual void OnAddFile(object parameter)
        {
            // Only one file can be picked. ShowDialog returns bool?, so the `true !=` test treats
            // both null and false as a cancel.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = false;
            dialog.Filter = Resources.FileDialogFilter_AllFiles;
            if (true != dialog.ShowDialog())
                return;

            // The caption drops folder and extension: C:\Temp\spec.pdf gives "spec". Drops keep
            // the extension instead.
            string dialogFileCaption = Path.GetFileNameWithoutExtension(dialog.FileName);

            MessagePanelVisible = true;
            MessagePanelDisplayText = Resources.DisplayText_Uploading;

            // A release failure is logged and shown; the finally block hides the panel either way.
            try
            {
                ReleaseFile(dialog.FileName, dialogFileCaption);
            }
            catch (Exception ex)
            {
                Logger.Debug(ex);
                userInteractionService.ShowErrorMessage(ex.Message);
                Logger.Debug($"Error on release {dialogFileCaption}: {ex.Message}");
            }
            finally
            {
                MessagePanelVisible = false;
            }

            // Runs whether or not the release succeeded, so the list is reloaded even after an
            // error.
            PopulateDataSource();
        }

        /// <summary>
        /// Edit file context menu command handler
        /// </summary>
        /// <param name="parameter"></param>
        private void OnEditFile(object parameter)
        {
            // With nothing selected, nothing happens. The current caption pre-fills the input box,
            // which writes the edited text back by ref and returns true only on confirm.
            // EditFileCore then runs even if the text is unchanged.
            if (SelectedItem == null)
                return;

            string caption = SelectedItem.Parameters.FileCaption;
            string dialogCaption = Resources.Dialog_Caption;
            string dialogPromtText = Resources.Dialog_PromtText;

            HelpWindowDecorator dialogHeader = new HelpWindowDecorator(Resources.Dialog_ServerName, string.Empty, Resources.Dialog_DataSheetEdit_Name);
            if (Utils.InputBox(dialogCaption, dialogPromtText, dialogHeader, ref caption))
                EditFileCore(caption);
        }

        /// <summary>
        /// Delete context menu command handler
        /// </summary>
        /// <param name="parameter"></param>
        private void OnDeleteFile(object parameter)
        {
            // The && short-circuits, so the confirmation prompt only appears when a row is
            // selected.
            if (SelectedItem != null && userInteractionService.ConfirmNoYes(Resources.Message_ConfirmDelete, Resources.Message_ConfirmDeleteCaption))
                DeleteFileCore();
        }

        /// <summary>
        /// Open file contex menu
        /// </summary>
        /// <param name="parameter"></param>
        private void OnOpenFile(object parameter)
        {
            // Same path as clicking a row's link; with no selection, null is passed and
            // OnHyperlinkCommand returns at once.
            OnHyperlinkCommand(SelectedItem?.Parameters);
        }

        /// <summary>
        /// Save as context menu command handler
        /// </summary>
        /// <param name="parameter"></param>
        private void OnFileSaveAs(object parameter)
        {
            if (SelectedItem == null)
                return;

            // The dialog is pre-filled with the stored file name. For "spec.pdf", DefaultExt
            // becomes ".pdf", which AddExtension appends when the user types a name without an
            // extension.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = Resources.FileDialogFilter_AllFiles;
            saveFileDialog.FileName = SelectedItem.Parameters.FileName;
            saveFileDialog.AddExtension = true;
            string fileExtension = Path.GetExtension(SelectedItem.Parameters.FileName);
            saveFileDialog.DefaultExt = fileExtension;

            if (true != saveFileDialog.ShowDialog())
                return;

            try
            {
                // Fetches the item by its GUID from the vault into the path the user chose; errors
                // are logged and shown.
                Utils.SaveFileFromVault(Vault, SelectedItem.Parameters.ItemGUID, saveFileDialog.FileName, fileExtension);
            }
            catch (Exception ex)
            {
                Logger.Debug(ex);
                userInteractionService.ShowErrorMessage(ex.Message);
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Visibility rules: AddFile needs permission only; Edit and Delete need permission and at
        /// least one row; Open, SaveAs and Separator need at least one row. Example: with
        /// permission and zero rows, only AddFile stays visible.
        /// </summary>
        protected void UpdateContextMenuState()
        {
            var keys = ItemsContextMenu.Keys.ToList();
            foreach (var key in keys)
            {
                switch (key)
                {
                    case ContextMenuType.AddFile:
                        ItemsContextMenu[key].Visibility = IsModifyPermission ? Visibility.Visible : Visibility.Collapsed;
                        break;

                    case ContextMenuType.Edit:
                    case ContextMenuType.Delete:
                        ItemsContextMenu[key].Visibility = IsModifyPermission && ItemsCollection.Any() ? Visibility.Visible : Visibility.Collapsed;
                        break;

                    case ContextMenuType.Open:
                    case ContextMenuType.SaveAs:
                    case ContextMenuType.Separator:
                        ItemsContextMenu[key].Visibility = ItemsCollection.Any() ? Visibility.Visible : Visibility.Collapsed;
                        break;
                }
            }
        }

        protected virtual void OnItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The cast holds because only ItemsCollection is subscribed. Overrides that skip the
            // base call leave the visual state and menu stale.
            VisualStateDatasheet = ((ObservableCollectionEx<RowDatasheet>)sender).Any() ? DatasheetStates.DragAndDrop : DatasheetStates.DragAndDropEmpty;
            UpdateContextMenuState();
        }

        #endregion

        #region Commands

        /// <summary>
        /// Drop files command handler
        /// </summary>
        /// <param name="parameter"></param>
        private async void OnDropFiles(object parameter)
        {
            // Returns early when the argument is not a DragEventArgs or when modify permission is
            // missing.
            var args = parameter as DragEventArgs;
            if (null == args || !IsModifyPermission)
                return;

            List<string> fileNames = null;
            // A valid URL in the drop data takes priority, and the file list stays null. Otherwise
            // droppedUrl is reset to null, so DropFilesCore takes the file branch even when a
            // non-URL string was read.
            string droppedUrl = Utils.ReadUrlFromDragDropData(args.Data);
            if (string.IsNullOrEmpty(droppedUrl) || !Utils.IsURL(droppedUrl))
            {
                droppedUrl = null;

                //Do not allow drop if data is different that from external device or it can not get that data for exception purposes
                if (!args.Data.GetDataPresent(DataFormats.FileDrop) || !Utils.GetDragFiles(args, out fileNames))
                    return;
            }

            // DropFilesCore is async void, so this await finishes when DropFilesCore reaches its
            // first await, not when the upload ends.
            await uiDispatcher.InvokeAsync(() => { DropFilesCore(droppedUrl, fileNames); }, DispatcherPriority.Background);
        }

        /// <summary>
        /// Flags an empty download result as downloadError, and reports it only after the panel is
        /// hidden. The caption is the text after the last backslash: C:\Temp\spec.pdf gives
        /// "spec.pdf". With no backslash, LastIndexOf returns -1, +1 gives 0, and the whole name is
        /// used.
        /// </summary>
        private async void DropFilesCore(string droppedUrl, IEnumerable<string> fileNames)
        {
            MessagePanelDisplayText = Resources.DisplayText_Uploading;
            MessagePanelVisible = true;

            bool downloadError = false;

            try
            {
                if (!string.IsNullOrEmpty(droppedUrl))
                {
                    string fileName = await Utils.DownloadDatasheetFile(droppedUrl);
                    if (!string.IsNullOrEmpty(fileName))
                        ReleaseFile(fileName, fileName.Substring(fileName.LastIndexOf('\\') + 1));
                    else
                        downloadError = true;
                }
                else if (fileNames != null)
                {
                    // Files are released one by one inside the try block; the first exception ends
                    // the loop, and the files after it are not released.
                    foreach (string fileName in fileNames)
                        ReleaseFile(fileName, fileName.Substring(fileName.LastIndexOf('\\') + 1));
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex);
                userInteractionService.ShowErrorMessage(ex.Message);
            }
            finally
            {
                MessagePanelVisible = false;
            }

            if (downloadError)
                userInteractionService.ShowInformationMessage(Resources.Message_CanNotFindDatasheetWithThisURL);

            // Runs after success, failure or a failed download alike, so the rows always reflect
            // the server after a drop.
            PopulateDataSource();
        }

        /// <summary>
        /// Drag over command handler
        /// </summary>
        /// <param name="parameter"></param>
        private void OnDragOver(object parameter)
        {
            // Copy is shown only with modify permission, otherwise None. Handled is set in both
            // cases.
            var args = parameter as DragEventArgs;
            if (args == null)
                return;

            if (IsModifyPermission)
                args.Effects = DragDropEffects.Copy;
            else
                args.Effects = DragDropEffects.None;

            args.Handled = true;
        }

        #endregion
    }
}
