/*
 * Creates a new standard stackup document in a temporary file and gives it to a
 * StandardViewLayoutProvider through a document view model. The test then drives the provider
 * through a shared messenger. Messages carrying an unknown document ID or a different feature set
 * manager raise nothing. Messages for the document's ID and its own feature set manager each raise
 * the event once and send one ViewModelCollectionChangedMessage. After Dispose, a further
 * selection message raises nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Messages;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.StandardStackup.UI.Services;
using Melnotro.LayerStackManager.UI;
using Melnotro.LayerStackManager.UI.Messages;
using Melnotro.LayerStackManager.UI.ViewModels;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.LayerStackManagerImplementation;
using Xunit;

namespace Melnotro.Tests.LayerStackManagerStandardStackupUI
{
    /// <summary>
    /// The standard stackup's view layout over a new standard document: it asks its views to lay
    /// themselves out again when a selection of its own document or its feature set changes, and
    /// not for other documents' messages or once disposed. (The view models it creates are WPF's,
    /// which Mono lacks.)
    /// </summary>
    public class StandardViewLayoutProviderTests
    {
        /// <summary>
        /// A minimal view model that only hands the provider the document it watches.
        /// </summary>
        private class DocumentView : IDocumentViewModel
        {
            public IStackupDocumentInternal Document { get; set; }
        }

        [Fact]
        public void The_layout_is_refreshed_for_its_own_documents_selections_and_features_until_disposed()
        {
            var component = NewStackupDocumentTests.CreateComponent(StandardAssemblyComponent.GetRuntimeComponentDescriptors());
            var document = (IStackupDocumentInternal)component.CreateNewStackupDocument(
                Path.Combine(Path.GetTempPath(), "lsm-" + Guid.NewGuid().ToString("N") + ".stackupx"));
            var messenger = new GalaSoftMessenger();
            var provider = new StandardViewLayoutProvider(messenger, new DocumentView { Document = document });
            var raised = new List<ViewModelCollectionChangedEventArgs>();
            var sent = new List<ViewModelCollectionChangedMessage>();
            provider.ViewModelCollectionChanged += (s, e) => raised.Add(e);
            // The test registers as a recipient, so each ViewModelCollectionChangedMessage the
            // provider sends lands in sent.
            messenger.Register<ViewModelCollectionChangedMessage>(this, sent.Add);

            // A fresh GUID matches no document, and an empty IFeatureSetManager host object is not
            // the document's feature set manager.
            messenger.Send(new SelectedLayerChangedMessage(this, Guid.NewGuid(), null));
            messenger.Send(new FeatureSetChangedMessage(HostObject.Of<IFeatureSetManager>(new Dictionary<string, Func<object[], object>>())));
            Assert.Empty(raised);

            messenger.Send(new SelectedDrillSpanChangedMessage(this, document.DocumentId, null));
            messenger.Send(new FeatureSetChangedMessage(document.FeatureSetManager));
            // One refresh each, for the drill-span selection and for the document's own feature
            // set.
            Assert.Equal(2, raised.Count);
            // Both refreshes carry a null parent view path and a null layout group.
            Assert.All(raised, e => Assert.True(e.ParentViewFullPath == null && e.LayoutGroup == null));
            Assert.Equal(2, sent.Count);
            // The provider sends the message with itself as the sender.
            Assert.Same(provider, sent[0].Sender);

            provider.Dispose();
            // This message carries the document's own ID, yet the count stays at 2 because the
            // provider has been disposed.
            messenger.Send(new SelectedStackChangedMessage(this, document.DocumentId, null));
            Assert.Equal(2, raised.Count);
        }
    }
}
