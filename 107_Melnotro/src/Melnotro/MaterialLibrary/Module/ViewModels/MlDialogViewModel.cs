/*
 * Dialog view model that creates the inner library view model through the UI service's factory and
 * disposes it with itself. It declares MlDialogSettings as its settings type, with a new empty
 * instance as the default.
 */
using System;
using Melnotro.Infrastructure.Composition;
using Melnotro.MaterialLibrary.Module.Settings;
using Melnotro.Infrastructure.Wpf;

namespace Melnotro.MaterialLibrary.Module.ViewModels
{
    public class MlDialogViewModel : ViewModelBase
    {
        public MlDialogViewModel(IDIContainer container) : base(container)
        {
            MlViewModel = UIService.ViewModelFactory.Create<MaterialLibrary.ViewModels.MaterialLibraryViewModel>();
        }

        protected override void DisposeCore()
        {
            ((IDisposable)this.MlViewModel).Dispose();
            base.DisposeCore();
        }

        protected override System.Type RequiredSettingsType => typeof(MlDialogSettings);

        protected override object CreateDefaultSettings()
        {
            return new MlDialogSettings();
        }

        public IViewModel MlViewModel { get; }
    }
}
