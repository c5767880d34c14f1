/*
 * Registers the harness services in the shared IoC container builder, publishes the container, and
 * then starts the changes watcher. The IApplicationStateWatcher registration depends on the host
 * process: a NonStandardAppStateWatcher inside Ark or standalone schematic processes, otherwise
 * the passed HarnessCore itself. One HarnessChangesWatcher instance is registered under three
 * interfaces, so all three resolve to the same object. Analytics is registered only when the
 * product does not report the NoGUI UI feature.
 */
using Autofac;
using Melnotro.Har.Core.Debug;
using Melnotro.Har.Core.Utils;
using Melnotro.Har.Core.Validation;
using Melnotro.Sch.Base.NonStandardImplementations;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Interfaces.Base;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Interfaces.Core.Harness.Debug;
using Melnotro.Sch.Interfaces.Debug;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Core
{
    public static class HarnessContext
    {
        public static void Init(HarnessCore harnessCore)
        {
            var builder = IoCProvider.GetBuilder();
          
            if (ModelContext.WorksInArkProcess() || ModelContext.WorksInSchematicStandaloneProcess())
            {
                builder.RegisterInstance(new NonStandardAppStateWatcher()).As<IApplicationStateWatcher>();
            }
            else
            {
                builder.RegisterInstance(harnessCore).As<IApplicationStateWatcher>();
            }

            var watcher = new HarnessChangesWatcher();
            builder.RegisterInstance(watcher).As<IHarnessChangesWatcher>();
            builder.RegisterInstance(watcher).As<IHarnessExtendedDataProvider>();
            builder.RegisterInstance(watcher).As<IHarnessProjectsProvider>();
            builder.RegisterInstance(new HarnessObjectInfoProvider()).As<IHarnessObjectInfoProvider>();
            builder.RegisterInstance(new HarnessParameterEvaluator()).As<IHarnessParameterEvaluator>();
            builder.RegisterInstance(new HarnessViolationsCheckerProvider()).As<IHarnessViolationsCheckerProvider>();
            // This runs before SetOrUpdateContainer, so the HarnessUtils it returns must not
            // resolve the watcher yet; HarnessCore defers that lookup through a delegate.
            builder.RegisterInstance(harnessCore.CreateHarnessUtils()).As<SCHInterfaces.IHarnessUtils>();

            if (!DXP.GlobalVars.Client.ProductInfo().SupportsUIFeature("NoGUI", false))
            {
                builder.RegisterType<Edp.Classes.Analytics.AnalyticsMonitorService>()
                .As<Edp.Classes.Analytics.IAnalyticsMonitorService>()
                .WithParameter("scope", "HAR")
                .SingleInstance();
            }

            IoCProvider.SetOrUpdateContainer(builder);

            // Init runs only after the container has been set or updated, so the registrations
            // above are in place when the watcher starts.
            watcher.Init();
        }
    }
}
