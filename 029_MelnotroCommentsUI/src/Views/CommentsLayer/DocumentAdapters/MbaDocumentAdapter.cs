/*
 * Connects a commented MBA document to the comments graphical layer. It subscribes to a filtered
 * set of host notifications and turns camera moves, ray-cast hits and mouse clicks into .NET
 * events. Placing a comment switches the document into external mode, and the next ray-cast hit
 * result switches it back; a hit on an object is raised as DocumentHitResultReady.
 * PrepareCommentThread then stores that hit point as JSON in the thread's extra properties and
 * marks the thread as a 3D-object thread. Markers are positioned, or zoomed to, by resolving their
 * stored document point to 3D coordinates first.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.UI.Views.CommentsLayer.Events;
using Melnotro.Comments.UI.Views.CommentsLayer.Markers;
using F3Dutils;
using Newtonsoft.Json;
using RT_ClientServerInterface;
using RT_MBA;
using RT_MBA.Notifications;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.UI.Views.CommentsLayer.DocumentAdapters
{
    internal class MbaDocumentAdapter : IMBA_NotificationSubscriber, IGraphicalLayerDocumentAdapter
    {
        private const string ExtraPropertyDocumentTypeMba = "MBA";
        private const char CoordinatesSeparator = ';';
        private const string CommandZoomToPoint = "ZoomToPoint";
        /// <summary>
        /// The same object also serves as the server document, through the cast in ServerDocument.
        /// </summary>
        private readonly ICommentedMbaDocument document;
        /// <summary>
        /// These three kinds form the subscription filter, and they are the only cases
        /// ReceiveNotification acts on.
        /// </summary>
        private readonly TMBA_NotificationKind[] notifications;

        public event EventHandler<EventArgs> DocumentViewChanged;

        /// <summary>
        /// The as-cast yields null when the document does not also implement IServerDocument.
        /// </summary>
        public IServerDocument ServerDocument => document as IServerDocument;

        /// <summary>
        /// Follows the document's camera moves, ray-cast hits and mouse clicks.
        /// </summary>
        public MbaDocumentAdapter(ICommentedMbaDocument document)
        {
            this.document = document;
            notifications = new[] { TMBA_NotificationKind.nkCameraMove, TMBA_NotificationKind.nkRaycastHitReady, TMBA_NotificationKind.nkDocumentMouseClick };
        }

        public void SubscribeOnDocumentNotifications()
        {
            document.SubscribeFiltered(new TMBA_NotificationKindSet(notifications), this);
        }

        public void UnSubscribeFromDocumentNotifications()
        {
            document.Unsubscribe(this);
        }

        /// <summary>
        /// There is no setter or initializer, so this stays false and MBA markers are not
        /// draggable.
        /// </summary>
        public bool CommentMarkerDragSupport { get; }
        public event EventHandler<EventArgs> DocumentMouseClick;
        public event EventHandler<DocumentHitResultEventArgs> DocumentHitResultReady;

        void IMBA_NotificationSubscriber.ReceiveNotification(
            [In] [MarshalAs(UnmanagedType.Interface)] IMBA_Notification argNotification)
        {
            switch (argNotification.GetKind())
            {
                // Zoom, pan and orientation changes: the host's one camera-move kind.
                case TMBA_NotificationKind.nkCameraMove:
                    DocumentViewChanged?.Invoke(this, EventArgs.Empty);
                    break;
                case TMBA_NotificationKind.nkRaycastHitReady:
                    // The hit result is read before external mode is left. The mode is left for
                    // every hit result, including one that struck nothing.
                    IDocumentPoint documentPoint = document.GetHitResult();
                    document.ExitExternalMode();
                    // A RAYCAST_NONE hit raises no event, so placement ends with external mode
                    // already left.
                    if (documentPoint.GetState_ObjectKind() == TRaycastHitObject.RAYCAST_NONE)
                    {
                        return;
                    }

                    DocumentHitResultReady?.Invoke(this, new DocumentHitResultEventArgs(documentPoint));
                    break;
                case TMBA_NotificationKind.nkDocumentMouseClick:
                    DocumentMouseClick?.Invoke(this, EventArgs.Empty);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The parameters are unused. The mode entered here is left again in ReceiveNotification
        /// once a ray-cast hit result arrives.
        /// </summary>
        public void EnterPlaceCommentMode(string parameters)
        {
            document.EnterExternalMode();
        }

        public bool TryFixMarkerPositionOnScreen(
            CommentMarkerModel commentMarker,
            out bool isCommentedPartVisible)
        {
            // Only MBA markers are handled. TryGet3DCoordinates both resolves the stored point and
            // reports whether the commented part is visible.
            if (commentMarker is MbaCommentMarkerModel mbaMarker &&
                document.TryGet3DCoordinates(mbaMarker.DocumentPoint, out TVec3 documentPoint, out isCommentedPartVisible))
            {
                TVec2 screenCoordinates = document.ToWindowCoords(documentPoint);
                // The int casts truncate toward zero, so a window coordinate of 120.7 becomes 120
                // and -3.9 becomes -3.
                commentMarker.CommentPinLocation = new Point
                {
                    X = (int) screenCoordinates.x,
                    Y = (int) screenCoordinates.y
                };
                return true;
            }

            // Reached for non-MBA markers, where short-circuiting leaves the out value unassigned,
            // or when coordinates cannot be resolved. Either way visibility is forced to false.
            isCommentedPartVisible = false;
            return false;
        }

        public void PrepareCommentThread(ICommentThread thread, object hitresult)
        {
            // Hit results of any other type leave the thread unchanged.
            if (hitresult is IDocumentPoint mbaRaycastHit)
            {
                // Copies the hit point into plain properties so that JsonConvert can write out its
                // values.
                var documentPoint = MbaDocumentPointImpl.FromIDocumentPoint(mbaRaycastHit);
                string serializedMbaDocumentPointData = JsonConvert.SerializeObject(documentPoint);
                thread.AddOrSetExtraProperty("MbaDocumentPoint", serializedMbaDocumentPointData);
                thread.AddOrSetExtraProperty("DocumentType", ExtraPropertyDocumentTypeMba);
                thread.SetKind(TCommentThreadKind.ctk3DObject);
            }
        }

        public bool ZoomToCommentPoint(CommentMarkerModel commentMarker)
        {
            if (commentMarker is MbaCommentMarkerModel mbaMarker && 
                document.TryGet3DCoordinates(mbaMarker.DocumentPoint, out TVec3 documentPoint, out _))
            {
                // For example, (1.5, 2, -3) becomes "1.5;2;-3". Interpolation formats the numbers
                // with the current culture.
                string commentPointCoords = $"{documentPoint.x}{CoordinatesSeparator}{documentPoint.y}{CoordinatesSeparator}{documentPoint.z}";
                DxpHelper.SendCommandToCurrentView(CommandZoomToPoint, commentPointCoords);
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// This adapter offers no 2D point mapping: both conversions always return false with an
        /// empty point.
        /// </summary>
        public bool ToDocumentPoint(Point clientPoint, out Point documentPoint)
        {
            documentPoint = Point.Empty;
            return false;    
        }

        public bool ToClientPoint(Point documentPoint, out Point clientPoint)
        {
            clientPoint = Point.Empty;
            return false;
        }
    }

    /// <summary>
    /// A settable, serializable copy of a hit point. It implements IDocumentPoint by returning the
    /// values captured in FromIDocumentPoint.
    /// </summary>
    public class MbaDocumentPointImpl : IDocumentPoint
    {
        public static MbaDocumentPointImpl FromIDocumentPoint(IDocumentPoint documentPoint)
        {
            return new MbaDocumentPointImpl
            {
                ComponentUniqueID = documentPoint.GetState_ComponentUniqueID(),
                SuperassemblyUniqueID = documentPoint.GetState_SuperassemblyUniqueID(),
                Coordinates = documentPoint.GetState_Coordinates(),
                ObjectKind = documentPoint.GetState_ObjectKind()
            };
        }

        public TRaycastHitObject ObjectKind { get; set; }

        public string SuperassemblyUniqueID { get; set; }

        public string ComponentUniqueID { get; set; }

        public TVec3 Coordinates { get; set; }

        /// <summary>
        /// The string is marshaled as a BSTR when called through COM.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetState_ComponentUniqueID()
        {
            return ComponentUniqueID;
        }

        public TVec3 GetState_Coordinates()
        {
            return Coordinates;
        }

        public TRaycastHitObject GetState_ObjectKind()
        {
            return ObjectKind;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetState_SuperassemblyUniqueID()
        {
            return SuperassemblyUniqueID;
        }
    }
}
