/*
 * Builds the Autofac container that the factory hands to its dialog wrappers, registering five
 * dialog view models.
 */
using Autofac;
using Melnotro.Sch.SchematicDialogs.UI.ViewModels.AlternatePinFunctions;
using Melnotro.Sch.SchematicDialogs.UI.ViewModels.ConnectionPointObjectsAssignment;
using Melnotro.Sch.SchematicDialogs.UI.ViewModels.MultipleLineTextEditor;
using Melnotro.Sch.SchematicDialogs.UI.ViewModels.SelectHarness;
using Melnotro.Sch.SchematicDialogs.UI.ViewModels.SelectSubcircuit;

namespace Melnotro.Sch.SchematicDialogs.Plugin
{
    public static class IoCProvider
    {
        public static IContainer Init()
        {
            var builder = new ContainerBuilder();

            // SingleInstance makes every resolve from one container return the same view model
            // object, together with any state left in it.
            builder.RegisterType<AlternatePinFunctionsViewModel>().SingleInstance();
            builder.RegisterType<SelectHarnessViewModel>().SingleInstance();
            builder.RegisterType<ConnectionPointObjectAssignmentViewModel>()
                .SingleInstance();

            builder.RegisterType<MultipleLineTextEditorViewModel>().SingleInstance();
            builder.RegisterType<SelectSubcircuitViewModel>().SingleInstance();

            return builder.Build();
        }
    }
}
