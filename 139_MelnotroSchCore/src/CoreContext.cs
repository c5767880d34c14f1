using Autofac;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.FileVersionInfo;
using Melnotro.Sch.Core.InterfaceProviders;
using Melnotro.Sch.Core.Performance;
using Melnotro.Sch.Core.ProjectUtils.DataFile;
using Melnotro.Sch.Core.Validation;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Editor;
using Melnotro.Sch.Layer2Base.Validation;
using SCHInterfaces;

namespace Melnotro.Sch.Core
{
    /// <summary>
    /// Registers the schematic core's services, as 141's ModelContext does for the data model and
    /// 086's HarnessContext for the harness: the schematic utilities the factory hands the host, the
    /// project sheets' reader, the project validator over the checks its provider loads by name
    /// (Melnotro.Sch.Validation.dll), the external data access loaded by name when first asked for
    /// (Melnotro.Sch.Editor.dll), the implemented file versions and the component source tracker;
    /// in the full suite also the component service's libraries. Runs once, from SchDataModelFactory's
    /// type initializer, after ModelContext.Init.
    /// </summary>
    public static class CoreContext
    {
        public static void Init()
        {
            var builder = IoCProvider.GetBuilder();
            builder.RegisterInstance(SchCoreUtils.Instance).As<ISchematicUtils>();
            builder.RegisterInstance(new SchematicReaderAsync()).As<ISchematicReader>();
            // The validator is made when first asked for: its type reads the provider's checker once.
            builder.RegisterInstance(new ProjectValidatorProvider()).As<IProjectValidatorProvider>();
            builder.Register(compContext => new ProjectValidator(new ViolationsConsumer())).As<IProjectValidator>().As<IProjectValidatorOnDemand>().SingleInstance();
            builder.Register(compContext => ExternalDataAccessProvider.GetExternalDataAccess()).As<IExternalDataAccess>().SingleInstance();
            builder.RegisterInstance(ImplementedFileVersion.Instance).As<IImplementedFileVersionInfo>();
            builder.RegisterInstance(ComponentSourceTracker.Instance).As<IComponentSourceTracker>();
            if (!ModelContext.WorksInSchematicStandaloneProcess())
                builder.RegisterInstance(new ComponentServiceProvider()).As<IComponentServiceProvider>();
            IoCProvider.SetOrUpdateContainer(builder);
        }
    }
}
