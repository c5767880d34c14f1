/*
 * Chooses Visible or Hidden for a revision row, depending on whether that revision equals the most
 * recent checked-out revision in the list. Two shapes of input are accepted: RevisionsHistoryItem
 * values compared by Revision, and wrapped history items compared by their HistoryItem.Identifier.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Models;


namespace Melnotro.VersionControl.Wpf.Converters
{
    public class IsWorkingCopyRevisionConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding must supply exactly two values: the row's revision and the full revision
            // collection. Any other count gives Hidden.
            if (values.Length != 2)
                return Visibility.Hidden;

            var currentWorkingCopyRevision = values[0] as RevisionsHistoryItem;
            var revisions = values[1] as IEnumerable<RevisionsHistoryItem>;
            var localCurrentWorkingCopyRevision = values[0] as ICombinedHistoryItemWrapper<HistoryItemBase>;
            var localRevisions = values[1] as IEnumerable<ICombinedHistoryItemWrapper<HistoryItemBase>>;
            if (revisions != null &&
                currentWorkingCopyRevision != null &&
                !string.IsNullOrEmpty(currentWorkingCopyRevision.Revision))
            {
                // Revisions are sorted by Time, and the last one with IsCheckOut is taken. For
                // A(time 1, checked out), B(time 2, checked out) and C(time 3, not checked out), B
                // is picked, so only B's row is Visible. With no checked-out revision, the result
                // is null and never equals a non-empty revision.
                var checkInRevision = revisions.OrderBy(r => r.Time).LastOrDefault(r => r.IsCheckOut)?.Revision;
                return checkInRevision == currentWorkingCopyRevision.Revision ? Visibility.Visible : Visibility.Hidden;
            }

            // This branch is reached only if the first shape did not match or the revision string
            // was empty. It applies the same latest-checkout rule to wrapped items.
            if (localRevisions != null &&
                localCurrentWorkingCopyRevision != null &&
                localCurrentWorkingCopyRevision.HistoryItem != null &&
                !string.IsNullOrEmpty(localCurrentWorkingCopyRevision.HistoryItem.Identifier))
            {
                var checkInRevision = localRevisions.OrderBy(r => r.Time).LastOrDefault(r => r.IsCheckOut)?.HistoryItem
                    ?.Identifier;
                return checkInRevision == localCurrentWorkingCopyRevision.HistoryItem.Identifier ? Visibility.Visible : Visibility.Hidden;
            }


            return Visibility.Hidden;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
