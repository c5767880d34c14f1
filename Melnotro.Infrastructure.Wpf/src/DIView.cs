using System;
using System.Windows;
using System.Windows.Controls;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.UndoRedo;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// Base of the views placed in a tree whose container is set with
    /// <see cref="UIContainer.SetDIContainer"/>; the services of that container are at hand.
    /// A view that names the type of its view model (<see cref="ExpectedVMType"/>) gets one from
    /// that container when it is loaded, unless its data context already is one.
    /// </summary>
    public class DIView : UserControl, IView
    {
        public DIView()
        {
            Loaded += OnLoadedResolveViewModel;
        }

        public Type ExpectedVMType { get; set; }

        /// <summary>The constructor arguments the view model is resolved with.</summary>
        public CtorParameterOverride[] VMCtorParameterOverrides { get; set; }

        public IUIService UIService => UIContainer.GetDIContainer(this)?.TryResolve<IUIService>();

        public IUndoRecorder UndoRecorder => UIContainer.GetDIContainer(this)?.TryResolve<IUndoRecorder>();

        private void OnLoadedResolveViewModel(object sender, RoutedEventArgs e)
        {
            if (ExpectedVMType == null || ExpectedVMType.IsInstanceOfType(DataContext))
                return;
            var container = UIContainer.GetDIContainer(this);
            if (container != null)
                DataContext = container.Resolve(ExpectedVMType, VMCtorParameterOverrides ?? new CtorParameterOverride[0]);
        }
    }
}
