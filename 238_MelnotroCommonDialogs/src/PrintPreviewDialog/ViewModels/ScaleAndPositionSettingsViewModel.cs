using Melnotro.Common.Dialogs.Common.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Messages;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;
using Melnotro.Common.Dialogs.Properties;

using System.ComponentModel.DataAnnotations;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels
{
    /// <summary>
    ///     "Scale and Position" settings view model.
    /// </summary>
    public class ScaleAndPositionSettingsViewModel : BaseSettingsBlockViewModel<ScaleAndPositionSettings>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScaleAndPositionSettingsViewModel"/> class.
        /// </summary>
        /// <param name="model"> Model. </param>
        /// <param name="repository"> Repository. </param>
        /// <param name="factory"> Factory. </param>
        public ScaleAndPositionSettingsViewModel(ScaleAndPositionSettings model, IPrintSettingsRepository repository,
            IPrintPreviewViewModelFactory factory)
            : base(model, repository, factory)
        {
        }

        /// <inheritdoc />
        public string Units => UnitSystem == Common.Enums.Units.Metric
            ? Resources.Units_Metric
            : Resources.Units_Imperial;

        /// <summary>
        /// Provides access to the value converter from the repository.
        /// </summary>
        public IValueConverter ValueConverter => Repository as IValueConverter;

        /// <summary>
        /// Current scale mode.
        /// </summary>
        public ScaleMode ScaleMode
        {
            get 
            {
                return Model.ScaleMode;
            }
            set
            {
                // SetAndRun's result gates the follow-up, so an unchanged value raises no
                // IsScaleAvailable notification and sends no preview message.
                if (SetAndRun(model => model.ScaleMode, value, Repository.SetScaleMode))
                {
                    // IsScaleAvailable is derived from ScaleMode, so bindings on it must be told
                    // explicitly when the mode changes.
                    OnPropertyChanged(nameof(IsScaleAvailable));
                    // Sending only after a real change keeps the preview from regenerating on
                    // every redundant set.
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        /// <summary>
        /// Scale, in %.
        /// </summary>
        public int Scale
        {
            get 
            {
                return Model.Scale;
            }
            set 
            {
                // Value is in percent; the mock storage starts it at 100, meaning actual size.
                if (SetAndRun(model => model.Scale, value, Repository.SetScale))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        /// <summary>
        /// Horizontal offset from the left page margin in the document. In mils.
        /// </summary>
        public int HorizontalOffset
        {
            get 
            {
                return Model.HorizontalOffset;
            }
            set 
            {
                // Offset is in mils, measured from the left margin; any conversion to display
                // units is left to ValueConverter.
                if (SetAndRun(model => model.HorizontalOffset, value, Repository.SetHorizontalOffset))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        /// <summary>
        /// Vertical offset from the bottom page margin in the document. In mils.
        /// </summary>
        public int VerticalOffset
        {
            get 
            {
                return Model.VerticalOffset;
            }
            set 
            {
                // Measured from the bottom margin, so a larger value moves content up the page.
                if (SetAndRun(model => model.VerticalOffset, value, Repository.SetVerticalOffset))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        /// <summary>
        /// Flag that determines whether the information will be centered in the page vertically.
        /// </summary>
        public bool CenterByVertical
        {
            get 
            {
                return Model.CenterByVertical;
            }
            set 
            {
                if (SetAndRun(model => model.CenterByVertical, value, Repository.SetCenterByVertical))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        /// <summary>
        /// Flag that determines whether the information will be centered in the page horizontally.
        /// </summary>
        public bool CenterByHorizontal
        {
            get 
            {
                return Model.CenterByHorizontal;
            }
            set 
            {
                if (SetAndRun(model => model.CenterByHorizontal, value, Repository.SetCenterByHorizontal))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        /// <summary>
        /// Current unit system.
        /// </summary>
        public Common.Enums.Units UnitSystem => Repository.Units;

        /// <summary>
        /// Scale property is available depending on value of this property.
        /// When offset configuration is used, resulting ScaleSetting will be Offset.
        /// However, if the scale type was ActualSize it should remain so, therefore, this propety is here.
        /// </summary>
        public bool IsOffsetConfigurationOffsetAvailable => Model.IsOffsetConfigurationOffsetAvailable;

        /// <inheritdoc />
        public override void Invalidate() => OnPropertyChanged(string.Empty);

        /// <inheritdoc />
        protected override void SubscribeMessenger()
        {
            // Base subscriptions are registered first and released last, so teardown mirrors
            // setup.
            base.SubscribeMessenger();

            // The unit text shown next to offsets depends on Repository.Units, which can change
            // while this page is open.
            Factory.Messenger.Register<UnitsChangedMessage>(this, OnUnitsChangedMessage);
        }

        /// <inheritdoc />
        protected override void UnsubscribeMessenger()
        {
            // Unregister must use the same handler as Register, or the messenger keeps this view
            // model alive.
            Factory.Messenger.Unregister<UnitsChangedMessage>(this, OnUnitsChangedMessage);

            base.UnsubscribeMessenger();
        }

        /// <summary>
        /// Only the unit-dependent properties are refreshed; stored offsets stay in mils and need
        /// no reconversion.
        /// </summary>
        private void OnUnitsChangedMessage(UnitsChangedMessage obj)
        {
            OnPropertyChanged(nameof(Units));
            OnPropertyChanged(nameof(UnitSystem));
        }

        /// <inheritdoc/>
        public override bool IsValid => true;

        /// <summary>
        /// Show scale/fit settings depending on value of this property.
        /// </summary>
        public bool IsScaleAvailable => ScaleMode == ScaleMode.ActualSize;
    }
}
