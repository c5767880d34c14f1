/*
 * Registers the workspace manager's services with an Autofac container, and this happens when
 * Entry is constructed. Each context class follows the same pattern: it gets a builder from
 * IoCProvider, adds its registrations, and hands the builder back through SetOrUpdateContainer.
 * Most services are singletons taken from existing factory properties or instances. The comparator
 * readers are keyed by document kind and built on each resolve from a named "Document" parameter.
 * Entry calls the eight Init methods in a fixed order.
 */
using Melnotro.DotNetSupport;
using Melnotro.WorkspaceManager.Changes;
using Melnotro.WorkspaceManager.Comparators;
using Melnotro.WorkspaceManager.Core;
using Melnotro.WorkspaceManager.DataModel;
using Melnotro.WorkspaceManager.Differences;
using Melnotro.WorkspaceManager.Preferences;
using Melnotro.WorkspaceManager.ProjectServices;
using BelviMex.VariantManager;
using Autofac;
using ComparisonManager.Interfaces;
using Changes.Interfaces;
using Differences.Interfaces;
using ProjectServices.Interfaces;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.Main
{
    public class Entry
    {
        /// <summary>
        /// All registration happens in this constructor, so constructing Entry a second time runs
        /// every Init and IoCProvider pass again.
        /// </summary>
        public Entry()
        {
            DotNetSupportContext.Init();

            ChangesContext.Init();

            ComparatorsContext.Init();

            DifferencesContext.Init();

            PreferencesContext.Init();

            ProjectServicesContext.Init();

            DataModelContext.Init();

            VariantManagerContext.Init();
        }
    }

    internal static class DotNetSupportContext
    {
        public static void Init()
        {
            var builder = IoCProvider.GetBuilder();
            // SingleInstance makes the container create one DotNetTools on the first resolve and
            // return that object afterwards.
            builder.Register(compContext => new DotNetTools()).As<IDotNetTools>().SingleInstance();
            IoCProvider.SetOrUpdateContainer(builder);
        }
    }

    internal static class ChangesContext
    {
        public static void Init()
        {
            var builder = IoCProvider.GetBuilder();
            builder.Register(compContext =>
            {
                // The lambda runs on the first resolve only; later resolves get the object cached
                // by the container rather than reading ChangeServiceFactory.ChangeService again.
                return ChangeServiceFactory.ChangeService;
            }).As<IChangeService>().SingleInstance();
            IoCProvider.SetOrUpdateContainer(builder);
        }
    }

    internal static class ComparatorsContext
    {
        public static void Init()
        {
            var builder = IoCProvider.GetBuilder();
            builder.Register(compContext =>
            {
                return ComparisonManagerFactory.ComparisonManager;
            }).As<IComparisonManager>().SingleInstance();


            // The reader registrations are named Sch, PCB, SchLib and PCBLib and are not
            // single-instance, so each resolve builds a new reader. The caller must supply a named
            // parameter "Document"; its IWSM_Document value is cast to IDocument, and that cast
            // throws InvalidCastException for an object that does not implement IDocument.
            builder.Register((compContext, parameters) =>
            {
                return new ReaderPhysicalSchematic((IDocument)parameters.Named<IWSM_Document>("Document"));

            }).Named<IReaderPhysical>("Sch");


            builder.Register((compContext, parameters) =>
            {
                // Same contract as the schematic reader, resolved under the name "PCB".
                return new ReaderPhysicalPCB((IDocument)parameters.Named<IWSM_Document>("Document"));

            }).Named<IReaderPhysical>("PCB");


            builder.Register((compContext, parameters) =>
            {
                return new ReaderPhysicalSchLib((IDocument)parameters.Named<IWSM_Document>("Document"));

            }).Named<IReaderPhysical>("SchLib");


            builder.Register((compContext, parameters) =>
            {
                return new ReaderPhysicalPCBLib((IDocument)parameters.Named<IWSM_Document>("Document"));

            }).Named<IReaderPhysical>("PCBLib");

            IoCProvider.SetOrUpdateContainer(builder);
        }
    }

    internal static class DataModelContext
    {
        public static void Init()
        {
            var builder = IoCProvider.GetBuilder();
            builder.Register(compContext =>
            {
                // The IDataModelObjectFactory singleton is whatever
                // DataModelObjectFactory.Instance returns at the first resolve.
                return DataModelObjectFactory.Instance;
            }).As<IDataModelObjectFactory>().SingleInstance();
            IoCProvider.SetOrUpdateContainer(builder);
        }
    }

    internal static class DifferencesContext
    {
        public static void Init()
        {
            var builder = IoCProvider.GetBuilder();
            builder.Register(compContext =>
            {
                return DifferenceServiceFactory.DifferenceService;
            }).As<IDifferenceService>().SingleInstance();
            IoCProvider.SetOrUpdateContainer(builder);
        }
    }

    internal static class PreferencesContext
    {
        public static void Init()
        {
            var builder = IoCProvider.GetBuilder();
            builder.Register(compContext =>
            {
                return WorkspacePreferencesFactory.WorkspacePreferences;
            }).As<IWorkspacePreferences>().SingleInstance();

            builder.Register(compContext =>
            {
                // IVariantOption has no SingleInstance, so each resolve returns a new
                // VariantOption, unlike the preferences singleton registered just above.
                return new VariantOption();
            }).As<IVariantOption>();
            IoCProvider.SetOrUpdateContainer(builder);
        }
    }

    internal static class ProjectServicesContext
    {
        public static void Init()
        {
            var builder = IoCProvider.GetBuilder();
            builder.Register(compContext =>
            {
                // The name is fully qualified because Entry alone would bind to the bootstrap
                // class in this namespace.
                return Melnotro.WorkspaceManager.ProjectServices.Entry.Instance;
            }).As<IProjectServiceFactory>().SingleInstance();
            IoCProvider.SetOrUpdateContainer(builder);
        }
    }

    internal static class VariantManagerContext
    {
        public static void Init()
        {
            var builder = IoCProvider.GetBuilder();
            builder.Register(compContext =>
            {
                // One WorkspaceManagerFactory is created on the first resolve of
                // IWorkspaceManagerFactory and shared after that.
                return new WorkspaceManagerFactory();
            }).As<IWorkspaceManagerFactory>().SingleInstance();
            IoCProvider.SetOrUpdateContainer(builder);
        }
    }


}
