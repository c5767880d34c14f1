/*
 * Exposes the license management UI to COM callers and builds its object graph. Each call to
 * GetFrameView or GetMelnotroStoreFacade initializes the logger and builds a new Autofac container
 * from ContainerServiceProvider's registrations. GetFrameView wires the repository and main view
 * model into a LicenseMainView and returns it with a release action that tears them down.
 * GetLicenseManagementFrame hosts that view in a WinForms FrameHostForm and passes the release
 * action to a FrameExternalForm, which runs it when the scene is released.
 */
using System;
using Melnotro.License.FrameViews.Bootstrap;
using Melnotro.License.FrameViews.Infrastructure.ViewModels;
using Melnotro.License.FrameViews.Repositories;
using Melnotro.License.FrameViews.Services;
using Melnotro.License.FrameViews.Views;
using Autofac;
using RT_ClientServerInterface;
using RT_LicenseManagement;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Forms;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.FrameViews;

namespace Melnotro.License.FrameViews
{
    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so COM clients reach this type only
    /// through the interfaces it implements.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Entry : ILicenseFrameFactory, IMelnotroStoreFacadeFactory
    {
        public static System.Tuple<LicenseMainView, System.Action> GetFrameView(ILicenseUIManager licenseUiManager)
        {
            Logger.Initialize();

            var containerBuilder = new ContainerBuilder();
            ContainerServiceProvider.Register(containerBuilder);
            var container = containerBuilder.Build();

            IRepository repository = container.Resolve<IRepository>();

            // Resolution may yield null, so both repository calls are guarded.
            repository?.Initialize(licenseUiManager);
            repository?.SubscribeChangesAndRefresh();

            IMainViewModel mainViewModel = container.Resolve<IMainViewModel>();
            // The main view model receives every registered IContentViewModel.
            mainViewModel?.Initialize(container.Resolve<System.Collections.Generic.IEnumerable<IContentViewModel>>());

            var form = new LicenseMainView(mainViewModel);
            // The release action clears the view's bindings first, then unloads data, disposes the
            // repository and finally the container the objects were resolved from.
            return new System.Tuple<LicenseMainView, System.Action>(form, () =>
            {
                BindingOperations.ClearAllBindings(form);

                mainViewModel?.UnloadData();
                (repository as IDisposable)?.Dispose();
                container.Dispose();
            });
        }

        public IMelnotroStoreFacade GetMelnotroStoreFacade()
        {
            Logger.Initialize();

            var containerBuilder = new ContainerBuilder();
            ContainerServiceProvider.Register(containerBuilder);
            var container = containerBuilder.Build();

            return container.Resolve<IMelnotroStoreFacade>();
        }

        public IExternalForm GetLicenseManagementFrame(ILicenseUIManager licenseUiManager)
        {
            FrameHostForm form = new FrameHostForm();
            
            form.SuspendLayout();

            Tuple<LicenseMainView, Action> viewAndReleaseCallback;
            
            // The finally block resumes layout even if building the view throws; the exception
            // still propagates, so no FrameExternalForm is created.
            try
            {
                viewAndReleaseCallback = GetFrameView(licenseUiManager);
                form.WpfHost.Child = viewAndReleaseCallback.Item1;
            }
            finally
            {
                form.ResumeLayout(true);
            }

            FrameExternalForm frameExternalForm = new FrameExternalForm(form, viewAndReleaseCallback.Item2);
            WinFormsExtenstions.DetachDevExpressMessageFilter();

            return frameExternalForm;
        }
    }
}
