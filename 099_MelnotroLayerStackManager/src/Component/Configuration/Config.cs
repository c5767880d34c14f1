/*
 * Builds and fills the dependency-injection containers of the layer stack manager component, and
 * declares its feature descriptors and named registration keys. CreateComponentContainer yields a
 * standalone container that holds only a hosting provider. SetupComponentContainer then adds the
 * document services, skipping any shared service the container already has. It then calls
 * DataSerializerConfig.SetupSerializers to add the serializer engines, and finally gives the
 * default layer schema its sources. FeatureDescriptors collects its public static descriptor
 * fields by reflection, minus three excluded ones, and NamedImplementations holds the names that
 * registrations and resolves are keyed by.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Components.Hosting;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.Infrastructure.Settings;
using Melnotro.Infrastructure.Messaging;
using Melnotro.LayerStackManager.Components;
using Melnotro.LayerStackManager.DefaultComponents.GenericStackupTechnology;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.Parts;
using Melnotro.LayerStackManager.Serialization;
using Melnotro.LayerStackManager.Implementation;
using Melnotro.LayerStackManager.Implementation.DocumentServices;
using Melnotro.LayerStackManager.Implementation.TechnologyComponent;
using Melnotro.LayerStackManager.Properties;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.DataSource;
using Melnotro.ExtensibleLibraries.Service;

namespace Melnotro.LayerStackManager.Component.Configuration
{
    internal static class Config
    {
        public const string ComponentId = "LayerStackManager";

        /// <summary>
        /// Creates new containers suitable for the component.
        /// </summary>
        public static IDIContainer CreateComponentContainer()
        {
            // Only the hosting provider is registered here; everything the documents need is added
            // by SetupComponentContainer.
            var container = new UnityContainerAdapter();

            var componentHostingProvider = new StandaloneHostingProvider();
            
            container.Configure(config =>
                {
                    // The single StandaloneHostingProvider instance is registered as a singleton,
                    // so every resolve of IComponentHostingProvider from this container yields
                    // that same object.
                    config.RegisterInstance<IComponentHostingProvider>(componentHostingProvider, LifetimePolicy.Singleton);
                }
                );

            return container;
        }

        /// <summary>
        /// Registers what the layer stack manager's documents resolve from its container: the
        /// template provider, the document serializer and its engines, the default layer schema,
        /// and, where the hosting container offers none (a standalone component), the component
        /// loader over this assembly's components, the messenger, the library client factory and
        /// the interactive process factory.
        /// </summary>
        public static void SetupComponentContainer(Component.LayerStackManagerComponent component, IDIContainer container)
        {
            container.Configure(config =>
            {
                // Each IsRegistered guard leaves a registration that is already present in place,
                // so only missing shared services get defaults here; the checks run inside the
                // Configure callback against the same container that is being configured.
                if (!container.IsRegistered<IComponentProvider>())
                {
                    var componentProvider = new ComponentProvider();
                    // The provider is filled with the two descriptors from
                    // CommonAssemblyComponent, so a standalone loader knows the layer stack
                    // manager component and the generic stackup component that depends on it.
                    componentProvider.AddRange(UI.CommonAssemblyComponent.GetRuntimeComponentDescriptors());
                    config.RegisterInstance<IComponentProvider>(componentProvider, LifetimePolicy.Singleton);
                }
                if (!container.IsRegistered<IComponentLoader>())
                    config.RegisterType<IComponentLoader, ComponentLoader>(LifetimePolicy.Singleton);
                if (!container.IsRegistered<IMessenger>())
                    config.RegisterType<IMessenger, Melnotro.Infrastructure.Messaging.GalaSoftMessenger>(LifetimePolicy.Singleton);
                // Unlike the other defaults here, no LifetimePolicy is passed for the client
                // factory, so it takes whatever lifetime the container applies by default.
                if (!container.IsRegistered<IServiceClientFactory>())
                    config.RegisterType<IServiceClientFactory, DefaultServiceClientFactory>();
                // The library services the client factory opens the layer schemas and libraries with, as
                // the material library component registers them.
                if (!container.IsRegistered<IExtensibleLibraryService>(ExtensibleLibraries.NamedImplementations.ExtensibleLibraryServiceFromFile))
                    config.RegisterType<IExtensibleLibraryService, ExtensibleLibraryService>(
                        ExtensibleLibraries.NamedImplementations.ExtensibleLibraryServiceFromFile,
                        new CtorParameterOverride("storageFilePath", "storageFilePath parameter must be overriden"),
                        new CtorParameterOverride("isReadOnly", true));
                // The stream variant is keyed by a second name, so both IExtensibleLibraryService
                // registrations coexist and a caller picks one by name; its override also names
                // the constructor parameter type as Stream.
                if (!container.IsRegistered<IExtensibleLibraryService>(ExtensibleLibraries.NamedImplementations.ExtensibleLibraryServiceFromStream))
                    config.RegisterType<IExtensibleLibraryService, ExtensibleLibraryService>(
                        ExtensibleLibraries.NamedImplementations.ExtensibleLibraryServiceFromStream,
                        new CtorParameterOverride("stream", typeof(System.IO.Stream), "stream parameter must be overriden"));
                // Registered as a singleton; the short CreateStackupDocumentDataFileProvider
                // overload resolves it from this container.
                if (!container.IsRegistered<IInteractiveProcessFactory>())
                    config.RegisterType<IInteractiveProcessFactory, Melnotro.Infrastructure.Wpf.Composition.InteractiveProcessFactory>(LifetimePolicy.Singleton);

                // Registered under a name rather than as the default, so GetStackupTemplates picks
                // it up through ResolveAll next to the providers the technology components bring.
                config.RegisterType<IStackupTemplateProvider, DefaultStackupTemplateProvider>(NamedImplementations.DefaultStackupTemplateProvider, LifetimePolicy.Singleton);
                // Registered unconditionally as a singleton, so every file data provider the
                // component creates is handed the same serializer.
                config.RegisterType<IStackupDocumentDataSerializer, StackupDocumentDataSerializer>(LifetimePolicy.Singleton);
                // The same ExtensibleLibraryDataSource type backs both the layer schema and the
                // material library, registered under separate names and interfaces.
                config.RegisterType<ITypeMetadataProvider, ExtensibleLibraryDataSource>(NamedImplementations.DefaultLayerSchema, LifetimePolicy.Singleton);
                // The materials a technology that brings none of its own falls back on (an empty library).
                config.RegisterType<IEntityLibrary, ExtensibleLibraryDataSource>(NamedImplementations.DefaultMaterialLibrary, LifetimePolicy.Singleton);
            });

            // The engines are registered in a separate Configure pass on the same container, after
            // the registrations above.
            DataSerializerConfig.SetupSerializers(container);

            // The default layer schema, which the serializer hands its engines, holds the layer types
            // of the default provider (base, standard and printed electronics schemas).
            ((IExtensibleLibraryDataSource)container.Resolve<ITypeMetadataProvider>(NamedImplementations.DefaultLayerSchema))
                .SetSources(new DefaultLayerSchemaProvider().GetLayerSchemaSources());
        }
    }

    /// <summary>
    /// Holds the engine registrations in a public method that takes any IDIContainer;
    /// Config.SetupComponentContainer calls it after its own Configure pass.
    /// </summary>
    public class DataSerializerConfig
    {
        public static void SetupSerializers(IDIContainer container)
        {
            container.Configure(config =>
                {
                    // Register serializers that need to have explicit deserialization lists
                    // Each engine is registered under its own name, so all versions resolve side
                    // by side through ResolveAll or by name; reusing a name would replace an
                    // earlier registration.
                    config.RegisterType<IStackupDocumentDataSerializerEngine, StackupDocumentXmlSerializer_V1_1>("StackupDocumentXmlSerializer_V1_1");
                    config.RegisterType<IStackupDocumentDataSerializerEngine, StackupDocumentXmlExtendedSerializer_V1_0>("StackupDocumentXmlExtendedSerializer_V1_0");
                }
            );
        }
    }

    /// <summary>
    /// Feature descriptors are public static fields; CollectDescriptors finds them by reflection,
    /// so a new descriptor field appears in AllDescriptors unless its Id is added to the exclusion
    /// filter.
    /// </summary>
    public static class FeatureDescriptors
    {
        /// <summary>
        /// Builds a new Guid from the same literal on each get, so value comparisons hold across
        /// calls; being a property, not a field, it is not collected by CollectDescriptors.
        /// </summary>
        public static Guid DrillSpanFeatureId
        {
            get { return new Guid("{0A82BA33-E4D8-43F3-9C01-412DC26BDD5E}"); }
        }

        /// <summary>
        /// Lazy defers the reflection until first use. Field initializers run in textual order, so
        /// calling CollectDescriptors eagerly here would read the descriptor fields declared below
        /// while they are still null, and x.Id would throw. The cached value is a deferred LINQ
        /// query, so each enumeration of AllDescriptors reads the fields and applies the filter
        /// again.
        /// </summary>
        private static readonly Lazy<IEnumerable<IFeatureDescriptor>> allDescriptors =
            new Lazy<IEnumerable<IFeatureDescriptor>>(CollectDescriptors);
        public static IEnumerable<IFeatureDescriptor> AllDescriptors => allDescriptors.Value;

        private static IEnumerable<IFeatureDescriptor> CollectDescriptors()
        {
            // The binding flags skip the private component arrays, and StackupTechnologyFeatures
            // is dropped by the type check because an array type is not assignable to
            // IFeatureDescriptor.
            var fields = typeof(FeatureDescriptors).GetFields(BindingFlags.Public | BindingFlags.Static);

            return fields
                .Where(f => typeof(IFeatureDescriptor).IsAssignableFrom(f.FieldType))
                .Select(f =>  (IFeatureDescriptor)f.GetValue(null))
                .Where(x => x.Id != RigidFlexFeature.Id && x.Id != RigidFlexAdvancedFeature.Id
                                                        && x.Id != SingleLayerModeFeature.Id);
        }

        /// <summary>
        /// These arrays must stay declared above the descriptors that use them: static initializers
        /// run in textual order, so a descriptor placed above its array would receive null. Each
        /// pairs a core component with its UI component, the flag being false for the core and true
        /// for the UI reference.
        /// </summary>
        private static readonly FeatureComponentReference[] genericStackupFeatureComponents =
            new[]
            {
                new FeatureComponentReference(ComponentReferences.LsmGenericStackupComponent.Id, false),          // stackup
                new FeatureComponentReference(ComponentReferences.LsmGenericStackupUIComponent.Id, true),          // stackup UI
            };

        private static readonly FeatureComponentReference[] standardStackupFeatureComponents =
            new[]
            {
                new FeatureComponentReference(ComponentReferences.LsmStandardStackupComponent.Id, false),          // stackup
                new FeatureComponentReference(ComponentReferences.LsmStandardStackupUIComponent.Id, true),          // stackup UI
            };

        private static readonly FeatureComponentReference[] printedElectronicsStackupFeatureComponents =
            new[]
            {
                new FeatureComponentReference(ComponentReferences.LsmPEStackupComponent.Id, false),                // stackup
                new FeatureComponentReference(ComponentReferences.LsmPEStackupUIComponent.Id, true),                // stackup UI             
            };

        /// <summary>
        /// Generic stackup is on by default and not resettable; Standard is resettable, and
        /// PrintedElectronics is off by default.
        /// </summary>
        public static readonly FeatureDescriptor GenericStackupFeature = new FeatureDescriptor(
            new Guid("{231FB828-14F8-43F8-9DDF-B2A90A4C5283}"),
            Resources.Feature_GenericStackup_DisplayName,
            resettable: false,
            enabledByDefault: true,
            version: 0,
            genericStackupFeatureComponents);

        public static readonly FeatureDescriptor StandardStackupFeature = new FeatureDescriptor(
            new Guid("{C8939E8A-FD0E-4D52-8860-B7A98F452016}"),
            Resources.Feature_StandardStackup_DisplayName,
            resettable: true,
            enabledByDefault: true,
            version: 0,
            standardStackupFeatureComponents);

        public static readonly FeatureDescriptor PrintedElectronicsStackupFeature = new FeatureDescriptor(
            new Guid("{68E477FE-0406-4BD2-AD1D-6DD49217052C}"),
            Resources.Feature_PrintedElectronicsStackup_DisplayName,
            resettable: false,
            enabledByDefault: false,
            version: 0,
            printedElectronicsStackupFeatureComponents);
        
        /// <summary>
        /// Takes a single FeatureComponentReference from the impedance calculator's own component
        /// references rather than an array.
        /// </summary>
        public static readonly FeatureDescriptor ImpedanceCalculatorFeature = new FeatureDescriptor(
            new Guid("{E3DF2B86-5F1B-49CA-B266-D1AE57F0BA6F}"),
            Resources.Feature_ImpedanceCalculator_DisplayName,
            resettable: true,
            enabledByDefault: true,
            version: 0,
            new FeatureComponentReference(ImpedanceCalculator.Components.ComponentReferences.ImpedanceCalculatorComponent.Id, false));

        /// <summary>
        /// RigidFlex, RigidFlexAdvanced and SingleLayerMode carry no component references and are
        /// left out of AllDescriptors by CollectDescriptors.
        /// </summary>
        public static readonly FeatureDescriptor RigidFlexFeature = new FeatureDescriptor(
            new Guid("{5277E6A4-9E5F-4F54-951F-DC18CFEB7530}"),
            Resources.Feature_RigidFlex_DisplayName,
            resettable: true,
            enabledByDefault: false,
            version: 0);

        public static readonly FeatureDescriptor RigidFlexAdvancedFeature = new FeatureDescriptor(
            new Guid("{4E697926-85C3-4C60-8B9B-E23CCB226764}"),
            Resources.Feature_RigidFlexAdvanced_DisplayName,
            resettable: true,
            enabledByDefault: false,
            version: 0);

        public static readonly FeatureDescriptor SingleLayerModeFeature = new FeatureDescriptor(
            new Guid("{F2F6B4A5-6B7B-4F9A-9F0B-5F6F6F4F6F6F}"),
            Resources.Feature_SingleLayerMode_DisplayName,
            resettable: true,
            enabledByDefault: true,
            version: 0);


        /// <summary>
        /// Holds only the standard and printed electronics features, not the generic one; it is
        /// declared after both fields it names, so neither entry is null.
        /// </summary>
        public static readonly IFeatureDescriptor[] StackupTechnologyFeatures =
        {
            StandardStackupFeature,
            PrintedElectronicsStackupFeature
        };
    }
}

namespace Melnotro.LayerStackManager.Component
{
    /// <summary>
    /// A registration and its resolve must use the same constant, as DefaultLayerSchema does in
    /// Config.SetupComponentContainer and GetDefaultLayerSchema.
    /// </summary>
    public class NamedImplementations
    {
        public const string DefaultFeaturesProvider = "DefaultFeaturesProvider";
        public const string DefaultStackupTemplateProvider = "DefaultStackupTemplateProvider";
        public const string DefaultLayerSchemaProvider = "DefaultLayerSchemaProvider";
        public const string DefaultLayerSchemaExtensionProvider = "DefaultLayerSchemaExtensionProvider";
        public const string DefaultLayerSchema = "DefaultLayerSchema";
        public const string DefaultMaterialLibrary = "DefaultMaterialLibrary";
    }
}
