/*
 * Drives the printer and page-range block of the print preview: the printer list, start and stop
 * pages, copies and the range choice, each written to the repository through SetAndRun. Range
 * changes are broadcast as preview-range messages. Initialize fills the printer list with the
 * default printer, plus the selected one if it is a different instance, and LoadPrintersCommand
 * replaces it with all installed printers. While the repository reports an out job's first run,
 * the page bounds and the page count read as 1. Page-regenerated and reset-range messages
 * registered in SubscribeMessenger keep the range in step with the document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Common.Dialogs.Properties;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Messages;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Validation;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels
{
    public class PrinterAndPresetsSettingsViewModel : BaseSettingsBlockViewModel<PrintersSettings>
    {
        /// <summary>
        /// Shown for StartPage, StopPage and PageCount while IsOutJobFirstRun is true.
        /// </summary>
        private const int DefaultPageCount = 1;

        private ICommand printerSettingsCommand;
        private ICommand setAsDefaultCommand;
        private ICommand addPrinterCommand;
        private ICommand printToFileCommand;
        private ICommand loadPrintersCommand;
        /// <summary>
        /// Makes InitializeDefaultPrinter run only once per instance.
        /// </summary>
        private bool isDefaultPrinterInitialized;

        public ObservableCollectionEx<Printer> PrintersCollection { get; } = new();

        public PrinterAndPresetsSettingsViewModel(
           PrintersSettings model,
           IPrintSettingsRepository repository,
           IPrintPreviewViewModelFactory factory) : base(model, repository, factory)
        {
            // Decides whether the Current choice is offered at all.
            var currentPageSupported = Repository.CurrentPageSupported();

            // Keys are the localized labels shown to the user. Values are the ranges stored in the
            // model.
            PagesRanges = new Dictionary<string, PrintRange>();

            PagesRanges.Add(Resources.PrintPreviewDialog_PrinterAndPresetsSettings_PrintRangeAllPages, PrintRange.AllPages);
            if (currentPageSupported)
                PagesRanges.Add(Resources.PrintPreviewDialog_PrinterAndPresetsSettings_PrintRangeCurrent, PrintRange.Current);
            PagesRanges.Add(Resources.PrintPreviewDialog_PrinterAndPresetsSettings_PrintRangeFrom, PrintRange.Range);
        }

        /// <summary>
        /// Gets the printer settings command.
        /// </summary>
        /// <value>The printer settings command.</value>
        public ICommand PrinterSettingsCommand
        {
            // Each command is created on first access and then cached. This one can run only while
            // a printer is selected.
            get { return printerSettingsCommand ?? (printerSettingsCommand = new SimpleCommand(
                () => ShowPrinterSettings(), 
                () => SelectedPrinter != null)); }
        }

        /// <summary>
        /// Gets the set as default command.
        /// </summary>
        /// <value>The set as default command.</value>
        public ICommand SetAsDefaultCommand
        {
            get { return setAsDefaultCommand ?? (setAsDefaultCommand = new SimpleCommand(
                () => SetPrinterAsDefault(),
                () => SelectedPrinter != null)); }
        }
        
        /// <summary>
        /// Gets the Add printer on Fly command.
        /// </summary>
        /// <value>The add printer command.</value>
        public ICommand AddPrinterCommand
        {
            // Adding a printer needs no selection, so this command has no CanExecute condition.
            get { return addPrinterCommand ?? (addPrinterCommand = new SimpleCommand(() => Repository.AddPrinter())); }
        }

        /// <summary>
        /// Gets the Print to File command.
        /// </summary>
        /// <value>The print to file command.</value>
        public ICommand PrintToFileCommand
        {
            get
            {
                return printToFileCommand ?? (printToFileCommand = new SimpleCommand(() => Repository.PrintToFile(), () => SelectedPrinter != null));
            }
        }

        public ICommand LoadPrintersCommand
        {
            get
            {
                return loadPrintersCommand ?? (loadPrintersCommand = new SimpleCommand(() => LoadPrinters()));
            }
        }

        

        [LessOrEqualThanTo("StopPage")]
        [ShouldBePositiveInteger]
        public int StartPage
        {
            get
            {
                if (Repository.IsOutJobFirstRun())
                    return DefaultPageCount;

                // While the range is Current the model holds the sheet range stored by
                // SetCurrentSheet.
                return Model.StartPage;
            }
            set
            {
                if (!SetAndRun(model => model.StartPage, value, Repository.SetStartPage))
                    return;

                // The other bound is raised as well because each bound's validation attribute
                // refers to the other one.
                RaisePropertyChanged(nameof(StopPage));
                // Tells the preview that the printed range moved.
                Factory.Messenger.Send(new PreviewRangeChangedMessage(this));
            } 
        }

        [LessOrEqualThanPageCount(nameof(PageCount))] 
        [MoreOrEqualThan(nameof(StartPage))]
        [ShouldBePositiveInteger]
        public int StopPage
        {
            get
            {
                if (Repository.IsOutJobFirstRun())
                    return DefaultPageCount;

                return Model.StopPage;
            }
            set
            {
                if (!SetAndRun(model => model.StopPage, value, Repository.SetStopPage))
                    return;

                RaisePropertyChanged(nameof(StartPage));
                Factory.Messenger.Send(new PreviewRangeChangedMessage(this));
            }
        }

        [ShouldBePositiveInteger]
        public int Copies
        {
            get { return Model.Copies; }
            set
            {
                // Unlike the page bounds, a copies change sends no message.
                SetAndRun(model => model.Copies, value, Repository.SetCopies);
            }
        }

        public PrintRange PagesRange
        {
            get
            {
                return Model.PrintRange;
            }
            set
            {
                // Read before SetAndRun overwrites the model's range.
                var wasCurrent = Model.PrintRange == PrintRange.Current;
                if (SetAndRun(model => model.PrintRange, value, Repository.SetPrintRange))
                {
                    // Moving from Current to Range widens the bounds to the whole document. For
                    // example, with 12 pages StartPage becomes 1 and StopPage 12. From AllPages
                    // the existing bounds are kept.
                    if (value == PrintRange.Range & wasCurrent)
                    {
                        StartPage = 1;
                        StopPage = PageCount;
                    }
                    // Current copies the repository's sheet range into the bounds, and each of
                    // those setters sends its own range message too.
                    if (value == PrintRange.Current)
                        SetCurrentSheet();
                    Factory.Messenger.Send(new PreviewRangeChangedMessage(this));

                    // With AllPages this resets the bounds to 1 and the page count. In every case
                    // the view is told to re-read them.
                    SetStopPageIfRequired();
                }
                
                // Raised even when SetAndRun reports no change.
                OnPropertyChanged(nameof(IsAllPages));
            }
        }

        public Dictionary<string, PrintRange> PagesRanges { get; }

        public bool IsAllPages => Model.PrintRange == PrintRange.AllPages;

        /// <summary>
        /// Asks the repository each time it is read, so it follows page regeneration.
        /// </summary>
        public int PageCount => Repository.IsOutJobFirstRun() ? DefaultPageCount : Repository.GetPagesCount();

        public Printer SelectedPrinter {
            get { return Model.Printer; }

            set
            {
                SetAndRun(model => model.Printer, value, Repository.SetPrinter);
            }
        }

        public override void Initialize()
        {
            InitializeDefaultPrinter();
        }

        protected override void SubscribeMessenger()
        {
            base.SubscribeMessenger();
            // The null-conditional calls skip registration when there is no factory or no
            // messenger.
            Factory?.Messenger?.Register<PagesRegeneratedMessage>(this, OnPagesRegeneratedMessageNotificationMessage);
            Factory?.Messenger?.Register<ResetPrintRangeSettingsMessage>(this, OnResetPrintRangeSettingsMessage);
        }

        private void OnResetPrintRangeSettingsMessage(ResetPrintRangeSettingsMessage message)
        {
            // Goes straight to the repository rather than through SetAndRun, and raises no
            // property change.
            if (Model.PrintRange == PrintRange.Current) Repository.SetPrintRange(PrintRange.AllPages);
        }

        protected override void UnsubscribeMessenger()
        {
            // Unregisters in the reverse order of SubscribeMessenger, then lets the base class
            // clean up.
            Factory?.Messenger?.Unregister<ResetPrintRangeSettingsMessage>(this, OnResetPrintRangeSettingsMessage);
            Factory?.Messenger?.Unregister<PagesRegeneratedMessage>(this, OnPagesRegeneratedMessageNotificationMessage);
            base.UnsubscribeMessenger();
        }

        private void OnPagesRegeneratedMessageNotificationMessage(PagesRegeneratedMessage message)
        {
            SetStopPageIfRequired();
        }

        private void SetStopPageIfRequired()
        {
            // During an out job's first run the stored bounds are left alone. Only the view is
            // refreshed, and it reads 1 from the getters.
            if (Repository.IsOutJobFirstRun())
            {
                OnPropertyChanged(nameof(StartPage));
                OnPropertyChanged(nameof(StopPage));
            }
            else if (Model.PrintRange == PrintRange.AllPages)
            {
                // For AllPages the bounds follow the document. After regeneration to 8 pages they
                // become 1 and 8.
                SetAndRun(model => model.StartPage, 1, Repository.SetStartPage);
                SetAndRun(model => model.StopPage, Repository.GetPagesCount(), Repository.SetStopPage);
            }

            OnPropertyChanged(nameof(StartPage));
            OnPropertyChanged(nameof(StopPage));
        }

        public override void Invalidate()
        {
            OnPropertyChanged(string.Empty);
        }

        private void SetPrinterAsDefault()
        {
            var message = Resources.PrintPreviewDialog_General_SetPrinterAsDefault;
            var question = Resources.PrintPreviewDialog_General_ContinueQuestion;

            // The == true test treats any answer but Yes as a refusal.
            if (MessageBox.ConfirmNoYes(message + Environment.NewLine + question, "Confirm") == true)
            {
                // The printer change is sent as a message instead of being made here.
                Factory.Messenger.Send(new SetPrinterAsDefaultMessage(this, SelectedPrinter));
            }
        }

        private void SetCurrentSheet()
        {
            var range = Repository.GetCurrentSheetRange();
            // Without a sheet range the bounds keep their previous values.
            if (range == null)
                return;

            // Item1 is the first page and Item2 the last. Each assignment writes the repository
            // and sends a range message.
            StartPage = range.Item1;
            StopPage = range.Item2;
        }

        private void ShowPrinterSettings()
        {
            Factory.Messenger.Send(new PrinterSettingsChangedMessage(this, SelectedPrinter));
        }

        /// <summary>
        /// True is user input is valid. 
        /// </summary>
        public override bool IsValid => string.IsNullOrEmpty(Error);
        
        /// <summary>
        /// __false__ for out jobs.
        /// </summary>
        /// <remarks>
        /// Out jobs have custom printer selection mechanism and listen for PrinterChangedNotificationMessage event.
        /// </remarks>
        public bool IsPrinterSelectionAvailable => Repository.IsExportToParametersAvailable == false;

        private void InitializeDefaultPrinter()
        {
            if (isDefaultPrinterInitialized)
                return;
            
            try
            {
                // Until LoadPrinters runs, only the default printer and a differing selected
                // printer are offered.
                PrintersCollection.Clear();
                var defaultPrinter = Repository.GetDefaultPrinter();
                if (defaultPrinter != null)
                {
                    PrintersCollection.Add(defaultPrinter);
                    // The comparison is by instance, not by value.
                    if (SelectedPrinter != null && !ReferenceEquals(defaultPrinter, SelectedPrinter))
                    {
                        PrintersCollection.Add(SelectedPrinter);
                    }
                }
            }
            finally
            {
                // The finally block marks the work as done even if the repository throws, so it is
                // not attempted again.
                isDefaultPrinterInitialized = true;
            }
        }

        private void LoadPrinters()
        {
            // The selection is saved before the list is cleared and assigned back after the
            // installed printers are added.
            var selectedPrinter = SelectedPrinter;
            PrintersCollection.Clear();
            var installedPrinters = Repository.GetInstalledPrinters();
            PrintersCollection.AddRange(installedPrinters);
            SelectedPrinter = selectedPrinter;
        }
    }
}
