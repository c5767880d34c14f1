/*
 * Maps a version-control status string to an image from the product's main image list, using a
 * fixed table of image indexes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

using Melnotro.Dxp.Classes.Wpf;


using Melnotro.VersionControl.DomainServices.Properties;


namespace Melnotro.VersionControl.Wpf.Converters
{
	public class VcsStatusToIconConverter : IValueConverter
	{
		/// <summary>
		/// Keys are resource strings compared ignoring case. Two resource strings equal under that
		/// comparison would make the initializer throw on the duplicate Add. Several statuses share
		/// an index, such as Modified and Renamed, and Deleted and NotInVersionControl both map to
		/// -1.
		/// </summary>
		static Dictionary<string, int> statuses = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase) {
			{ Resource.ConflictStatus, 163 },
			{ Resource.DeletedStatus, -1 },
			{ Resource.InconsistentStatus, 163 },
			{ Resource.LockedByMeStatus, 168 },
			{ Resource.LockedBySomeoneElseStatus, 167 },
			{ Resource.MissingStatus, 175 },
			{ Resource.ModifiedStatus, 161 },
			{ Resource.ModifiedAndLockedByMeStatus, 169 },
			{ Resource.ModifiedAndLockedBySomeoneElseStatus, 373 },
			{ Resource.NoModificationStatus, 160 },
			{ Resource.NotInVersionControlStatus, -1 },
			{ Resource.OutOfDateStatus, 162 },
			{ Resource.RefreshingStatus, 177 },
			{ Resource.RenamedStatus, 161 },
			{ Resource.SavingToCloudStatus, 371 },
			{ Resource.ScheduledForAdditionStatus, 176 },
			{ Resource.ScheduledForDeletionStatus, 175 },
            { Resource.MergedStatus, 343 } };

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A non-string value, or a status missing from the table, gives null.
			if (!(value is string status) || !statuses.TryGetValue(status, out int imageIndex))
			{
				return null;
			}
			// The image-list handle is fetched from the product info on every conversion.
			var productInfo = DXP.GlobalVars.Client.ProductInfo();
			var imageHandle = productInfo.MainImageListHandle();
			return MainImageList.NativeImageList.GetImage(imageHandle, imageIndex);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
