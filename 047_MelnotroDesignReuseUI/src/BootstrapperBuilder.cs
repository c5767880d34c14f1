/*
 * Registers the panel and snippet-properties dialog views and view models with an Autofac
 * container builder, and binds UIService as the one shared IDesignReuseUIService.
 */
using System.Windows;
using Melnotro.DesignReuse.Contracts.Interfaces.Services;
using Melnotro.DesignReuse.UI.Views;
using Melnotro.DesignReuse.UI.ViewModels;
using Autofac;

namespace Melnotro.DesignReuse.UI
{
    public class BootstrapperBuilder
    {
        public static void Register(ContainerBuilder builder)
        {
            // Initialize dialog services
            builder.RegisterType<SnippetPropertiesDialogViewModel>();
            // With Autofac's default per-dependency lifetime, each Resolve yields a new dialog
            // view and view model, so every dialog shown by UIService starts fresh.
            builder.RegisterType<SnippetPropertiesDialogView>();

            // Initialize UI services
            builder.RegisterType<UIService>().As<IDesignReuseUIService>().SingleInstance();
            
            // Initialize design reuse panel services
            builder.RegisterType<MainPanelViewModel>();
            builder.RegisterType<MainPanelView>();
            builder.RegisterType<MainPanelHostForm>();
        }
    }
}
