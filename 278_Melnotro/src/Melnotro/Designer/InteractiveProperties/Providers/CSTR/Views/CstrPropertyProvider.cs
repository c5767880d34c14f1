/*
 * Connects constraint-manager documents to the interactive properties panel by reporting its id,
 * server and document kinds, recognising constraint-manager entities, reading the selection from
 * the document and building data objects through the injected factory. Notification codes added in
 * RegisterNotification come back through ProcessNotification, which refreshes the selection view
 * via the injected service, but only while the panel is visible.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.InteractiveProperties.DataModel;
using Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel.Contracts;
using Melnotro.Designer.InteractiveProperties.Contracts;
using ConstraintsManager.Contracts.Integration.IPP;
using RT_ClientServerInterface;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.Views
{
    internal class CstrPropertyProvider : BasePropertyProvider
    {
        #region Fields
        /// <summary>
        /// Both data-object creation methods delegate to this factory.
        /// </summary>
        private readonly ICstrDataObjectFactory dataObjectFactory;
        private readonly IViewRepresentationService viewRepresentationService;
        #endregion

        #region Constructors
        public CstrPropertyProvider(ICstrDataObjectFactory dataObjectFactory, IViewRepresentationService viewRepresentationService)
        {
            this.dataObjectFactory = dataObjectFactory;
            this.viewRepresentationService = viewRepresentationService;
        }
        #endregion

        #region Overrides - BasePropertyProvider
        public override string Id => "CSTR";
        public override string ServerName => "ConstraintsManager2";
        public override IEnumerable<string> GetNativeDocumentKinds()
        {
            // A new list on each call.
            return new List<string>
            {
                "CstrPCB", "CstrSCH"
            };
        }

        public override bool IsPrimitiveRecognized(object primitive)
        {
            return primitive is IConstraintsManagerEntity;
        }

        public override IEnumerable<FilteredObject> ReadSelectionFromDocumentExplicit(IServerDocument document, bool selectOriginalPrimitives)
        {
            // Returns null rather than an empty sequence when the document is not a
            // constraint-manager document or yields no selection; each selected entity is wrapped
            // with false as the second argument.
            return (document as IConstraintsManagerServerDocument)?.GetSelectedEntities()?.Select(o => new FilteredObject(o, false));
        }

        public override object GetEmptySelectionObject(IServerDocument serverDocument, out int emptySelectionAddedCount)
        {
            // No empty-selection object is offered: the count is zero and null is returned.
            emptySelectionAddedCount = 0;
            return null;
        }

        public override IDataObject CreateDataObjectFromExternalObject(object externalObject)
        {
            return dataObjectFactory.CreateDataObjectFromExternalObject(externalObject);
        }

        public override IDataObject CreateDataObjectFromExternalProcess(object externalProcess)
        {
            return dataObjectFactory.CreateDataObjectFromExternalProcess(externalProcess);
        }

        public override void ProcessNotification(ITypedNotification notification, IServerDocument document, IInteractivePropertiesPanelView panelView)
        {
            // While the panel is hidden every notification is dropped, not queued.
            if (!panelView.Visible)
                return;

            // Only INotificationMessage notifications are handled; any other kind is ignored.
            if (notification is INotificationMessage)
            {
                switch (notification.GetNotificationCode())
                {
                    case 1:
                        viewRepresentationService.UpdateSelectionView(document);
                        break;

                    case 0:
                        // Code 0 refreshes the view only when at least one entity is selected;
                        // codes 1, 2 and 3 refresh it unconditionally.
                        if (IsAnyEntitySelected(document))
                            viewRepresentationService.UpdateSelectionView(document);
                        break;

                    case 2:
                        viewRepresentationService.UpdateSelectionView(document);
                        break;

                    case 3:
                        viewRepresentationService.UpdateSelectionView(document);
                        break;
                }
            }
        }

        public override void RegisterNotification(INotificationCodeList notificationCodeList)
        {
            // Registers the same four codes that ProcessNotification handles, then lets the base
            // class add its own.
            notificationCodeList.AddNotificationCode(1);
            notificationCodeList.AddNotificationCode(0);
            notificationCodeList.AddNotificationCode(2);
            notificationCodeList.AddNotificationCode(3);

            base.RegisterNotification(notificationCodeList);
        }

        private bool IsAnyEntitySelected(IServerDocument document)
        {
            // Comparing with true turns a null result, from a document of another type or a null
            // selection, into false.
            return (document as IConstraintsManagerServerDocument)?.GetSelectedEntities()?.Any() == true;
        }
        #endregion
    }
}
