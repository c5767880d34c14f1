/*
 * Wires the standard stackup's document services into a dependency container and keeps cached
 * references to them. SetupContainer registers each service interface against its standard
 * implementation, and Initialize resolves them into private fields that the overriding properties
 * then return. The layer stack editor and drill span editor are optional. OnFeatureSetChanged
 * resolves or clears them as the rigid-flex and back-drill features are switched on or off, and it
 * raises OnDocumentServicesChanged whenever one of them appears or disappears.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Component.Configuration;
using Melnotro.LayerStackManager.Implementation.DocumentServices;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.StandardStackup.Component;
using Melnotro.LayerStackManager.StandardStackup.Component.Configuration;
using Melnotro.LayerStackManager.StandardStackup.Editors;

namespace Melnotro.LayerStackManager.StandardStackup.Services
{
    /// <summary>
    /// Document services provider for standard stackups.
    /// </summary>
    internal class StandardDocumentServicesProvider : DocumentServicesProviderBase<StandardStackupTechnologyComponent>
    {
        /// <summary>
        /// Resolved service instances, filled by Initialize and returned by the property overrides
        /// at the end of the class; stackEditor and drillSpanEditor may be null.
        /// </summary>
        private IStackupImporter stackupImporter;
        private IValidatorProvider stackupValidatorProvider;
        private IStackupInfoService stackupInfoService;
        private IStackupEditorInternal stackupEditor;
        private ILayerStackEditorInternal stackEditor;
        private ILayerEditorInternal layerEditor;
        private IViaSpanEditorInternal viaSpanEditor;
        private IDrillSpanEditorInternal drillSpanEditor;
        private IImpedanceProfileEditorInternal impedanceProfileEditor;
        private ITransmissionLineEditorInternal transmissionLineEditor;
        private IBoardEditorInternal boardEditor;

        /// <summary>
        /// Initialize runs after the base constructor has finished, so the fields are populated by
        /// the time the constructor returns.
        /// </summary>
        public StandardDocumentServicesProvider(StandardStackupTechnologyComponent technologyComponent,
                                                IStackupDocumentInternal document)
        : base(technologyComponent, document)
        {
            Initialize();
        }

        /// <summary>
        /// Registrations made here are what the Resolve calls in Initialize and OnFeatureSetChanged
        /// look up; a Resolve for an interface not registered here or by the base has no mapping
        /// from this class.
        /// </summary>
        protected override void SetupContainer()
        {
            base.SetupContainer();

            Container.Configure(config =>
            {
                config.RegisterType<IStackupImporter, StandardStackupImporter>();
                // The validator provider is registered under a name, and Initialize must resolve
                // it with the identical string "StackupValidatorProvider" or it will not find this
                // mapping.
                config.RegisterType<IValidatorProvider, StandardStackupValidatorProvider>("StackupValidatorProvider");

                config.RegisterType<IStackupInfoService, StandardStackupInfoService>();

                config.RegisterType<IStackupEditorInternal, StandardStackupEditor>();
                
                config.RegisterType<ILayerEditorInternal, StandardLayerEditor>();
                config.RegisterType<ILayerStackEditorInternal, StandardLayerStackEditor>();
                // Impedance profile and transmission line editors use the shared base
                // implementations from the Implementation.Editors namespace rather than
                // standard-specific classes.
                config.RegisterType<IImpedanceProfileEditorInternal, Implementation.Editors.ImpedanceProfileEditorBase>();
                config.RegisterType<ITransmissionLineEditorInternal, Implementation.Editors.TransmissionLineEditorBase>();
                config.RegisterType<IViaSpanEditorInternal, StandardViaSpanEditor>();
                config.RegisterType<IDrillSpanEditorInternal, StandardDrillSpanEditor>();

                config.RegisterType<IBoardEditorInternal, StandardBoardEditor>();
            });
        }

        protected override void Initialize()
        {
            // The base Initialize runs first, before any of this class's services are resolved.
            base.Initialize();

            stackupImporter = Container.Resolve<IStackupImporter>();
            stackupValidatorProvider = Container.Resolve<IValidatorProvider>("StackupValidatorProvider");
            stackupInfoService = Container.Resolve<IStackupInfoService>();

            stackupEditor = Container.Resolve<IStackupEditorInternal>();

            // The stack editor is resolved only while a rigid-flex feature is active. The drill
            // span editor is resolved here unconditionally, but OnFeatureSetChanged may later null
            // it out or resolve it again.
            if (Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(LayerStackManager.Component.Configuration.FeatureDescriptors.RigidFlexFeature.Id) ||
                Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(LayerStackManager.Component.Configuration.FeatureDescriptors.RigidFlexAdvancedFeature.Id))
            {
                stackEditor = Container.Resolve<ILayerStackEditorInternal>();
            }
            // These editors are resolved on every initialization, regardless of the active feature
            // set.
            layerEditor = Container.Resolve<ILayerEditorInternal>();
            viaSpanEditor = Container.Resolve<IViaSpanEditorInternal>();
            drillSpanEditor = Container.Resolve<IDrillSpanEditorInternal>();
            impedanceProfileEditor = Container.Resolve<IImpedanceProfileEditorInternal>();
            transmissionLineEditor = Container.Resolve<ITransmissionLineEditorInternal>();

            boardEditor = Container.Resolve<IBoardEditorInternal>();
        }

        /// <summary>
        /// Brings the two optional editors in line with the current feature set; each is handled
        /// separately, so one call can raise OnDocumentServicesChanged zero, one or two times.
        /// </summary>
        protected override void OnFeatureSetChanged()
        {
            base.OnFeatureSetChanged();

            if (Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(LayerStackManager.Component.Configuration.FeatureDescriptors.RigidFlexFeature.Id) ||
                Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(LayerStackManager.Component.Configuration.FeatureDescriptors.RigidFlexAdvancedFeature.Id))
            {
                // A notification is raised only on an actual transition, so a repeated call with
                // an unchanged feature set resolves nothing and notifies no one.
                if (stackEditor == null)
                {
                    stackEditor = Container.Resolve<ILayerStackEditorInternal>();
                    OnDocumentServicesChanged();
                }
            }
            else
            {
                // Dropping the reference makes the StackEditor property return null until a
                // rigid-flex feature becomes active again.
                if (stackEditor != null)
                {
                    stackEditor = null;
                    OnDocumentServicesChanged();
                }
            }

            // The back-drill id comes from this stackup's own Component.Configuration namespace,
            // unlike the rigid-flex ids checked above, which come from
            // LayerStackManager.Component.Configuration.
            if (Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(Component.Configuration.FeatureDescriptors.BackDrillsFeature.Id))
            {
                if (drillSpanEditor == null)
                {
                    drillSpanEditor = Container.Resolve<IDrillSpanEditorInternal>();
                    OnDocumentServicesChanged();
                }
            }
            else
            {
                // With back-drills inactive, the drill span editor resolved in Initialize is
                // released here, and DrillSpanEditor then returns null.
                if (drillSpanEditor != null)
                {
                    drillSpanEditor = null;
                    OnDocumentServicesChanged();
                }
            }
        }

        protected override IStackupImporter StackupImporter => stackupImporter;

        protected override IValidatorProvider StackupValidatorProvider => stackupValidatorProvider;

        protected override IStackupInfoService StackupInfoService => stackupInfoService;

        protected override IStackupEditorInternal StackupEditor => stackupEditor;

        /// <summary>
        /// Null while neither rigid-flex feature is active, so callers must check before using it.
        /// </summary>
        protected override ILayerStackEditorInternal StackEditor => stackEditor;

        protected override ILayerEditorInternal LayerEditor => layerEditor;

        protected override IViaSpanEditorInternal ViaSpanEditor => viaSpanEditor;

        /// <summary>
        /// Null after OnFeatureSetChanged has run with the back-drill feature inactive.
        /// </summary>
        protected override IDrillSpanEditorInternal DrillSpanEditor => drillSpanEditor;

        protected override IImpedanceProfileEditorInternal ImpedanceProfileEditor => impedanceProfileEditor;

        protected override ITransmissionLineEditorInternal TransmissionLineEditor => transmissionLineEditor;

        protected override IBoardEditorInternal BoardEditor => boardEditor;
    }
}
