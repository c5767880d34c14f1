/*
 * Registers with an Autofac container builder the requirements panel view, its view model, and one
 * shared PanelHostForm that resolves as ServerPanelForm.
 */
using Melnotro.Requirements.UI.ViewModels;
using Melnotro.Requirements.UI.Views;
using Autofac;
using DXP;

namespace Melnotro.Requirements.UI;

public static class BootstrapperBuilder
{
    public static void Register(ContainerBuilder builder)
    {
        builder.RegisterType<PanelHostForm>().As<ServerPanelForm>().SingleInstance();
        builder.RegisterType<RequirementsPanelView>();
        builder.RegisterType<RequirementsPanelViewModel>();
    }
}
