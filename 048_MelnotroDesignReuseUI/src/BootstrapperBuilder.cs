using Autofac;
using Melnotro.DesignReuse.Contracts.Interfaces.Services;
using Melnotro.DesignReuse.UI.ViewModels;
using Melnotro.DesignReuse.UI.Views;

namespace Melnotro.DesignReuse.UI.Old
{
    /// <summary>
    /// Registers the older design reuse panel: one panel view model shared by the panel, its
    /// service and the server module; a new view, form or dialog on each resolve.
    /// </summary>
    public class BootstrapperBuilder
    {
        public static void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CreateSnippetDialogViewModel>();
            builder.RegisterType<CreateSnippetDialogView>();
            builder.RegisterType<SnippetPropertiesDialogViewModel>();
            builder.RegisterType<SnippetPropertiesDialogView>();

            builder.RegisterType<UIServiceOld>().As<IDesignReuseUIServiceOld>().SingleInstance();

            builder.RegisterType<DesignReusePanelViewModel>().SingleInstance();
            builder.RegisterType<DesignReusePanelView>();
            builder.RegisterType<DesignReusePanelFormOld>();
        }
    }
}
