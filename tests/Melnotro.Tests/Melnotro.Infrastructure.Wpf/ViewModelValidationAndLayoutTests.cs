/*
 * Checks two parts of the view-model base. In external validation, annotations returned by
 * ExternalValidateCore become per-property errors only when they target the object set as
 * ExternalValidationTarget, and GetOverallValidationResult can add a summary. In layout, a
 * ViewModelsSource asks the document's layout service for the creators of one layout group and
 * builds the collection. On a matching change message it updates that collection in place,
 * keeping, creating and disposing view models by their ViewId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Validation;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Messages;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructureWpf
{
    public class ViewModelValidationAndLayoutTests
    {
        public class Layer
        {
        }

        public class LayerViewModel : ViewModelBase
        {
            public LayerViewModel(IDIContainer container, ViewModelBase parent, string viewId) : base(container, parent)
            {
                ViewIdValue = viewId;
            }

            public string ViewIdValue;
            public override string ViewId => ViewIdValue;
            public ValidationResult Findings;
            public bool Disposed;

            /// <summary>
            /// Findings may be null, and the test uses that to clear all external errors.
            /// </summary>
            protected override IValidationResult ExternalValidateCore() => Findings;

            /// <summary>
            /// Adds a summary error after the others whenever the base result holds any error.
            /// </summary>
            protected override ValidationResult GetOverallValidationResult()
            {
                var result = base.GetOverallValidationResult();
                if (result.HasErrors)
                    result.Add(new ValidationAnnotation(null, null, "Layer error(s) found", ValidationSeverity.Error));
                return result;
            }

            protected override void DisposeCore()
            {
                Disposed = true;
                base.DisposeCore();
            }
        }

        private class Layout : IViewLayoutService
        {
            public IDIContainer Container;
            public List<string> Views = new List<string>();
            public int Created;

            /// <summary>
            /// Each creator matches an existing view model by ViewId and otherwise builds a new
            /// one, counting builds in Created.
            /// </summary>
            public IEnumerable<IViewModelCreator> GetViewModels(IViewModel parentViewModel, string layoutGroup) =>
                Views.Select(id => new ViewModelCreator<LayerViewModel>(vm => vm.ViewId == id,
                    () => { Created++; return new LayerViewModel(Container, null, id); }));

            public event EventHandler<ViewModelCollectionChangedEventArgs> ViewModelCollectionChanged;
        }

        private static IDIContainer NewContainer()
        {
            var container = new UnityContainerAdapter();
            container.Configure(c => c.RegisterType<IMessenger, GalaSoftMessenger>(LifetimePolicy.Singleton));
            return container;
        }

        [Fact]
        public void Findings_about_the_shown_model_become_errors_of_the_properties_they_name()
        {
            var layer = new Layer();
            var viewModel = new LayerViewModel(NewContainer(), null, "Layer");
            viewModel.ValidationManager.ExternalValidationTarget = layer;
            var changed = new List<string>();
            viewModel.ErrorsChanged += (s, e) => changed.Add(e.PropertyName);
            viewModel.Findings = new ValidationResult(new[]
            {
                new ValidationAnnotation(layer, "Thickness", "Too thin", ValidationSeverity.Error),
                new ValidationAnnotation(new Layer(), "Name", "Another layer's error", ValidationSeverity.Error)
            });

            // The Thickness annotation targets the shown layer and becomes its error. The Name
            // annotation targets another Layer, so it appears neither in GetErrors nor in the
            // overall result.
            viewModel.ValidationManager.UpdateOverallValidationResult();

            Assert.True(viewModel.HasErrors);
            Assert.Equal(new[] { "Too thin" }, ((INotifyDataErrorInfo)viewModel).GetErrors("Thickness").Cast<string>());
            Assert.Empty(((INotifyDataErrorInfo)viewModel).GetErrors("Name").Cast<string>());
            // ErrorsChanged was raised once, only for the property that gained an error.
            Assert.Equal(new[] { "Thickness" }, changed);
            Assert.Equal(new[] { "Too thin", "Layer error(s) found" },
                viewModel.ValidationManager.OverallValidationResult.Errors.Select(e => e.Content));

            viewModel.Findings = null;
            viewModel.Validate();
            Assert.False(viewModel.HasErrors);
            // Clearing raises ErrorsChanged again for Thickness, which now has no errors.
            Assert.Equal(new[] { "Thickness", "Thickness" }, changed);
        }

        [Fact]
        public void A_layout_source_follows_the_layout_service_and_its_change_messages()
        {
            var container = NewContainer();
            var messenger = container.Resolve<IMessenger>();
            var layout = new Layout { Container = container, Views = { "Stackup", "Impedance" } };
            var document = new LayerViewModel(container, null, "Document") { LayoutService = layout };
            var source = new ViewModelsSource(messenger, document, "Main");
            // Builds the first collection of Stackup and Impedance, so Created is 2.
            source.UpdateCollection();
            var stackup = (LayerViewModel)source[0];
            var impedance = (LayerViewModel)source[1];

            layout.Views = new List<string> { "Board", "Stackup" };
            // A message from another sender with no view id or group does not update, so nothing
            // more is built.
            messenger.Send(new ViewModelCollectionChangedMessage(new object(), null, null));
            Assert.Equal(2, layout.Created);
            // This message names the layout, the document's "Document" id and the "Main" group, so
            // the source updates. Board is built (Created becomes 3), Stackup is kept and moves to
            // index 1, and Impedance is dropped and disposed.
            messenger.Send(new ViewModelCollectionChangedMessage(layout, "Document", "Main"));

            Assert.Equal(new[] { "Board", "Stackup" }, source.Cast<IViewModel>().Select(vm => vm.ViewId));
            Assert.Same(stackup, source[1]);
            Assert.True(impedance.Disposed);
            // A newly built view model comes back initialized.
            Assert.True(((LayerViewModel)source[0]).IsInitialized);
            Assert.Equal(3, layout.Created);

            source.Dispose();
            // Disposing the source disposes the view models it still holds.
            Assert.True(stackup.Disposed);
        }
    }
}
