/*
 * Library dialog window that gets its own child of the library container. Undo/redo, a UI service
 * bound to this window, and a process factory are registered there as singletons. The container is
 * attached to the window, and the dialog view model is created from it before the XAML is
 * initialized. Both are disposed when the window unloads. On closing, the library view gets to
 * decide whether to cancel, and a maximized window is set back to normal.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.MaterialLibrary.Module.ViewModels.Handlers;
using Melnotro.MaterialLibrary.Views;
using Melnotro.Controls.Wpf;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Settings;
using Melnotro.Infrastructure.Settings.Json;
using Melnotro.Infrastructure.Wpf.Composition;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.UndoRedo;
using Melnotro.Infrastructure.Wpf.UndoRedo;
using Melnotro.Infrastructure.Wpf.Services;
using Melnotro.Infrastructure.Wpf.Validation;
using Melnotro.Infrastructure.Wpf.Windows;
using Melnotro.Infrastructure.Wpf.Windows.Assets;
using WindowClosingEventArgs = Melnotro.Infrastructure.Wpf.Windows.WindowClosingEventArgs;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.Infrastructure.Localization;
using Melnotro.MaterialLibrary.Component;
using Melnotro.MaterialLibrary.Module.Component;

namespace Melnotro.MaterialLibrary.Module.Views
{
    public partial class MlDialogView : Melnotro.Controls.Wpf.Window
    {
        /// <summary>
        /// Owned by this window and disposed in MainWindow_Unloaded.
        /// </summary>
        private readonly IDIContainer windowContainer;

        internal MlDialogView(MaterialLibraryModuleComponent materialLibraryModuleComponent)
        {
            // Window can be created from "DXP -> Show" or showing of WPF editor. Thats why we need new window container
            windowContainer = materialLibraryModuleComponent.MlComponent.GetLibraryContainer().CreateChildContainer();
            // Registration comes before the Resolve of IUIService a few lines down, which relies
            // on it.
            SetupContainer(windowContainer);

            // Set before InitializeComponent, so the container is in place when the XAML content
            // is built.
            UIContainer.SetDIContainer(this, windowContainer);
            var uIService = windowContainer.Resolve<IUIService>();

            // Setup Datacontext
            DataContext = uIService.ViewModelFactory.Create<ViewModels.MlDialogViewModel>();

            Unloaded += MainWindow_Unloaded;

            InitializeComponent();
        }

        /// <summary>
        /// Clears command bindings, then disposes the view model if it is IDisposable. The
        /// container is disposed last, since the view model was created from it.
        /// </summary>
        private void MainWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            CommandBindings.Clear();
            (DataContext as IDisposable)?.Dispose();
            windowContainer.Dispose();
        }


        private void SetupContainer(IDIContainer container)
        {
            container.Configure(config =>
            {
                config.RegisterType<IUndoRedoManager, UndoRedoManager>(LifetimePolicy.Singleton);
                config.RegisterType<IUndoRecorder, UndoRecorder>(LifetimePolicy.Singleton);
                // The UI service receives the container, a reference to this window, and the
                // window factory resolved while configuring.
                config.RegisterInstance<IUIService>(new UIService(container, new WindowReference(this), container.Resolve<IWindowFactory>()), LifetimePolicy.Singleton);

                var processFactory = new InteractiveProcessFactory(container);
                config.RegisterInstance<IInteractiveProcessFactory>(processFactory, LifetimePolicy.Singleton);
            });
        }

        /// <summary>
        /// Base handlers may cancel first. Otherwise the library view gets a
        /// WindowClosingEventArgs, and its Cancel is used only when a handler marked the event
        /// handled.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (e.Cancel)
                return;

            var closingEventArgs = new WindowClosingEventArgs();
            LibraryView.RaiseEvent(closingEventArgs);
            if (closingEventArgs.Handled)
            {
                e.Cancel = closingEventArgs.Cancel;
            }
        }

        private void CloseCommandHandler(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Any maximize is reverted to the normal state, so the window cannot stay maximized.
        /// </summary>
        private void OnWindowStateChanged(object sender, EventArgs e)
        {
            if (this.WindowState == System.Windows.WindowState.Maximized)
            {
                this.WindowState = System.Windows.WindowState.Normal;
            }
        }
    }
}
