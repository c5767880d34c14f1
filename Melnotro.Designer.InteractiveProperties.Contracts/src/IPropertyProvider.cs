using System.Collections.Generic;
using Melnotro.Designer.InteractiveProperties.Common;
using RT_ClientServerInterface;

namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// What a provider plug-in tells the panel: the server and document kinds it serves, the
    /// selection of a document as objects, the data objects made from them and the notifications
    /// that refresh the panel.
    /// </summary>
    public interface IPropertyProvider
    {
        string Id { get; }

        string ServerName { get; }

        IEnumerable<string> GetNativeDocumentKinds();

        bool IsPrimitiveRecognized(object primitive);

        IEnumerable<FilteredObject> ReadSelectionFromDocumentExplicit(IServerDocument document, bool selectOriginalPrimitives);

        object GetEmptySelectionObject(IServerDocument serverDocument, out int emptySelectionAddedCount);

        IDataObject CreateDataObjectFromExternalObject(object externalObject);

        IDataObject CreateDataObjectFromExternalProcess(object externalProcess);

        void RegisterNotification(INotificationCodeList notificationCodeList);

        void ProcessNotification(ITypedNotification notification, IServerDocument document, IInteractivePropertiesPanelView panelView);

        void ToggleMeasurementSystem(IServerDocument document);

        ValueConverterRegistry GetValueConverterRegistry();
    }
}
