/*
 * Builds the dependency container for the schematic data model: Init takes the builder from
 * IoCProvider, picks service implementations for one of three process kinds, and hands the builder
 * back through SetOrUpdateContainer. The three kinds are an ark process, detected by the name test
 * in WorksInArkProcess; a standalone schematic process, detected through ProcessContext.Context;
 * and any other host, which also gets version control and simulation services from the DXP
 * globals. ProcessContext.Context has to be set before Init runs, because the standalone test
 * reads it at that moment. Most registrations are delegates, so the host objects behind them are
 * fetched, and servers possibly started, only when first resolved.
 */
using System;
using System.Diagnostics;
using Melnotro.DotNetSupport;
using Melnotro.Edp.Classes.Utils.CursorManager;
using Melnotro.Edp.Interfaces.DataModel.TextPlacement;
using Melnotro.Edp.Interfaces.Utils.CursorManager;
using Melnotro.Sch.Base.Cache;
using Melnotro.Sch.Base.InternalImplementations;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.RobotManager;
using Melnotro.Sch.DataModel.Editor;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Objects;
using Autofac;
using RT_ClientServerInterface;
using RT_IntegratedLibrary;
using RT_ProductFeatureInterfaces;
using RT_VcsInterfaces;
using RT_Workspace;
using Rt_AdvSim;
using Rt_Schematic;
using Rt_SiSupport;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel
{
    public static class ModelContext
    {
        /// <summary>
        /// Caches the process name test; it is null until WorksInArkProcess first runs, then fixed
        /// for the life of the process.
        /// </summary>
        private static bool? worksInArkProcess;

        public static void Init()
        {
            var builder = IoCProvider.GetBuilder();

            // Both flags are read once here and reused below, so ark and standalone processes
            // share the ArkSynchronizationContext while any other host gets
            // AdSynchronizationContext.
            var worksInArk = WorksInArkProcess();
            var worksInStandalone = WorksInSchematicStandaloneProcess();
            if (worksInArk || worksInStandalone)
                builder.RegisterInstance(new ArkSynchronizationContext()).As<ISynchronizationContext>();
            else
                builder.RegisterInstance(new AdSynchronizationContext()).As<ISynchronizationContext>();

            // Version control and simulation services are registered only when the code runs in
            // neither an ark nor a standalone process.
            if (!worksInArk && !worksInStandalone)
            {
                builder.Register(compContext => VCS.GlobalVars.VcsManager).As<IVcsManager>().SingleInstance();

                // The simulation server is looked up, and started if absent, on first resolve; the
                // as cast gives null when the module does not implement ISimSupportServerModule.
                builder.Register(compContext => GetOrStartServerModule(SchDataConsts.ModelTypeSIM) as ISimSupportServerModule).SingleInstance();
                // Preferences are the same simulation module seen through another interface, so
                // both registrations share one object.
                builder.Register(compContext => compContext.ResolveOptional<ISimSupportServerModule>() as ISimSupportPreferences).SingleInstance();
            }

            // Standalone swaps in the Internal feature classes and a FakeCursorManager, and no
            // IHarnessDesignFeatures is registered in this branch.
            if (worksInStandalone)
            {
                builder.Register(compContext => new InternalSchematicFeatures()).As<ISchematicFeatures>().SingleInstance();
                builder.Register(compContext => new InternalPcbFeatures()).As<IPCBFeatures>().SingleInstance();
                builder.Register(compContext => new InternalSystemFeatures()).As<ISystemFeatures>().SingleInstance();
                builder.Register(compContext => new InternalEdaFeatures()).As<IEDAFeatures>().SingleInstance();

                builder.RegisterInstance(new InternalDXPUtilsWrapper()).As<IDXPUtilsWrapper>().SingleInstance();

                builder.RegisterInstance(new FakeCursorManager()).As<ICursorManager>().SingleInstance();

                // Unlike the delegate registrations, this runs during Init and sets the helper on
                // the shared SchDataModel instance right away.
                SchDataModel.Instance.SetHelper(new InternalSchDataModelHelper(null));
            }
            else
            {
                // Ark processes land in this branch too, so they also depend on
                // DXP.GlobalVars.Client being available.
                builder.Register(compContext => DXP.GlobalVars.Client).As<IClient>().SingleInstance();
                // Registered under the module's returned type; the two registrations below resolve
                // it and cast it to the schematic and assistant interfaces.
                builder.Register(compContext => DXP.GlobalVars.Client.GetServerModuleByName("SCH")).SingleInstance();
                builder.Register(compContext => RobotsManager.Instance).As<IRobotManager>().SingleInstance();
                builder.Register(compContext => compContext.ResolveOptional<IServerModule>() as ISch_ServerInterface).SingleInstance();
                builder.Register(compContext => compContext.ResolveOptional<IServerModule>() as IAssistantManager).SingleInstance();

                builder.Register(compContext => new SchematicFeatures()).As<ISchematicFeatures>().SingleInstance();
                builder.Register(compContext => new PcbFeatures()).As<IPCBFeatures>().SingleInstance();
                builder.Register(compContext => new HarnessDesignFeatures()).As<IHarnessDesignFeatures>().SingleInstance();
                builder.Register(compContext => new SystemFeatures()).As<ISystemFeatures>().SingleInstance();
                builder.Register(compContext => new EdaFeatures()).As<IEDAFeatures>().SingleInstance();

                builder.Register(compContext => DXP.GlobalVars.DXPWorkSpace as IWorkspace).As<IWorkspace>().SingleInstance();
                builder.Register(compContext => EDP.Utils.LoadModelTypeManager()).SingleInstance();
                builder.Register(compContext => EDP.Utils.LoadIntegratedLibraryManager()).SingleInstance();
                // SiSupport uses the same look-up-then-start path as the simulation server.
                builder.Register(compContext => GetOrStartServerModule("SiSupport") as ISiSupportServerModule).SingleInstance();
                builder.Register(compContext => ComponentUtils.CreateUpdateParameterOptions()).As<RT_Workspace.IUpdateParameterOptions>().SingleInstance();

                builder.RegisterInstance(new DXPUtilsWrapper()).As<IDXPUtilsWrapper>().SingleInstance();

                builder.RegisterInstance(new FormsCursorManager()).As<ICursorManager>().SingleInstance();
            }

            // The settings provider is told whether the process is ark or standalone, the same
            // condition that chose the synchronization context.
            builder.RegisterInstance(new GlobalSettingsProvider(worksInArk || worksInStandalone))
                .As<IGlobalSettingsProvider>();

            builder.RegisterInstance(new ProjectReference())
                .As<IProjectReference>();

            builder.Register(compContext => new StringSizeCalculator()).As<IStringSizeCalculator>().SingleInstance();

            builder.RegisterInstance(new DotNetTools()).As<IDotNetTools>();

            builder.RegisterInstance(WirerManager.Instance)
                .As<IWirerManager>();

            // Runs last, once all registrations for this process kind are on the builder.
            IoCProvider.SetOrUpdateContainer(builder);
        }

        /// <summary>
        /// The match is a case-insensitive substring test, so a process named SparkTool counts as
        /// ark because it contains "ark".
        /// </summary>
        public static bool WorksInArkProcess()
        {
            if (!worksInArkProcess.HasValue)
                worksInArkProcess = Process.GetCurrentProcess().ProcessName.IndexOf("ark", StringComparison.OrdinalIgnoreCase) != -1;

            return worksInArkProcess.Value;
        }

        /// <summary>
        /// Not cached: it reads ProcessContext.Context on every call, so the answer follows later
        /// changes to that property.
        /// </summary>
        public static bool WorksInSchematicStandaloneProcess()
        {
            return ProcessContext.Context == Context.Standalone;
        }

        /// <summary>
        /// Looks the module up by name; only when it is missing does it call StartServer and look
        /// again, and if the start fails the null from the first lookup is returned.
        /// </summary>
        private static IServerModule GetOrStartServerModule(string serverName)
        {
            var module = DXP.GlobalVars.Client.GetServerModuleByName(serverName);
            if (module is null && DXP.GlobalVars.Client.StartServer(serverName))
                return DXP.GlobalVars.Client.GetServerModuleByName(serverName);

            return module;
        }
    }
}
