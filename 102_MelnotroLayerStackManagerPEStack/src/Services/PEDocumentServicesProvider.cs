/*
 * Supplies the PE implementations of the document services. SetupContainer registers the PE
 * importer, validator provider, info service and editors in the container, each with a
 * per-container lifetime. Initialize, which the constructor calls, resolves them into private
 * fields, and the overridden service properties hand those fields to the base class. The layer
 * stack editor exists only while the active feature set holds one of the two rigid-flex feature
 * ids. OnFeatureSetChanged resolves or drops that editor as the feature set changes, and calls
 * OnDocumentServicesChanged only when the field actually switches between null and set.
 */
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.PEStackup.Component;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Implementation.DocumentServices;
using Melnotro.LayerStackManager.PEStackup.Editors;
using Melnotro.LayerStackManager.Component.Configuration;

namespace Melnotro.LayerStackManager.PEStackup.Services
{
    internal class PEDocumentServicesProvider : DocumentServicesProviderBase<PEStackupTechnologyComponent>
    {
        #region Fields

        private IStackupImporter stackupImporter;
        private IValidatorProvider stackupValidatorProvider;
        private IStackupInfoService stackupInfoService;
        private IStackupEditorInternal stackupEditor;
        /// <summary>
        /// Null unless a rigid-flex feature is active, so StackEditor can return null to the base
        /// class.
        /// </summary>
        private ILayerStackEditorInternal stackEditor;
        private ILayerEditorInternal layerEditor;
        private IViaSpanEditorInternal viaSpanEditor;

        #endregion

        #region Constructor

        public PEDocumentServicesProvider(PEStackupTechnologyComponent technologyComponent, IStackupDocumentInternal document) : base(technologyComponent, document)
        {
            // Resolution runs here, after base(...) has returned, so every field except the stack
            // editor is set once construction ends.
            this.Initialize();
        }

        #endregion

        #region Container Configuration

        protected override void SetupContainer()
        {
            // The base registrations are made first, and the PE registrations below go into the
            // same container after them.
            base.SetupContainer();

            Container.Configure(config =>
            {
                config.RegisterType<IStackupImporter, PEStackupImporter>(LifetimePolicy.PerContainer);
                // Named registration; Initialize resolves it under the same
                // "StackupValidatorProvider" name, so the two strings must stay equal.
                config.RegisterType<IValidatorProvider, PEStackupValidatorProvider>("StackupValidatorProvider", LifetimePolicy.PerContainer);
                config.RegisterType<IStackupInfoService, PEStackupInfoService>(LifetimePolicy.PerContainer);
                config.RegisterType<IStackupEditorInternal, PEStackupEditor>(LifetimePolicy.PerContainer);
                config.RegisterType<ILayerEditorInternal, PELayerEditor>(LifetimePolicy.PerContainer);
                config.RegisterType<ILayerStackEditorInternal, PELayerStackEditor>(LifetimePolicy.PerContainer);
                config.RegisterType<IViaSpanEditorInternal, PEViaSpanEditor>(LifetimePolicy.PerContainer);
                config.RegisterType<IBoardEditorInternal, PEBoardEditor>(LifetimePolicy.PerContainer);
            });
        }

        #endregion

        protected override void Initialize()
        {
            base.Initialize();

            stackupImporter = this.Container.Resolve<IStackupImporter>();
            stackupValidatorProvider = this.Container.Resolve<IValidatorProvider>("StackupValidatorProvider");
            stackupInfoService = this.Container.Resolve<IStackupInfoService>();
            stackupEditor = this.Container.Resolve<IStackupEditorInternal>();
            // Either rigid-flex feature is enough to need the stack editor; with neither,
            // stackEditor stays null.
            if (Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexFeature.Id) ||
                Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id))
            {
                stackEditor = this.Container.Resolve<ILayerStackEditorInternal>();
            }
            layerEditor = this.Container.Resolve<ILayerEditorInternal>();
            viaSpanEditor = this.Container.Resolve<IViaSpanEditorInternal>();
        }

        protected override void OnFeatureSetChanged()
        {
            base.OnFeatureSetChanged();

            if (Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexFeature.Id) ||
                Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id))
            {
                // The editor is resolved only when it is missing, so a repeated notification while
                // the feature stays active raises no second change event.
                if (stackEditor == null)
                {
                    stackEditor = Container.Resolve<ILayerStackEditorInternal>();

                    OnDocumentServicesChanged();
                }
                // Returning here keeps the clearing step below from running while a rigid-flex
                // feature is still active.
                return;
            }

            // Example: the feature set loses both rigid-flex ids while the editor exists, so the
            // field is cleared and listeners are told once; if it was already null, nothing
            // happens.
            if (stackEditor != null)
            {
                stackEditor = null;

                OnDocumentServicesChanged();
            }
        }

        #region Service Properties

        protected override IStackupImporter StackupImporter => stackupImporter;
        protected override IValidatorProvider StackupValidatorProvider => stackupValidatorProvider;
        protected override IStackupInfoService StackupInfoService => stackupInfoService;
        protected override IStackupEditorInternal StackupEditor => stackupEditor;
        protected override ILayerStackEditorInternal StackEditor => stackEditor;
        protected override ILayerEditorInternal LayerEditor => layerEditor;
        protected override IViaSpanEditorInternal ViaSpanEditor => viaSpanEditor;
        #endregion
    }
}
