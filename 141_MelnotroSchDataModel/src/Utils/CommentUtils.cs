/*
 * Helpers for comment threads on schematic documents: reading a cached client option, finding
 * threads among a document's first-level objects, choosing the project GUID and offline rules when
 * a comment is placed, tracking analytics, and sizing a thread's marker and placing its popup. The
 * popup path converts a thread's document location to client pixels, then to screen coordinates,
 * then removes high-DPI scaling before passing the point to the comment service.
 */
using WindowsApi;
using System;
using System.Drawing;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Win32;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Preferences;
using Basic;
using DXP;
using rt_basic;
using Rt_Comments.Interfaces;
using RT_ClientServerInterface;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;
using ICommentThread = SCHInterfaces.ICommentThread;

namespace Melnotro.Sch.DataModel.Utils
{
    public static class CommentUtils
    {
        private const string OptionNameHideNonAvailableServerActions = "HideNonAvailableServerActions";
        /// <summary>
        /// Null until first read; the option is then read once and kept, so later changes to it are
        /// not seen.
        /// </summary>
        private static bool? hideNonAvailableServerActions;

        public static bool HideNonAvailableServerActions
        {
            get
            {
                if (!CommentUtils.hideNonAvailableServerActions.HasValue)
                {
                    var internalOptions = IoCProvider.ResolveOptional<IClient>()?.GetInternalOptions();
                    // A missing client, missing options or an absent option all give false.
                    if (internalOptions == null || !internalOptions.OptionExists(CommentUtils.OptionNameHideNonAvailableServerActions))
                    {
                        hideNonAvailableServerActions = false;
                    }
                    else
                    {
                        hideNonAvailableServerActions = internalOptions.ReadBoolean(CommentUtils.OptionNameHideNonAvailableServerActions);
                    }
                }
                return hideNonAvailableServerActions.Value;
            }
        }

        /// <summary>
        /// Searches only first-level comment thread objects of the document and returns the first
        /// one, in iteration order, that the predicate accepts; null if none does.
        /// </summary>
        public static ICommentThread FindCommentThread(ISchDocument document, Predicate<ICommentThread> predicate)
        {
            foreach (var commentThread in SchIterator.GetObjects<ICommentThread>(document, TLookupDepth.eLookupFirstLevel, TObjectId.eCommentThread))
            {
                if (predicate(commentThread))
                {
                    return commentThread;
                }
            }
            return null;
        }

        public static ICommentThread FindCommentThreadById(ISchDocument document, string threadId)
        {
            // Thread ids are compared ignoring case.
            return FindCommentThread(document, t => string.Equals(t.GetThreadId(), threadId, StringComparison.OrdinalIgnoreCase));

        }

        public static ICommentThread FindAnyActiveCommentThread(
           ISchDocument document)
        {
            return FindCommentThread(document, t => t.GetIsActive());
        }

        #region Place Comment

        /// <summary>
        /// A managed project GUID wins when present. Otherwise the offline GUID is returned and
        /// isOfflineComment becomes true. A null project or a storage-location object gives null
        /// with the flag left false.
        /// </summary>
        public static string GetCommentsProjectGUID(IProject project, out bool isOfflineComment)
        {
            isOfflineComment = false;
            if (project != null && project.DM_ObjectKind() != TWorkspaceObjectId.eWSObject_StorageLocation)
            {
                if (!string.IsNullOrEmpty(project.DM_ManagedProjectGUID()))
                {
                    return project.DM_ManagedProjectGUID();
                }
                isOfflineComment = true;
                return project.DM_OfflineProjectGUID();
            }
            return null;
        }

        public static void ShowOfflineCommentsLimitExceededDialog()
        {
            // Offline comment limit exceeded, ask user to convert to managed project
            if (DXP.Utils.ConfirmNoYesWithCaption(Resources.SaveToWorkspaceText, Resources.ShowOfflineCommentsLimitExceeded))
            {
                // The conversion command is sent only when the user confirms the dialog.
                DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:ConvertToManagedObject", string.Empty, null);
            }
        }

        public static bool GetIsOfflineCommentsAllowed()
        {
            var portal = GlobalVars.Portal;
            // Offline comments need a portal, a logged-in session and the named feature enabled;
            // any missing piece gives false.
            return portal != null && portal.LoggedIn() && portal.IsFeatureAllowed("Melnotro_AFS_Promo_CommentsInAD");
        }

        public static void TrackPlaceCommentAnalytics(string source)
        {
            if (!string.IsNullOrEmpty(source))
            {
                // The feature name is built from the source, so "Toolbar" gives "Add.Toolbar.AD";
                // a null or empty source tracks nothing.
                AnalyticsMonitorUtils.AnalyticsTrackFeature("Comment", "Add." + source + ".AD");
            }
        }
        #endregion

        public static TCoordRect GetCommentThreadMarkerRect(ICommentThread thread, ISCH_GraphicalViewInterface view)
        {
            TCoordRect textRect = new TCoordRect();

            string text = thread.GetState_Text();
            // Measures the text with one extra "W" appended, so the measured box is one character
            // wider than the text itself.
            view.GetStringMaxMin(thread.GetState_Location(), text + "W", view.GetState_HorizontalSysFontId(),   ref textRect);

            double width = (textRect.Right - textRect.Left) * 1.3;
            double height = (textRect.Top - textRect.Bottom) * 1.3;

            // Height is scaled by 1.5 and then by 4/3, so it ends at 2.6 times the measured text
            // height, while width stays at 1.3 times.
            height *= 1.5;
            height += height / 3.0;

            // Both sizes are divided by zoom factor × 61000; at zoom factor 1, a padded width of
            // 122000 becomes 2.
            double unitsPerViewUnit = (view.GetState_PainterZoomFactor() * 10000.0) * 6.1;
            width /= unitsPerViewUnit;
            height /= unitsPerViewUnit;

            // Only the x2, y2 corner moves; x1 and y1 stay where the measurement put them.
            // Math.Round rounds halves to even.
            textRect.x2 = textRect.x1 + (int)Math.Round(width);
            textRect.y2 = textRect.y1 + (int)Math.Round(height);

            return textRect;
        }

        public static TLocation GetPositionForCommentThreadPopup(ICommentThread commentThread, ISCH_GraphicalViewInterface view)
        {
            TLocation position = commentThread.GetState_Location();

            return LocationToScreenPoint(position, view);
        }

        private static TLocation LocationToScreenPoint(TLocation location, ISCH_GraphicalViewInterface view)
        {
            // ZoomCorrect is needed to account for HiDPI values
            var point = new Point
            {
                X = view.ZoomCorrectCoordX(location.X),
                Y = view.ZoomCorrectCoordY(location.Y)
            };

            // Convert location to screen coordinates
            WinApi.ClientToScreen(view.GetState_SchViewWindowHandle(), ref point);

            // If HiDPI scaling is enabled, we need to make ZoomCorrect backwards
            var advSchUtils = IoCProvider.Resolve<ISchematicUtils>().AdvSchUtils();
            // When AdvSchUtils returns null, coordinates pass through unchanged.
            int UnscaleSize(int value) => advSchUtils?.HighDpi_UnscaleSize(value) ?? value;

            return new TLocation
            {
                X = UnscaleSize(point.X),
                Y = UnscaleSize(point.Y)
            };
        }

        public static void UpdateCommentThreadPopupPosition(ICommentThread commentThread, ISCH_GraphicalViewInterface view)
        {
            TLocation location = GetPositionForCommentThreadPopup(commentThread, view);
            // The location passed here is already in unscaled screen coordinates.
            IoCProvider.Resolve<ICommentService>().SetActivePopupPosition(location.X, location.Y);
        }

        public static void UpdateCommentThreadPopupPosition(string commentThreadId, ISCH_GraphicalViewInterface view)
        {
            // Looks up the thread by id in the view's own document and does nothing when no thread
            // matches.
            var commentThread = FindCommentThreadById((view.GetOwnerDocument() as ISCH_DocumentInterface)?.GetIData(), commentThreadId);
            if (commentThread != null)
            {
                CommentUtils.UpdateCommentThreadPopupPosition(commentThread, view);
            }
        }
    }
}
