/*
 * Implements the layer stack manager component on top of ComponentBase, building documents from a
 * container filled by Config. Initialization resolves the component loader from that container and
 * registers the feature descriptors. Later calls read the same container for the serializer, the
 * default layer schema, the template providers and the interactive process factory. Document
 * creation runs through a file-backed data provider that is handed the serializer and the process
 * factory, and export picks an exporter by format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.LayerStackManager.Component.Configuration;
using Melnotro.LayerStackManager.DataModel.Documents;
using Melnotro.LayerStackManager.Parts;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Component
{
    public class LayerStackManagerComponent: ComponentBase<ILayerStackManagerComponent>, ILayerStackManagerComponent
    {
        public LayerStackManagerComponent(IComponent owner, IDIContainer parentContainer, 
            IEnumerable<IComponent> dependencies):
            base(owner, parentContainer, dependencies)
        {
            // Runs the InitializeComponent override once the base constructor has finished.
            InitializeComponent();
        }

        /// <summary>
        /// Resolves the loader first, so GetStackupTechnologyComponents needs this to have run;
        /// when the container had no loader, it is the ComponentLoader singleton that Config
        /// registers.
        /// </summary>
        protected override void InitializeComponent()
        {
            base.InitializeComponent();

            this.ComponentLoader = this.ComponentContainer.Resolve<IComponentLoader>();

            //Load the default features provider. This provider must be registered independently of the default configuration because it must be
            //initialized with component's available features. If the provider is initialized by the components
            //container configuration registration, the configuration will have to know about all the component's features,
            //which violates the single responsibility rule and will make component hard to maintain.
            DefaultFeaturesProvider.AddFeatures(FeatureDescriptors.AllDescriptors);
        }

        /// <summary>
        /// Supplies a container that holds only the standalone hosting provider.
        /// </summary>
        protected override IDIContainer CreateStandaloneContainer()
        {
            return Configuration.Config.CreateComponentContainer();
        }

        protected override void SetupComponentContainer()
        {
            // Config adds the document services, the serializer engines and the layer schema
            // sources to this component's container.
            Configuration.Config.SetupComponentContainer(this, this.ComponentContainer);
        }

        internal IDIContainer ComponentContainer
        {
            get { return base.ComponentContainer; }
        }

        /// <summary>
        /// Set once in InitializeComponent and null before that.
        /// </summary>
        internal IComponentLoader ComponentLoader { get; private set; }

        public event EventHandler SettingsChanged;
        
        #region Public methods

        IDIContainer ILayerStackManagerComponent.ComponentContainer
        {
            get { return this.ComponentContainer; }
        }

        /// <summary>
        /// Both CreateStackupDocument overloads end here; the data provider overload first wraps
        /// its provider in DefaultStackupIntegrationServicesProvider.
        /// </summary>
        public IStackupDocument CreateStackupDocument(IStackupIntegrationServicesProvider integrationServicesProvider)
        {
            return new Implementation.Document.StackupDocument(this, integrationServicesProvider);
        }

        public IStackupDocument CreateStackupDocument(IStackupDocumentDataProvider documentDataProvider)
        {
            return this.CreateStackupDocument(new Implementation.DocumentServices.DefaultStackupIntegrationServicesProvider(documentDataProvider));
        }
        
        public IEnumerable<IStackupTechnologyComponent> GetStackupTechnologyComponents()
        {
            return this.ComponentLoader.GetAllComponents<IStackupTechnologyComponent>();
        }

        /// <summary>
        /// Gets available stackup templates for all available technologies
        /// </summary>
        public IEnumerable<IStackupTemplate> GetStackupTemplates()
        {
            // Concatenates every registered template provider with the non-null providers of the
            // technology components, then flattens their templates. For example, a named default
            // provider with 2 templates, a technology with 3, and one whose provider is null yield
            // 5 templates.
            return this.ComponentContainer.ResolveAll<IStackupTemplateProvider>().Concat(
                this.GetStackupTechnologyComponents()
                    .Select(c => c.StackupTemplateProvider)
                    .Where(provider => provider != null))

                .SelectMany(provider => provider.GetStackupTemplates());
        }

        public IStackupDocumentDataSerializer GetDocumentDataSerializer()
        {
            return this.ComponentContainer.Resolve<IStackupDocumentDataSerializer>();            
        }
        
        public ITypeMetadataProvider GetDefaultLayerSchema()
        {
            return this.ComponentContainer.Resolve<ITypeMetadataProvider>(NamedImplementations.DefaultLayerSchema);
        }

        public IFileStackupDocumentDataProvider CreateStackupDocumentDataFileProvider(
            bool isReadOnly, 
            bool createNewDocument, 
            string filePath,
            string defaultDirectory = null)
        {
            // The process factory comes from the component container, where Config registers a
            // singleton when none was present.
            var interactiveProcessFactory = this.ComponentContainer.Resolve<IInteractiveProcessFactory>();
            
            return this.CreateStackupDocumentDataFileProvider(interactiveProcessFactory, isReadOnly, createNewDocument, filePath, defaultDirectory);
        }

        public IFileStackupDocumentDataProvider CreateStackupDocumentDataFileProvider(
            IInteractiveProcessFactory interactiveProcessFactory,
            bool isReadOnly,
            bool createNewDocument,
            string filePath,
            string defaultDirectory = null)
        {
            // Each provider is given the singleton serializer registered by Config.
            var dataSerializer = this.GetDocumentDataSerializer();

            return new Implementation.FileStackupDocumentDataProvider(
                dataSerializer,
                interactiveProcessFactory,
                isReadOnly,
                createNewDocument,
                filePath,
                defaultDirectory);
        }
        
        public IStackupDocument CreateNewStackupDocument()
        {
            // A null filePath with createNewDocument true gives a new document with no file path;
            // the overload below passes a path instead.
            var inDocumentDataProvider = this.CreateStackupDocumentDataFileProvider(
                isReadOnly: false,
                createNewDocument: true,
                filePath: null);

            return new Implementation.Document.StackupDocument(
                this,
                inDocumentDataProvider);
        }

        public IStackupDocument CreateNewStackupDocument(string filePath)
        {
            var inDocumentDataProvider = this.CreateStackupDocumentDataFileProvider(
                isReadOnly: false,
                createNewDocument: true,
                filePath: filePath);

            return new Implementation.Document.StackupDocument(
                this,
                inDocumentDataProvider);
        }

        public IStackupDocument OpenStackupDocument(string filePath, bool isReadOnly)
        {
            // Unlike the two create methods, createNewDocument is false here, and isReadOnly comes
            // from the caller.
            var inDocumentDataProvider = this.CreateStackupDocumentDataFileProvider(
                isReadOnly,
                createNewDocument: false,
                filePath: filePath);

            return new Implementation.Document.StackupDocument(
                this, 
                inDocumentDataProvider);    // We don't use platform integration services here
        }

        public void ExportDocument(IStackupDocument document, string outputPath,
            DocumentExportFormat format, DimPreferences dimPreferences = null)
        {
            Implementation.DocumentExporters.DocumentExporterBase documentExporter = null;

            // Each format maps to one exporter built from the document, the path and the dimension
            // preferences; any other value throws before anything is exported.
            switch (format)
            {
                case DocumentExportFormat.Csv:
                    documentExporter = new Implementation.DocumentExporters.CsvDocumentExporter(document, outputPath, dimPreferences);
                    break;

                case DocumentExportFormat.Simbeor:
                    documentExporter = new Implementation.DocumentExporters.SimbeorDocumentExporter(document, outputPath, dimPreferences);
                    break;

                default:
                    throw new Exception($"Unknown document export format: {format}");
            }

            documentExporter.Export();
        }

        #endregion
    }
}
