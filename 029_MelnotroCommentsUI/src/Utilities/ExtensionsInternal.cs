/*
 * Extension helpers for the comments UI. They match user profiles by ID or search text, search the
 * WPF visual tree, convert device-pixel rectangles to device-independent units, choose a graphical
 * layer adapter for a server document, and find rectangle centres.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.UI.Views.CommentsLayer.DocumentAdapters;
using Melnotro.Controls.Wpf.WindowPlacement;
using RT_ClientServerInterface;
using RT_MBA;
using Rect = Melnotro.Controls.Wpf.WindowPlacement.Rect;
using Point = System.Drawing.Point;

namespace Melnotro.Comments.UI.Utilities
{
    static class ExtensionsInternal
    {
        public static bool IsUser(this UserProfileInfo userInfo, string guid)
        {
            // A null or empty ID matches no user, even one whose own IDs are empty.
            if (string.IsNullOrEmpty(guid))
            {
                return false;
            }

            // A match on either the local UserID or the GlobalUserID counts.
            return guid.SameText(userInfo.UserID) || guid.SameText(userInfo.GlobalUserID);
        }

        public static bool IsMatch(this UserProfileInfo userInfo, string filter)
        {
            // An empty filter matches every user, so an empty search lists everyone.
            if (string.IsNullOrEmpty(filter))
            {
                return true;
            }

            // Runs case-insensitive substring checks on each name field, then the email, and
            // finally the display string built by Utils.GetUserNameDisplayString. The first hit
            // returns true.
            if (userInfo.UserName.ContainsExt(filter, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (userInfo.FirstName.ContainsExt(filter, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (userInfo.LastName.ContainsExt(filter, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (userInfo.EmailAddress.ContainsExt(filter, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (Utils.GetUserNameDisplayString(userInfo).ContainsExt(filter, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        public static bool ContainsExt(this string text, string value,
            StringComparison comparison = StringComparison.OrdinalIgnoreCase)
        {
            // A null text or a null search value never matches.
            if (text == null || value == null)
                return false;
            return text.IndexOf(value, comparison) >= 0;
        }

        public static string GetUserID(this UserProfileInfo userInfo)
        {
            // UserID is preferred. GlobalUserID is used when AsNullIfEmpty turns UserID into null.
            return userInfo.UserID.AsNullIfEmpty() ?? userInfo.GlobalUserID;
        }

        /// <summary>
        /// Depth-first search in child order: each child is checked, and if it doesn't qualify, its
        /// own subtree is searched before the next sibling. With a name, only a FrameworkElement of
        /// type T whose Name equals it qualifies; without a name, the first T found is returned. A
        /// null parent or no match gives null. Example: searching Grid &gt; StackPanel &gt; [Button
        /// "Cancel", Button "Ok"] for "Ok" returns the second button.
        /// </summary>
        public static T FindChild<T>(this DependencyObject parent, string childName = null)
            where T : DependencyObject
        {
            if (parent == null)
                return null;

            T foundChild = null;

            var childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);

                if (!(child is T tempChild))
                {
                    foundChild = FindChild<T>(child, childName);
                    if (foundChild == null)
                        continue;

                    break;
                }

                if (!string.IsNullOrEmpty(childName))
                {
                    if (!(child is FrameworkElement frameworkElement) || frameworkElement.Name != childName)
                    {
                        foundChild = FindChild<T>(child, childName);
                        if (foundChild != null)
                            break;

                        continue;
                    }

                    foundChild = (T)child;
                    break;
                }

                foundChild = (T)child;
                break;
            }

            return foundChild;
        }

        /// <summary>
        /// Divides by the visual's device transform to turn device pixels into device-independent
        /// units, truncating to int. At 150% scaling M11 is 1.5, so Left 300 becomes 200. A null
        /// visual, or one with no presentation source, returns the rect unchanged.
        /// </summary>
        public static Rect AdjustByScreenScaleFactorFromVisual(this Rect rect, Visual visual)
        {
            if (visual == null)
            {
                return rect;
            }

            var presentationSource = PresentationSource.FromVisual(visual);
            if (presentationSource == null)
            {
                return rect;
            }

            return new Rect
            {
                Left = (int)(rect.Left / presentationSource.CompositionTarget.TransformToDevice.M11),
                Right = (int)(rect.Right / presentationSource.CompositionTarget.TransformToDevice.M11),
                Top = (int)(rect.Top / presentationSource.CompositionTarget.TransformToDevice.M22),
                Bottom = (int)(rect.Bottom / presentationSource.CompositionTarget.TransformToDevice.M22)
            };
        }

        public static IGraphicalLayerDocumentAdapter CreateGraphicalLayerDocumentAdapter(this IServerDocument serverDocument)
        {
            // MBA documents are checked first. Otherwise only documents whose kind is "PCB" get an
            // adapter, and callers receive null for any other kind.
            if (serverDocument is ICommentedMbaDocument commentedMbaDocument)
            {
                return new MbaDocumentAdapter(commentedMbaDocument);
            }

            if (serverDocument.GetKind().SameText("PCB"))
            {
                return new PcbDocumentAdapter(serverDocument);
            }

            return null;
        }

        public static int MidX(this Rectangle rect)
        {
            return Utils.MidPoint(rect.Left, rect.Right);
        }

        public static int MidY(this Rectangle rect)
        {
            return Utils.MidPoint(rect.Top, rect.Bottom);
        }

        public static Point CenterPoint(this Rectangle rect)
        {
            // Built from MidX and MidY, which apply Utils.MidPoint to opposite edges.
            return new Point(rect.MidX(), rect.MidY());
        }
    }
}
