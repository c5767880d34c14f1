/*
 * Implements the design reuse UI service by resolving panels and dialogs from the Autofac lifetime
 * scope it receives, so each one comes with its registered dependencies. Panel creation and the
 * snippet properties dialog are the members that do work; Initialize and RegisterListener are
 * empty, and two members throw NotSupportedException.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using Melnotro.DesignReuse.Contracts.Interfaces;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.Contracts.Interfaces.Services;
using Melnotro.DesignReuse.UI.Views;
using Melnotro.DesignReuse.UI.ViewModels;
using Autofac;

using Rt_DesignReuse.Interfaces;

using RT_ClientServerInterface;

namespace Melnotro.DesignReuse.UI
{
    internal class UIService : IDesignReuseUIService
    {
        private readonly ILifetimeScope scope;

        public UIService(ILifetimeScope scope)
        {
            this.scope = scope;
        }

        public DXP.ServerPanelForm CreateDesignReusePanel()
        {
            return scope.Resolve<MainPanelHostForm>();
        }

        public RT_SafeInterfaceList.ISafeInterfaceList GetReuseItems()
        {
            throw new NotSupportedException();
        }

        public void Initialize()
        {
        }

        public void RegisterListener(IDesignReuseListener listener)
        {
        }

        public void ShowCreateSnippetDialog()
        {
            throw new NotSupportedException();
        }

        public bool ShowSnippetPropertiesDialog(string name, string description, string dataFullFileName, TReuseModelKind reuseModelKind, IReuseItemsProvider itemsProvider)
        {
            var view = scope.Resolve<SnippetPropertiesDialogView>();
            
            // The arguments reach the view model only when the DataContext has the expected type;
            // the view's constructor assigns the injected view model, so this holds for resolved
            // views.
            if (view.DataContext is SnippetPropertiesDialogViewModel viewModel)
            {
                viewModel.Initialize(name, reuseModelKind, description, dataFullFileName, itemsProvider);
            }

            // ShowDialog blocks until the window closes and returns a nullable bool; a null result
            // is reported as false, the same as a cancel.
            return view.ShowDialog() ?? false;
        }
    }
}
