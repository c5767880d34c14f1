/*
 * Connects MBA documents to the interactive properties panel. It names the domain "MBA", registers
 * the unit converter that view-model properties request by name, passes data object creation to
 * the injected factory, and reads the current selection from the document. Update notifications
 * refresh the selection view through the injected view representation service, but only while the
 * panel is visible.
 */
using System.Collections.Generic;
using Melnotro.Designer.InteractiveProperties.Providers.MBA.DataModel.Contracts;
using Melnotro.Designer.InteractiveProperties.Common;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.DataModel;
using RT_ClientServerInterface;
using Melnotro.Designer.InteractiveProperties.Providers.MBA.DataModel.ValueConverters;
using RT_MBA.Controller;
using RT_MBA.DataModel;
using RT_MBA.Notifications;

namespace Melnotro.Designer.InteractiveProperties.Providers.MBA
{
    internal class MbaPropertyProvider : BasePropertyProvider, IPropertyProvider
    {
        #region Constants
        private const string DomainName = "MBA";
        private const string DocumentName = "MultiBoardAssembly";
        #endregion

        private readonly IMbaDataObjectFactory dataObjectFactory;
        private readonly IViewRepresentationService viewRepresentationService;

        public MbaPropertyProvider(IMbaDataObjectFactory dataObjectFactory, IViewRepresentationService viewRepresentationService)
        {
            this.dataObjectFactory = dataObjectFactory;
            this.viewRepresentationService = viewRepresentationService;
        }

        /// <summary>
        /// Id and ServerName return the same domain name.
        /// </summary>
        public override string Id => DomainName;
        public override string ServerName => DomainName;

        public override ValueConverterRegistry GetValueConverterRegistry()
        {
            ValueConverterRegistry valueConverterRegistry = new ValueConverterRegistry();
            // This key must match the ConverterType attributes on MbaMateViewModel's offset
            // properties.
            valueConverterRegistry.Add("MbaUnitValueConverter", typeof(MBAUnitValueConverter));
            return valueConverterRegistry;
        }

        public override IDataObject CreateDataObjectFromExternalObject(object externalObject) => ((IDataObjectFactory) this.dataObjectFactory).CreateDataObjectFromExternalObject(externalObject);

        public override IDataObject CreateDataObjectFromExternalProcess(object externalProcess) => ((IDataObjectFactory) this.dataObjectFactory).CreateDataObjectFromExternalProcess(externalProcess);

        /// <summary>
        /// Only objects implementing IMBA_CoreObjectDataModel count as this domain's primitives.
        /// </summary>
        public override bool IsPrimitiveRecognized(object primitive) => primitive is IMBA_CoreObjectDataModel;

        public override IEnumerable<string> GetNativeDocumentKinds() => new[] {DocumentName};

        /// <summary>
        /// The domain has no empty-selection object: null with a count of zero.
        /// </summary>
        public override object GetEmptySelectionObject(IServerDocument serverDocument, out int emptySelectionAddedCount)
        {
            emptySelectionAddedCount = 0;
            return null;
        }

        public override void ProcessNotification(ITypedNotification notification, IServerDocument document, IInteractivePropertiesPanelView panelView)
        {
            // A hidden panel ignores every notification.
            if (!panelView.Visible)
                return;

            // Only IMBA_UpdateIPPNotification triggers a refresh; other notification types are
            // dropped.
            if (notification is IMBA_UpdateIPPNotification updateIPPNotification)
            {
                viewRepresentationService.UpdateSelectionView(document);
            }
        }

        public override IEnumerable<FilteredObject> ReadSelectionFromDocumentExplicit(IServerDocument document, bool selectOriginalPrimitives)
        {
            List<FilteredObject> selection = new List<FilteredObject>();

            // The document must implement IMBA_SelectionController; otherwise the cast yields null
            // and the call throws a NullReferenceException.
            IMBA_ArrayList selectedObjects = (document as IMBA_SelectionController).GetSelectedObjects();
            for (int i = 0; i < selectedObjects.GetCount(); i++)
            {
                // Each selected item is wrapped with the flag false, in the order the document
                // lists them.
                selection.Add(new FilteredObject(selectedObjects.GetItems(i), false));
            }

            return selection;
        }

        /// <summary>
        /// Same requirement: the document must implement IMBA_ServerDocument.
        /// </summary>
        public override void ToggleMeasurementSystem(IServerDocument document) =>
            (document as RT_MBA.IMBA_ServerDocument).ToggleMeasurementSystem();
    }
}
