/*
 * Exposes page settings (color set, paper size, orientation) to a view and writes each change
 * through the repository. A preview-settings message is sent only when SetAndRun reports the value
 * as set. The constructor fills the orientation choices, subscribes to printer-change messages and
 * loads the page-size list from the default printer without touching the stored size. Later
 * printer changes rebuild that list and, if the stored size is not offered, switch to another
 * size.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Common.Dialogs.Properties;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Messages;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels
{
    public class PageSettingsViewModel : BaseSettingsBlockViewModel<PageSettings>
    {
        public ObservableCollectionEx<string> PageSizesCollection { get; set; } = new();

        public PageSettingsViewModel(
            PageSettings model,
            IPrintSettingsRepository repository,
            IPrintPreviewViewModelFactory factory) : base(model, repository, factory)
        {
            Orientations = new Dictionary<string, PageOrientation>();

            Orientations.Add(Resources.PrintPreviewDialog_PageSettings_OrientationPortrait, PageOrientation.Portrait);
            Orientations.Add(Resources.PrintPreviewDialog_PageSettings_OrientationLandscape, PageOrientation.Landscape);

            Factory.Messenger.Register<PrinterChangedNotificationMessage>(this, OnPrinterChanged);

            RefreshPageSizes(Repository.GetDefaultPrinter(), true);
        }

        public bool IsColorSetConfigurationAvailable => Model.IsColorSetConfigurationAvailable;

        public PageColorSet ColorSet
        {
            get { return Model.ColorSet; } 
            set
            {
                // The preview is notified only when SetAndRun returns true, so an unchanged or
                // refused value sends no message.
                if (SetAndRun(model => model.ColorSet, value, Repository.SetColorSet))
                    SendChangedPreviewSettingsMessage();
            }
        }
        
        public string PageSize
        {
            get { return Model.PageSize; } 
            set
            {
                if (SetAndRun(model => model.PageSize, value, Repository.SetPageSize))
                    SendChangedPreviewSettingsMessage();
            }
        }

        public Dictionary<string, PageOrientation> Orientations { get; }

        public PageOrientation Orientation
        {
            get { return Model.Orientation; }
            set
            {
                if (!SetAndRun(model => model.Orientation, value, Repository.SetOrientation))
                    return;
                
                SendChangedPreviewSettingsMessage();
            }
        }
        
        /// <summary>
        /// True is Page settings user input is valid. 
        /// </summary>
        public override bool IsValid => true;
        
        /// <summary>
        /// An empty property name tells bindings that every property may have changed, so all of
        /// them are read again from the model.
        /// </summary>
        public override void Invalidate() => OnPropertyChanged(string.Empty);

        private void SendChangedPreviewSettingsMessage()
        {
            Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
        }
        
        private void OnPrinterChanged(PrinterChangedNotificationMessage message) => RefreshPageSizes(message.Printer);

        private void RefreshPageSizes(Printer selectedPrinter, bool initialize = false)
        {
            using (PageSizesCollection.DeclareSuppressChangeEventsBlock())
            {
                // The size is captured before the list is cleared so it can be checked against the
                // new printer's sizes.
                var selectedValue = PageSize;

                PageSizesCollection.Clear();
                // With no printer the list stays empty and PageSize keeps its old value.
                if (selectedPrinter == null)
                    return;

                foreach (var pageSize in selectedPrinter.PageSizes)
                    PageSizesCollection.Add(pageSize);

                // During construction the stored size is kept even if the default printer does not
                // list it.
                if (initialize)
                    return;

                // For example, moving from a printer with A4 to one offering only Letter and Legal
                // sets PageSize to the printer's DefaultPaperSize, or to Letter if that is null,
                // then notifies the preview. An empty size list gives null.
                if (!PageSizesCollection.Contains(selectedValue))
                {
                    PageSize = selectedPrinter.DefaultPaperSize ?? PageSizesCollection.FirstOrDefault();
                    SendChangedPreviewSettingsMessage();
                }
                else
                    PageSize = selectedValue;
            }
        }
    }
}
