/*
 * Services the older design reuse panel by resolving its forms, views and dialogs from the Autofac
 * lifetime scope it was given. The panel form is made by pairing a resolved form with a resolved
 * panel view, and the snippet dialogs open modally. Reuse items and listeners go to the panel view
 * model, which BootstrapperBuilder registers as a single shared instance, so every call reaches
 * the same one.
 */
using System;
using Autofac;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.Contracts.Interfaces.Services;
using Melnotro.DesignReuse.UI.ViewModels;
using Melnotro.DesignReuse.UI.Views;
using Rt_DesignReuse.Interfaces;
using RT_ClientServerInterface;
using RT_SafeInterfaceList;

namespace Melnotro.DesignReuse.UI.Old
{
    /// <summary>
    /// The UI service of the older design reuse panel: the panel form hosting the panel view, the
    /// snippet dialogs, and the panel's items and listeners.
    /// </summary>
    internal class UIServiceOld : IDesignReuseUIServiceOld
    {
        private readonly ILifetimeScope scope;

        public UIServiceOld(ILifetimeScope scope)
        {
            this.scope = scope;
        }

        // Resolved when first asked for: the panel's view model takes this service.
        private DesignReusePanelViewModel PanelViewModel => scope.Resolve<DesignReusePanelViewModel>();

        public void Initialize()
        {
        }

        public DXP.ServerPanelForm CreateDesignReusePanel()
        {
            var form = scope.Resolve<DesignReusePanelFormOld>();
            // The view is handed to the form before the form is returned, so the caller gets a
            // form already hosting the panel view.
            form.Initialize(scope.Resolve<DesignReusePanelView>());
            return form;
        }

        public void ShowCreateSnippetDialog()
        {
            scope.Resolve<CreateSnippetDialogView>().ShowDialog();
        }

        public bool ShowSnippetPropertiesDialog(string name, string description, string dataFullFileName, TReuseModelKind reuseModelKind, IReuseItemsProvider itemsProvider)
        {
            var view = scope.Resolve<SnippetPropertiesDialogView>();
            // The view model is taken from the view's DataContext; if that is another type, the
            // dialog opens without the given values.
            if (view.DataContext is SnippetPropertiesDialogViewModel viewModel)
            {
                viewModel.Initialize(name, reuseModelKind, description, dataFullFileName, itemsProvider);
            }

            // A dialog closed without a result (null) counts as not accepted.
            return view.ShowDialog() ?? false;
        }

        public ISafeInterfaceList GetReuseItems()
        {
            return PanelViewModel.GetReuseItems();
        }

        public void RegisterListener(IDesignReuseListener listener)
        {
            PanelViewModel.RegisterListener(listener);
        }
    }
}
