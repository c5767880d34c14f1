/*
 * Base for every page adapter handed to the host: it keeps the page view model, repository,
 * feature-support provider, messenger and undo manager. Reads go straight to repository settings
 * or to the current cross-probe options, which are fetched anew each time. Most writes either call
 * the repository and then broadcast a change message, or only send a message. Subclasses override
 * GetEntityType to name their page.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.CrossProbe;
using ConstraintsManager.Contracts.Integration.IPP;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Messages.System;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Module.IPPIntegrations.Adapters
{
    internal class BaseEntityAdapter<T> : ViewModelBase, IConstraintsManagerEntity where T : class, IChildViewModel
    {
        public BaseEntityAdapter(T viewModel, IRepository repository, IMessenger messenger, IFeatureSupportInfoProvider featureSupport, IUndoManager undoManager) : base(messenger, undoManager)
        {
            this.Repository = repository;
            this.FeatureSupport = featureSupport;
            this.ViewModel = viewModel;
        }

        public T ViewModel { get; }

        /// <summary>
        /// The setter stores nothing here and only sends UnitSystemChangedMessage, which is skipped
        /// when Messenger is null; the getter reads the unit system from repository settings again
        /// on each call.
        /// </summary>
        public UnitSystem UnitSystem
        {
            get => Repository.Settings.GetCurrentUnitSystem();
            set => this.Messenger?.Send(new UnitSystemChangedMessage(this, value));
        }

        /// <summary>
        /// The cross-probe getters dereference CrossProbeOptions directly, so they expect a
        /// non-null Repository; the setters pass the options just read back to the repository along
        /// with the new value.
        /// </summary>
        public bool ZoomSelected
        {
            get => this.CrossProbeOptions.ZoomSelected;
            set => this.Repository?.CrossProbe.SetZoomSelectedCrossProbeOption(this.CrossProbeOptions, value);
        }

        public bool IsMaskOverlay
        {
            get => this.CrossProbeOptions.IsMaskOverlay;
            // Only true is acted on, setting the highlight mode to Mask; false is ignored, so
            // within this class the mode moves away from Mask only when IsDimOverlay or
            // IsNormalOverlay is set true.
            set
            {
                if (value)
                {
                    this.Repository?.CrossProbe.SetMaskCrossProbeOption(this.CrossProbeOptions, CrossProbeHighlightMode.Mask);
                }
            }
        }

        public bool IsDimOverlay
        {
            get => this.CrossProbeOptions.IsDimOverlay;
            set
            {
                if (value)
                {
                    this.Repository?.CrossProbe.SetMaskCrossProbeOption(this.CrossProbeOptions, CrossProbeHighlightMode.Dim);
                }
            }
        }

        public bool IsNormalOverlay
        {
            get => this.CrossProbeOptions.IsNormalOverlay;
            set
            {
                if (value)
                {
                    this.Repository?.CrossProbe.SetMaskCrossProbeOption(this.CrossProbeOptions, CrossProbeHighlightMode.Normal);
                }
            }
        }

        public bool SelectPrimitives
        {
            get => this.CrossProbeOptions.SelectPrimitives;
            set => this.Repository?.CrossProbe.SetSelectPrimitivesCrossProbeOption(this.CrossProbeOptions, value);
        }

        /// <summary>
        /// Fetched from the repository on every access rather than cached, and null when Repository
        /// is null.
        /// </summary>
        protected ICrossProbeOptions CrossProbeOptions => this.Repository?.CrossProbe.GetCrossProbeOptions();

        protected IRepository Repository { get; }

        protected IFeatureSupportInfoProvider FeatureSupport { get; }

        public virtual ObjectType GetEntityType()
        {
            return ObjectType.None;
        }

        public bool ShowDefaultValues
        {
            get => this.Repository.Settings.GetShowDefaultValues();
            // The setting is written before the message goes out, so listeners that re-read it see
            // the new value. The message names the setting, which for ShowOnlyCustomValues is
            // ShowOnlyObjectsCustomValues.
            set
            {
                this.Repository.Settings.SetShowDefaultValues(value);
                this.Messenger.Send(new ViewOptionsChangedMessage(this, "ShowDefaultValues"));
            }
        }

        public bool ShowOnlyCustomValues
        {
            get => this.Repository.Settings.GetShowOnlyObjectsCustomValues();
            set
            {
                this.Repository.Settings.SetShowOnlyObjectsCustomValues(value);
                this.Messenger.Send(new ViewOptionsChangedMessage(this, "ShowOnlyObjectsCustomValues"));
            }
        }

        public bool IsReadOnly
        {
            get => this.FeatureSupport.IsReadOnlyMode();
        }
    }
}
