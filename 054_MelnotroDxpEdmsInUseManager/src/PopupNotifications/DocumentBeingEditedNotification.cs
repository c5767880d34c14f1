/*
 * A popup notification that records who is editing a document, what they did, and the document's
 * kind and path. Its title is built once in the constructor, and placement is handled by the base
 * class, which receives the docking rectangle function and placement.
 */
using System;
using Melnotro.Controls.Wpf.WindowPlacement;
using Melnotro.Dxp.Edms.InUseManager.Model;
using Melnotro.Dxp.Edms.PopupNotifications;

namespace Melnotro.Dxp.Edms.InUseManager.PopupNotifications
{
    /// <summary>
    /// Warns the user that the document they started changing is being edited by another user.
    /// </summary>
    public class DocumentBeingEditedNotification : PopupNotification, IDocumentPopupNotification
    {
        public DocumentBeingEditedNotification(RemoteUserInfo remoteUserInfo, RemoteUserAction remoteAction, string documentKind, string documentPath,
            Func<Rect> dockingElementRectangleFunc, PopupNotificationPlacement noPlacement)
            : base(dockingElementRectangleFunc, noPlacement)
        {
            RemoteUserInfo = remoteUserInfo;
            RemoteAction = remoteAction;
            DocumentKind = documentKind;
            DocumentPath = documentPath;
            // remoteUserInfo may be null here. The title then ends after "by" with no name, as in
            // "This X document is being edited by ".
            Title = $"This {documentKind} document is being edited by {remoteUserInfo?.FullName}";
        }

        public RemoteUserInfo RemoteUserInfo { get; }
        public RemoteUserAction RemoteAction { get; }
        public string DocumentKind { get; }
        public string DocumentPath { get; }
    }
}
