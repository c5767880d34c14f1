using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Microsoft.Win32;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Utils.Tasks;
using VaultExplorer.Common.Wpf.ViewModels;
using VaultExplorer.Common.Wpf.Views;

namespace Plugins.PartRequests.Wpf
{
    /// <summary>
    /// Handles commands of Part Request Properties dialog.
    /// </summary>
    public class PartRequestPropertiesViewModel : PartRequestTaskItem, IDataErrorInfo
    {
        /// <summary>
        /// Original part request.
        /// </summary>
        private readonly PartRequestTaskItem request;
        /// <summary>
        /// Data provider of part requests.
        /// </summary>
        private readonly IPartRequestDataProvider dataProvider;

        [Import]
        private IUserInteractionService userInteractionService;

        [Import]
        private IComponentCompositionService compositionService;

        /// <summary>
        /// Monitor for Parameters.
        /// </summary>
        readonly BusyMonitor parametersBusyMonitor = new BusyMonitor();
        /// <summary>
        /// Monitor for closing dialog.
        /// </summary>
        readonly BusyMonitor closingBusyMonitor = new BusyMonitor();

        /// <summary>
        /// Attachments of part request.
        /// </summary>
        public ObservableCollection<StringItemWithID> Attachments { get; } = new ObservableCollection<StringItemWithID>();
        /// <summary>
        /// Parts of part request.
        /// </summary>
        public ObservableCollection<StringItemWithID> Parts { get; } = new ObservableCollection<StringItemWithID>();
        /// <summary>
        /// Parameters of part request.
        /// </summary>
        public ObservableCollection<StringItemWithID> Parameters { get; } = new ObservableCollection<StringItemWithID>();

        /// <summary>
        /// Allowed component types (combo-box).
        /// </summary>
        public ObservableCollection<StringItemWithID> AllowedComponentTypes { get; } = new ObservableCollection<StringItemWithID>();
        /// <summary>
        /// Allowed assigns (combo-box).
        /// </summary>
        public ObservableCollection<StringItemWithID> AllowedAssigns { get; } = new ObservableCollection<StringItemWithID>();
        /// <summary>
        /// Allowed states (combo-box).
        /// </summary>
        public ObservableCollection<StringItemWithID> AllowedStates { get; } = new ObservableCollection<StringItemWithID>();

        public PartRequestPropertiesViewModel(PartRequestTaskItem request, IPartRequestDataProvider dataProvider, bool isNew)
            : base()
        {
            this.dataProvider = dataProvider;
            this.request = request;
            this.IsNew = isNew;

            // The view model edits a copy of the request's fields, so cancelling the dialog leaves
            // the original item untouched until CopyTo is called.
            CopyFrom(request); // clone editable data

            LoadedCommand = new RelayCommand<object>(DoLoaded);
            // Apply does no work of its own; its only job is to be disabled while IsValidState
            // fails, which blocks closing the dialog with a missing manufacturer, empty part
            // numbers or duplicate parameter names.
            ApplyCommand = new RelayCommand<object>(_ => { /*do nothing; just close window*/ }, IsValidState);
            SaveAttachmentCommand = new RelayCommand<StringItemWithID>(DoSaveAttachment);
            AddAttachmentCommand = new RelayCommand<object>(DoAddAttachment);
            // Remove commands are enabled only while something is selected, so the Do*Remove
            // handlers can assume a non-null selection when run through the command.
            RemoveAttachmentCommand = new RelayCommand<object>(DoRemoveAttachment, _ => SelectedAttachment != null);
            AddPartCommand = new RelayCommand<object>(DoAddPart);
            RemovePartCommand = new RelayCommand<object>(DoRemovePart, _ => SelectedPart != null);
            AddParameterCommand = new RelayCommand<object>(DoAddParameter);
            RemoveParameterCommand = new RelayCommand<object>(DoRemoveParameter, _ => SelectedParameter != null);
        }

        private string title;
        /// <summary>
        /// Title (caption) of part request properties dialog.
        /// </summary>
        public string Title
        {
            get { return title; }
            set
            {
                this.Set(ref this.title, value, nameof(Title));
            }
        }

        /// <summary>
        /// RequestId formatted as text.
        /// </summary>
        public string RequestIdText => IsNew ? Properties.Resources.Text_Auto : RequestId.ToString();

        private StringItemWithID selectedAttachment;
        /// <summary>
        /// Currently selected standard file.
        /// </summary>
        /// <remarks>Might be null if there are no standard files OR an user has not selected anything yet.</remarks>
        public StringItemWithID SelectedAttachment
        {
            get { return selectedAttachment; }
            set { Set(ref selectedAttachment, value, nameof(SelectedAttachment)); }
        }

        private StringItemWithID selectedPart;
        /// <summary>
        /// Currently selected standard part item.
        /// </summary>
        /// <remarks>Might be null if there are no standard parts OR an user has not selected anything yet.</remarks>
        public StringItemWithID SelectedPart
        {
            get { return selectedPart; }
            set { Set(ref selectedPart, value, nameof(SelectedPart)); }
        }

        private StringItemWithID selectedParameter;
        /// <summary>
        /// Currently selected parameter.
        /// </summary>
        /// <remarks>Might be null if there are no parameters OR an user has not selected anything yet.</remarks>
        public StringItemWithID SelectedParameter
        {
            get { return selectedParameter; }
            // Every selection change sweeps away blank parameters, so a row added and left empty
            // disappears as soon as the user moves to another row.
            set { SetAndRun(ref selectedParameter, value, ClearEmptyParameters); }
        }

        /// <summary>
        /// RequiredToDate as DateTime object, null if there is an issue with RequiredToDate parameter.
        /// </summary>
        public DateTime? RequiredByDate
        {
            // Convert.ToDateTime parses with the current culture; the value is normally round-trip
            // "O" text written by the setter below, and .Date drops the time so the date picker
            // shows a whole day.
            get { return string.IsNullOrWhiteSpace(RequiredToDate) ? (DateTime?)null : Convert.ToDateTime(RequiredToDate).Date; }
            // Clearing the date stores an empty string rather than null, which the getter reads
            // back as no date.
            set { RequiredToDate = value.HasValue ? value.Value.ToString("O") : string.Empty; }
        }

        /// <summary>
        /// Command executed when UI is loaded.
        /// </summary>
        public ICommand LoadedCommand { get; }
        /// <summary>
        /// Command executed when user clicks the Apply button.
        /// </summary>
        public ICommand ApplyCommand { get; }
        /// <summary>
        /// Command executed when user clicks the SaveAttachment button.
        /// </summary>
        public ICommand SaveAttachmentCommand { get; }
        /// <summary>
        /// Command executed when user clicks the AddAttachment button.
        /// </summary>
        public ICommand AddAttachmentCommand { get; }
        /// <summary>
        /// Command executed when user clicks the RemoveAttachment button.
        /// </summary>
        public ICommand RemoveAttachmentCommand { get; }
        /// <summary>
        /// Command executed when user clicks the AddPart button.
        /// </summary>
        public ICommand AddPartCommand { get; }
        /// <summary>
        /// Command executed when user clicks the RemovePart button.
        /// </summary>
        public ICommand RemovePartCommand { get; }
        /// <summary>
        /// Command executed when user clicks the AddParameter button.
        /// </summary>
        public ICommand AddParameterCommand { get; }
        /// <summary>
        /// Command executed when user clicks the RemoveParameter button.
        /// </summary>
        public ICommand RemoveParameterCommand { get; }

        /// <summary>
        /// Is it a new request.
        /// </summary>
        public bool IsNew { get; }

        /// <summary>
        /// Currently selected ComponentType.
        /// </summary>
        public StringItemWithID SelectedComponentType { get; private set; }
        /// <summary>
        /// Currently selected assignee.
        /// </summary>
        public StringItemWithID SelectedAssignee { get; private set; }
        /// <summary>
        /// Currently selected state.
        /// </summary>
        public StringItemWithID SelectedState { get; private set; }

        /// <summary>
        /// Checks whether any async action has finished or aborted.
        /// </summary>
        public bool CanClose => !closingBusyMonitor.IsBusy;

        /// <summary>
        /// IDs of pending (not uploaded yet) attachments received from external suppliers.
        /// </summary>
        public IList<string> PendingAttachmentsFromSuppliers { get; set; }

        /// <summary>
        /// Updates comboboxes.
        /// </summary>
        public void ResetSelectedItems()
        {
            HandleSelectedComboProperty(nameof(ComponentTypeGuid));
            HandleSelectedComboProperty(nameof(Assignee));
            HandleSelectedComboProperty(nameof(State));
        }

        /// <summary>
        /// Checks whether there are parameters with the same IDs.
        /// </summary>
        /// <returns>An error message or null if there are no errors.</returns>
        internal string ValidateUniqueParameters()
        {
            // Grouping uses the default case-sensitive string comparison, so "Res" and "res" pass
            // here even though ValidateNewItemValue rejects them while typing.
            string[] nonUnique = Parameters
                .GroupBy(parameter => parameter.ID)
                .Where(sameParams => sameParams.Count() > 1)
                .Select(sameParams => sameParams.Key)
                .ToArray();

            if (!nonUnique.Any())
                return null;

            // Each duplicate ID is listed once on its own line, e.g. two "Value" rows and two
            // "Tol" rows give " - Value" and " - Tol".
            return string.Format(Properties.Resources.ErrorMsg_NonUniqueParameters, string.Join(Environment.NewLine, nonUnique.Select(p => @" - " + p)));
        }

        /// <summary>
        /// Validates a value being typed in a parameter's field.
        /// </summary>
        /// <param name="item">Item (parameter) being edited.</param>
        /// <param name="property">Name of property being edited ("Item" or "ID").</param>
        /// <param name="newValue">A value being typed.</param>
        /// <returns>An error message or null if there are no errors.</returns>
        internal string ValidateNewItemValue(StringItemWithID item, string property, string newValue)
        {
            // Only the ID column is checked, and a blank ID is allowed while typing; blank rows
            // are removed later by ClearEmptyParameters.
            if (property != nameof(StringItemWithID.ID) || string.IsNullOrWhiteSpace(newValue))
                return null;

            // The edited item itself is excluded so its current value does not count as a clash
            // with itself.
            int matchingIdsNo = Parameters.Where(p => p != item && string.Equals(p.ID, newValue, StringComparison.InvariantCultureIgnoreCase)).Count();

            if (matchingIdsNo < 1)
                return null;

            return string.Format(Properties.Resources.ErrorMsg_NonUniqueParameters, @" - " + newValue);
        }

        #region IDataErrorInfo members

        /// <summary>
        /// Only per-property errors are reported; the object-level error is always null.
        /// </summary>
        string IDataErrorInfo.Error => null;

        string IDataErrorInfo.this[string propertyName] => ValidateProperty(propertyName);

        /// <summary>
        /// Checks whether validated values (Parameter, PN) are valid.
        /// </summary>
        private bool IsValidState(object o)
        {
            // Only Manufacturer and ManufacturerPartNumbers are required; other fields may be left
            // empty.
            return ValidateProperty(nameof(Manufacturer)) == null &&
                   ValidateProperty(nameof(ManufacturerPartNumbers)) == null &&
                   ValidateUniqueParameters() == null;
        }

        /// <summary>
        /// Validates the specified property and returns an error message.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>An error message (NULL if the state of the specified property is valid).</returns>
        private string ValidateProperty(string propertyName)
        {
            string empty = GetEmptyRequiredProperty(propertyName);
            if (empty != null)
                return string.Format(Properties.Resources.ErrorMsg_PleaseEnterFieldValue, PartRequestPropertyToLabelMapper.GetResourceString(propertyName));

            return null;
        }

        /// <summary>
        /// Checks that the specified property should be filled in.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>The property name or NULL.</returns>
        private string GetEmptyRequiredProperty(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(Manufacturer):
                {
                    if (string.IsNullOrWhiteSpace(Manufacturer))
                        return propertyName;
                    break;
                }
                case nameof(ManufacturerPartNumbers):
                {
                    if (string.IsNullOrWhiteSpace(ManufacturerPartNumbers))
                        return propertyName;

                    break;
                }
            }

            return null;
        }
        #endregion

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // Runs after the base notification so that a change to ComponentTypeGuid, Assignee or
            // State also refreshes the matching combo-box selection.
            HandleSelectedComboProperty(propertyName);
        }

        public override void CopyTo(TaskItem targetItem)
        {
            base.CopyTo(targetItem);

            // normalize the date format
            var dummy = RequiredByDate; RequiredByDate = dummy;

            PartRequestTaskItem target = (PartRequestTaskItem)targetItem;
            target.RequiredToDate = RequiredToDate; // just in-case
        }

        /// <summary>
        /// Handle combo-boxes.
        /// </summary>
        /// <param name="propertyName">The name of changed property.</param>
        private void HandleSelectedComboProperty(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(ComponentTypeGuid):
                    // Component types are matched by GUID ignoring case, while assignees and
                    // states are matched by their display text.
                    SelectedComponentType = AllowedComponentTypes.FirstOrDefault(i => string.Equals(i.ID, ComponentTypeGuid, StringComparison.OrdinalIgnoreCase));
                    if (!string.IsNullOrWhiteSpace(SelectedComponentType?.Item))
                        ComponentTypeHrid = SelectedComponentType.Item; // to fix broken require workflow
                    break;

                case nameof(Assignee):
                    SelectedAssignee = AllowedAssigns.FirstOrDefault(i => string.Equals(i.Item, Assignee, StringComparison.OrdinalIgnoreCase));
                    break;

                case nameof(State):
                    SelectedState = AllowedStates.FirstOrDefault(i => string.Equals(i.Item, State, StringComparison.OrdinalIgnoreCase));
                    break;
            }
        }

        /// <summary>
        /// Executes when UI is loaded.
        /// </summary>
        /// <param name="obj">NULL.</param>
        private void DoLoaded(object obj)
        {
            // Nothing is shown when there are no supplier attachments waiting, so the dialog opens
            // without the wait window.
            if (PendingAttachmentsFromSuppliers == null || !PendingAttachmentsFromSuppliers.Any())
                return;

            // While the busy block is open CanClose is false, which stops the dialog from closing
            // in the middle of the upload.
            using (closingBusyMonitor.DeclareBusyBlock())
            {
                // Supplier attachments already have their own URLs, so the wrapper hands download
                // URLs back unchanged and passes everything else to the main provider.
                var dataProvider = new PreparedAttachmentsDataProvider(this.dataProvider);
                var uploadPendingAttachments = new AttachmentsFromSuppliersUploadManager(dataProvider, PendingAttachmentsFromSuppliers);
                // The upload manager gets its MEF imports here because it is created with new
                // rather than by the container.
                compositionService.SatisfyImportsOnce(uploadPendingAttachments);

                TaskScheduler ui = TaskScheduler.FromCurrentSynchronizationContext();
                // The continuation runs on the UI scheduler because it adds items to an
                // ObservableCollection that is bound to the view.
                uploadPendingAttachments.AsyncTask.ContinueWith(UploadAttachmentsTaskCompleted, ui);

                var dialog = new PleaseWaitView(uploadPendingAttachments);
                dialog.Title = Properties.Resources.Text_PreparedAttachments;
                // ShowDialog blocks until the wait window closes, so the busy block stays open for
                // the whole transfer.
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Executes when user clicks Save an attachment button.
        /// </summary>
        /// <param name="item">An attachment to save.</param>
        private void DoSaveAttachment(StringItemWithID item)
        {
            // An attachment without an ID has nothing stored on the server to download, so nothing
            // is done.
            if (string.IsNullOrEmpty(item?.ID))
                return;

            var saveDialog = new SaveFileDialog() { FileName = item.Item };
            if (saveDialog.ShowDialog() == true)
            {
                using (closingBusyMonitor.DeclareBusyBlock())
                {
                    // The download request is passed as one "id|localPath" string per file.
                    var downloadTask = new AttachmentsDownloadManager(dataProvider, new[] { string.Join("|", item.ID, saveDialog.FileName) });

                    TaskScheduler ui = TaskScheduler.FromCurrentSynchronizationContext();
                    downloadTask.AsyncTask.ContinueWith(DownloadAttachmentTaskCompleted, ui);

                    var dialog = new PleaseWaitView(downloadTask);
                    dialog.Title = Properties.Resources.Text_DownloadAttachment;
                    dialog.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Executed when a download task has completed.
        /// </summary>
        /// <param name="task">A task with data to handle.</param>
        private void DownloadAttachmentTaskCompleted(Task<IList<StringItemWithID>> task)
        {
            try
            {
                // Reading Result rethrows any task failure, wrapped in an AggregateException, so
                // it reaches the filter below; the downloaded value is not used.
                var newFile = task.Result; // see https://msdn.microsoft.com/en-us/library/dd997415%28v=vs.110%29.aspx
            }
            catch (Exception ex) when (HandledCommonTaskExceptions(ex))
            {
                Logger.Debug(ex);
                Logger.Debug("Save attachment action is failed!");
            }
        }

        /// <summary>
        /// Executes when user clicks Add an attachment button.
        /// </summary>
        /// <param name="obj">NULL.</param>
        private void DoAddAttachment(object obj)
        {
            // Several files can be chosen at once, and one upload task handles all of them.
            var openDialog = new OpenFileDialog() { Multiselect = true };
            if (openDialog.ShowDialog() == true)
            {
                using (closingBusyMonitor.DeclareBusyBlock())
                {
                    var uploadTask = new AttachmentsUploadManager(dataProvider, openDialog.FileNames);

                    TaskScheduler ui = TaskScheduler.FromCurrentSynchronizationContext();
                    uploadTask.AsyncTask.ContinueWith(UploadAttachmentsTaskCompleted, ui);

                    var dialog = new PleaseWaitView(uploadTask);
                    dialog.Title = Properties.Resources.Text_UploadAttachments;
                    dialog.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Executed when an upload task has completed.
        /// </summary>
        /// <param name="getItemsTask">A task with data to handle.</param>
        private void UploadAttachmentsTaskCompleted(Task<IList<StringItemWithID>> getItemsTask)
        {
            try
            {
                // Result rethrows a failed or cancelled upload so that HandledCommonTaskExceptions
                // can report it instead of it going unobserved.
                var newFiles = getItemsTask.Result; // see https://msdn.microsoft.com/en-us/library/dd997415%28v=vs.110%29.aspx

                foreach (var newFile in newFiles)
                {
                    Attachments.Add(newFile);
                }
                Logger.Debug($"Added new {newFiles.Count} attachment(s).");
            }
            catch (Exception ex) when (HandledCommonTaskExceptions(ex))
            {
                Logger.Debug(ex);
                Logger.Debug("Unexpected error occured on add attachments action!");
            }
        }

        /// <summary>
        /// Executes when user clicks Remove attachments button.
        /// </summary>
        /// <param name="obj">NULL.</param>
        private void DoRemoveAttachment(object obj)
        {
            Attachments.Remove(SelectedAttachment);
            // After a removal the selection moves to the first remaining item, or to null when the
            // list is empty, which disables the Remove button.
            SelectedAttachment = Attachments.FirstOrDefault();
        }

        /// <summary>
        /// Executes when user clicks Add a part button.
        /// </summary>
        /// <param name="obj">NULL.</param>
        private void DoAddPart(object obj)
        {
            // The browser result is enumerated twice, once by Any and once by the loop.
            IEnumerable<StringItemWithID> foundparts = dataProvider.BrowsePartItems();
            if (!foundparts.Any())
                return;

            foreach (var item in foundparts)
            {
                // Parts already in the list are skipped by exact, case-sensitive ID match, so
                // browsing the same part again does not add a duplicate.
                if (!Parts.Any(p => p.ID == item.ID))
                    Parts.Add(item);
            }
        }

        /// <summary>
        /// Executes when user clicks Remove a part button.
        /// </summary>
        /// <param name="obj">NULL.</param>
        private void DoRemovePart(object obj)
        {
            Parts.Remove(SelectedPart);
            SelectedPart = Parts.FirstOrDefault();
        }

        /// <summary>
        /// Executes when the selected parameter changes.
        /// </summary>
        private void ClearEmptyParameters()
        {
            // Skipped while DoAddParameter selects its new blank row; otherwise the sweep would
            // delete the row it just added.
            if (parametersBusyMonitor.IsBusy)
                return;

            // find and remove empty (new) parameters if any
            var newParameters = Parameters.Where(p => string.IsNullOrWhiteSpace(p.ID) && string.IsNullOrWhiteSpace(p.Item)).ToArray();
            // A row counts as empty only when both its name and its value are blank; a row with
            // either one filled in is kept.
            for (int i = newParameters.Length - 1; i >= 0; i--)
            {
                Parameters.Remove(newParameters[i]);
            }

            // The last remaining parameter is selected again if the removed blank row had been the
            // current selection.
            if (SelectedParameter == null && Parameters.Any())
                SelectedParameter = Parameters.Last();
        }

        /// <summary>
        /// Executes when user clicks Add a parameter button.
        /// </summary>
        /// <param name="obj">NULL.</param>
        private void DoAddParameter(object obj)
        {
            // Earlier blank rows are cleared first, so at most one unfilled parameter exists at a
            // time.
            ClearEmptyParameters();

            var selected = new StringItemWithID(string.Empty, string.Empty)
            {
                Tag = Helpers.NewGuidUpperString()
            };
            Parameters.Add(selected);

            // setup selection
            using (parametersBusyMonitor.DeclareBusyBlock())
            {
                SelectedParameter = selected;
            }
        }

        /// <summary>
        /// Executes when user clicks Remove a parameter button.
        /// </summary>
        /// <param name="obj">NULL.</param>
        private void DoRemoveParameter(object obj)
        {
            Parameters.Remove(SelectedParameter);
            // Setting the selection here also runs ClearEmptyParameters, because this goes through
            // the SelectedParameter setter.
            SelectedParameter = Parameters.FirstOrDefault();
        }

        /// <summary>
        /// Handles common task exceptions.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <returns>True if the exception has been handled.</returns>
        private bool HandledCommonTaskExceptions(Exception ex)
        {
            // Cancellation is handled without showing any message.
            if (ex is TaskCanceledException || ex is OperationCanceledException)
                return true;

            AggregateException aggr = ex as AggregateException;
            if (aggr != null)
            {
                // A flattened aggregate is reduced to its innermost exception so the user sees the
                // real cause; an inner cancellation shows no message.
                var baseException = aggr.Flatten()?.GetBaseException();
                if (!(baseException is OperationCanceledException))
                    userInteractionService.ShowErrorMessage(baseException?.Message ?? aggr.Message);
                return true;
            }

            // Every other exception is reported too and the method still returns true, so the
            // when-filter always catches the exception and nothing is rethrown from a
            // continuation.
            Logger.Debug("Unexpected error occured on add attachments action:" + ex.Message);
            userInteractionService.ShowErrorMessage(ex.Message);
            return true;
        }

        #region Supporting class(es)

        /// <summary>
        /// Internal data provider for prepared temp attachments.
        /// </summary>
        private class PreparedAttachmentsDataProvider : IPartRequestDataProvider
        {
            /// <summary>
            /// Main data provider.
            /// </summary>
            private readonly IPartRequestDataProvider mainDataProvider;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="main">Data provider.</param>
            public PreparedAttachmentsDataProvider(IPartRequestDataProvider main)
            {
                this.mainDataProvider = main;
            }

            /// <summary>
            /// Not supported for prepared attachments.
            /// </summary>
            /// <returns>Never returns.</returns>
            public IEnumerable<StringItemWithID> BrowsePartItems()
            {
                // Browsing parts is only used by the dialog's own provider and has no meaning for
                // prepared attachments.
                throw new InvalidOperationException();
            }

            /// <summary>
            /// Builds URL for BeginUploadAttachment.
            /// </summary>
            /// <returns>URL.</returns>
            public string GetBeginUploadAttachmentURL()
            {
                return this.mainDataProvider.GetBeginUploadAttachmentURL();
            }

            /// <summary>
            /// Gets current session handle string.
            /// </summary>
            /// <returns>Current session handle or NULL.</returns>
            public string GetCurrentSessionHandle()
            {
                return this.mainDataProvider.GetCurrentSessionHandle();
            }

            /// <summary>
            /// Generates DownloadAttachment (Get) URL for specified attachment.
            /// </summary>
            /// <param name="attachmentUrl">Relative URL of attachment.</param>
            /// <returns>Url or null if parameters are invalid.</returns>
            public string GetDownloadAttachmentURL(string attachmentUrl)
            {
                // Supplier attachment URLs are already complete, so they are returned as they are
                // instead of being built from the main provider.
                return attachmentUrl; // the same
            }

            /// <summary>
            /// Builds URL for UploadAttachment.
            /// </summary>
            /// <returns>URL.</returns>
            public string GetUploadAttachmentURL()
            {
                return this.mainDataProvider.GetUploadAttachmentURL();
            }
        }
        #endregion
    }
}
