using Autofac;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.EmptyImplementations;
using Melnotro.Sch.Core.InterfaceProviders;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Interfaces.Base;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Core;

namespace Melnotro.Sch.Compilation.Compiler
{
    /// <summary>
    /// Registers the schematic compilation's services, as 086's HarnessContext does for the harness:
    /// the compilator as application state watcher and data model change notifier, one dynamic
    /// compilator under both of its interfaces, the compilation controller, the model types provider and the unhandled exception
    /// consumer. In the standalone schematic process the empty implementations stand in for the
    /// model types, the change notifications and the exception reports. Runs once, from SchCompilator's constructor.
    /// </summary>
    public static class AppContext
    {
        public static void Init(SchCompilator schCompilator)
        {
            var builder = IoCProvider.GetBuilder();
            builder.RegisterInstance(schCompilator).As<IApplicationStateWatcher>();

            if (ModelContext.WorksInSchematicStandaloneProcess())
            {
                builder.RegisterInstance(new EmptyUDMModelChangeNotifier()).As<IUDMModelChangeNotifier>();
                builder.RegisterInstance(new EmptyModelTypesProvider()).As<IModelTypesProvider>();
                builder.RegisterInstance(new EmptyUnhandledExceptionConsumer()).As<IUnhandledExceptionConsumer>();
            }
            else
            {
                builder.RegisterInstance(schCompilator).As<IUDMModelChangeNotifier>();
                builder.RegisterInstance(new ModelTypesProvider()).As<IModelTypesProvider>();
                builder.RegisterInstance(new UnhandledExceptionConsumer()).As<IUnhandledExceptionConsumer>();
            }

            // One dynamic compilator, so every resolver of either interface shares its project containers.
            var dynamicCompilator = new DynamicCompilerChangesWatcher();
            builder.RegisterInstance(dynamicCompilator).As<ISchDynamicCompilatorExt>();
            builder.RegisterInstance(dynamicCompilator).As<ISchDynamicCompilator>();

            builder.RegisterInstance(new CompilationController()).As<ICompilationController>();

            IoCProvider.SetOrUpdateContainer(builder);
        }
    }
}
