/*
 * Exposes the schematic drawing-marker print options as bindable booleans over a
 * DrawingsBlockSettings model: cross styles, checkbox, triangle, parameter sets, probes, blankets
 * and notes. Getters read the model directly. Each setter passes the work to the base SetAndRun
 * and, when that returns true, sends a PreviewSettingsChangedNotificationMessage through the
 * factory's messenger so listeners can refresh the preview. No other state is kept here, and the
 * block always reports itself valid.
 */
namespace Melnotro.SCH.Dialogs.PrintPreviewDialog.ViewModels
{
    using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
    using Melnotro.Common.Dialogs.PrintPreviewDialog.Messages;
    using Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;
    using Melnotro.SCH.Dialogs.PrintPreviewDialog.Infrastructure;
    using Melnotro.SCH.Dialogs.PrintPreviewDialog.Models;

    public class DrawingsBlockViewModel : BaseSettingsBlockViewModel<DrawingsBlockSettings>
    {
        public DrawingsBlockViewModel(DrawingsBlockSettings model,
            IPrintSettingsRepository repository,
            IPrintPreviewViewModelFactory factory) : base(model, repository, factory)
        {
        }

        /// <summary>
        /// Narrows the base repository to the schematic-specific interface, and the as cast yields
        /// null for any other repository type. Every setter below reads methods from this property,
        /// so this block needs an ISHCPrintPreviewRepository.
        /// </summary>
        public ISHCPrintPreviewRepository Repository => base.Repository as ISHCPrintPreviewRepository;

        /// <summary>
        /// Any combination of these flags is accepted, so the block never reports itself invalid.
        /// </summary>
        public override bool IsValid => true;

        public bool NoERCMarkers
        {
            get => Model.NoERCMarkers;
            set
            {
                // SetAndRun receives a selector for the model field, the new value, the repository
                // method that applies it and the property name, and only a true result sends the
                // preview-changed message. The repository method here is SetShowNoERCMarkers,
                // whose name does not match the property.
                if (SetAndRun(model => model.NoERCMarkers, value, Repository.SetShowNoERCMarkers,
                    nameof(NoERCMarkers)))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        public bool ThinCross
        {
            get => Model.ThinCross;
            set
            {
                // ThinCross, ThickCross and SmallCross are independent flags: setting one does not
                // clear the others in this class.
                if (SetAndRun(model => model.ThinCross, value, Repository.SetThinCross, nameof(ThinCross)))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        public bool ThickCross
        {
            get => Model.ThickCross;
            set
            {
                if (SetAndRun(model => model.ThickCross, value, Repository.SetThickCross, nameof(ThickCross)))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        public bool SmallCross
        {
            get => Model.SmallCross;
            set
            {
                if (SetAndRun(model => model.SmallCross, value, Repository.SetSmallCross, nameof(SmallCross)))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        public bool Checkbox
        {
            get => Model.Checkbox;
            set
            {
                if (SetAndRun(model => model.Checkbox, value, Repository.SetCheckbox, nameof(Checkbox)))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        public bool Triangle
        {
            get => Model.Triangle;
            set
            {
                if (SetAndRun(model => model.Triangle, value, Repository.SetTriangle, nameof(Triangle)))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        public bool ParameterSets
        {
            get => Model.ParameterSets;
            set
            {
                // Maps to SetShowParameterSets, and Probes, Blankets and Notes follow the same
                // SetShow naming.
                if (SetAndRun(model => model.ParameterSets, value, Repository.SetShowParameterSets,
                    nameof(ParameterSets)))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        public bool Probes
        {
            get => Model.Probes;
            set
            {
                if (SetAndRun(model => model.Probes, value, Repository.SetShowProbes, nameof(Probes)))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        public bool Blankets
        {
            get => Model.Blankets;
            set
            {
                if (SetAndRun(model => model.Blankets, value, Repository.SetShowBlankets, nameof(Blankets)))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        public bool Notes
        {
            get => Model.Notes;
            set
            {
                if (SetAndRun(model => model.Notes, value, Repository.SetShowNotes, nameof(Notes)))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        public bool IncludeCollapsedNotes
        {
            get => Model.IncludeCollapsedNotes;
            set
            {
                // Kept apart from Notes: this setter neither reads nor changes the Notes flag.
                if (SetAndRun(model => model.IncludeCollapsedNotes, value, Repository.SetIncludeCollapsedNotes,
                    nameof(IncludeCollapsedNotes)))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }
    }
}
