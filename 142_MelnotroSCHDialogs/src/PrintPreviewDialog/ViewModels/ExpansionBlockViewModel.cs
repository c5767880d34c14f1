/*
 * Exposes the schematic expansion options as bindable booleans over an ExpansionBlockSettings
 * model: sheet numbers, designators, ports and sheet entries, net labels and document numbers.
 * Each setter hands the model field, the value, a repository method and the property name to
 * SetAndRun. When that returns true, the setter sends a PreviewSettingsChangedNotificationMessage
 * through the factory's messenger. Getters read the model directly, and the block is always valid.
 */
namespace Melnotro.SCH.Dialogs.PrintPreviewDialog.ViewModels
{
    using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
    using Melnotro.Common.Dialogs.PrintPreviewDialog.Messages;
    using Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;
    using Melnotro.SCH.Dialogs.PrintPreviewDialog.Infrastructure;
    using Melnotro.SCH.Dialogs.PrintPreviewDialog.Models;

    public class ExpansionBlockViewModel : BaseSettingsBlockViewModel<ExpansionBlockSettings>
    {
        public ExpansionBlockViewModel(ExpansionBlockSettings model,
            IPrintSettingsRepository repository,
            IPrintPreviewViewModelFactory factory) : base(model, repository, factory)
        {
        }

        /// <summary>
        /// As in the drawings block, the as cast gives null unless the base repository implements
        /// ISHCPrintPreviewRepository, and every setter below depends on it.
        /// </summary>
        public ISHCPrintPreviewRepository Repository => base.Repository as ISHCPrintPreviewRepository;

        /// <summary>
        /// No combination of expansion flags is rejected.
        /// </summary>
        public override bool IsValid => true;

        public bool ExpandSheetNumberParams
        {
            get => Model.ExpandSheetNumberParams;
            set
            {
                // The repository method names are shortened: SetExpandSheetNum here, then
                // SetExpandDesignator, SetExpandPort, SetExpandNetLabel and SetExpandDocNum for
                // the properties that follow.
                if (SetAndRun(model => model.ExpandSheetNumberParams, value, Repository.SetExpandSheetNum,
                    nameof(ExpandSheetNumberParams)))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        public bool ExpandDesignators
        {
            get => Model.ExpandDesignators;
            set
            {
                if (SetAndRun(model => model.ExpandDesignators, value, Repository.SetExpandDesignator,
                    nameof(ExpandDesignators)))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        public bool ExpandPortsAndSheetEntries
        {
            get => Model.ExpandPortsAndSheetEntries;
            set
            {
                // One flag covers both ports and sheet entries, and both go through the single
                // SetExpandPort call.
                if (SetAndRun(model => model.ExpandPortsAndSheetEntries, value, Repository.SetExpandPort,
                    nameof(ExpandPortsAndSheetEntries)))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        public bool ExpandNetLabels
        {
            get => Model.ExpandNetLabels;
            set
            {
                if (SetAndRun(model => model.ExpandNetLabels, value, Repository.SetExpandNetLabel,
                    nameof(ExpandNetLabels)))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        public bool ExpandDocumentNumberParams
        {
            get => Model.ExpandDocumentNumberParams;
            set
            {
                if (SetAndRun(model => model.ExpandDocumentNumberParams, value, Repository.SetExpandDocNum,
                    nameof(ExpandDocumentNumberParams)))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }
    }
}
