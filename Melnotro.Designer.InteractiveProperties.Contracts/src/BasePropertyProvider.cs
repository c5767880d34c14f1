/*
 * Leaves a provider to implement only what ties it to its own documents and data objects: the
 * eight abstract members have no default, while the four virtual ones below can be overridden one
 * at a time when a provider needs them.
 */
using System.Collections.Generic;
using Melnotro.Designer.InteractiveProperties.Common;
using RT_ClientServerInterface;

namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// The base of the providers: a provider registers no notification codes, ignores
    /// notifications, has no measurement system to toggle and brings no value converters unless it
    /// says otherwise.
    /// </summary>
    public abstract class BasePropertyProvider : IPropertyProvider
    {
        public abstract string Id { get; }

        public abstract string ServerName { get; }

        public abstract IEnumerable<string> GetNativeDocumentKinds();

        public abstract bool IsPrimitiveRecognized(object primitive);

        public abstract IEnumerable<FilteredObject> ReadSelectionFromDocumentExplicit(IServerDocument document, bool selectOriginalPrimitives);

        /// <summary>
        /// The out count must be assigned by every override before it returns, even when no object
        /// is added.
        /// </summary>
        public abstract object GetEmptySelectionObject(IServerDocument serverDocument, out int emptySelectionAddedCount);

        public abstract IDataObject CreateDataObjectFromExternalObject(object externalObject);

        public abstract IDataObject CreateDataObjectFromExternalProcess(object externalProcess);

        public virtual void RegisterNotification(INotificationCodeList notificationCodeList)
        {
        }

        public virtual void ProcessNotification(ITypedNotification notification, IServerDocument document, IInteractivePropertiesPanelView panelView)
        {
        }

        public virtual void ToggleMeasurementSystem(IServerDocument document)
        {
        }

        /// <summary>
        /// Each call returns a new, empty registry, so converters a caller adds to it show up in no
        /// other call's result.
        /// </summary>
        public virtual ValueConverterRegistry GetValueConverterRegistry() => new ValueConverterRegistry();
    }
}
