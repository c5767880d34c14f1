/*
 * A popup notification that names who started editing a document and what kind of document it is,
 * with its title fixed in the constructor. It keeps no document path; the base class handles
 * placement.
 */
using System;
using Melnotro.Controls.Wpf.WindowPlacement;
using Melnotro.Dxp.Edms.InUseManager.Model;
using Melnotro.Dxp.Edms.PopupNotifications;

namespace Melnotro.Dxp.Edms.InUseManager.PopupNotifications
{
    /// <summary>
    /// Tells the user that another user started editing a document they have open.
    /// </summary>
    public class DocumentEditingStartedNotification : PopupNotification, IDocumentPopupNotification
    {
        public DocumentEditingStartedNotification(RemoteUserInfo remoteUserInfo, RemoteUserAction remoteAction, string documentKind,
            Func<Rect> dockingElementRectangleFunc, PopupNotificationPlacement noPlacement)
            : base(dockingElementRectangleFunc, noPlacement)
        {
            RemoteUserInfo = remoteUserInfo;
            RemoteAction = remoteAction;
            DocumentKind = documentKind;
            // remoteUserInfo must not be null. Its FullName is read without a check, so a null
            // value throws NullReferenceException while the notification is being constructed.
            Title = $"{remoteUserInfo.FullName} started editing this {documentKind} document";
        }

        public RemoteUserInfo RemoteUserInfo { get; }
        public RemoteUserAction RemoteAction { get; }
        public string DocumentKind { get; }
    }
}
