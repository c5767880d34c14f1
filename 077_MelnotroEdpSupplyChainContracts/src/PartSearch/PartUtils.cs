/*
 * Formats part data for display: an age text for an update time and the name of the source a part
 * came from.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch;

using System;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

public static class PartUtils
{
    public static string ConvertDate(DateTime? date)
    {
        const string ToDay = "Updated today";
        const string Yesterday = "Updated yesterday";
        const string Day = "Updated {0} day ago";
        const string Days = "Updated {0} days ago";
        const string Months = "Updated {0} months ago";
        const string Year = "Updated {0} year ago";
        const string Years = "Updated {0} years ago";

        if (!date.HasValue)
        {
            return string.Empty;
        }

        // Whole days since the date, rounded, and a future date gives zero or less, which reads as
        // today.
        var diff = Math.Round((DateTime.UtcNow - date.Value).TotalDays);

       if (diff < 1)
        {
            return ToDay;
        }
        else if (diff < 2)
        {
            return Yesterday;
        }
        else if (diff < 60)
        {
            var days = diff.ToString("0");
            // Singular when the number ends in 1, so 21 gives "Updated 21 day ago" and 22 gives
            // "days"; the diff < 21 test also keeps the second index from running on one-digit
            // strings.
            var isDayFormat = days[days.Length - 1] == '1' && (diff < 21 || days[days.Length - 2] != '1');
            return string.Format(
                isDayFormat ? Day : Days,
                days
            );
        }
        else
        {
            // From 60 days on the text counts whole months, so 95 days round to 3 and read
            // "Updated 3 months ago"; 12 months or more moves on to years.
            var months = Convert.ToInt32(Math.Round(diff / 30.0));
            if (months < 12)
            {
                return string.Format(
                    Months,
                    months.ToString()
                );
            }

            // Years are rounded from days: 700 days gives 1.92, read as "Updated 2 years ago", and
            // 400 days reads "Updated 1 year ago".
            var years = Math.Round(diff / 365.0);
            var yearsString = years.ToString("0");
            var isYearFormat = yearsString[yearsString.Length - 1] == '1' && (years < 21 || yearsString[yearsString.Length - 2] != '1');
            return string.Format(
                isYearFormat ? Year : Years,
                yearsString
            );
        }
    }

    /// <summary>
    /// With no provider it returns empty. For the ODBC provider it prefers the part's own source
    /// name, then the supplier part's supplier name, else empty. Any other provider returns its own
    /// name.
    /// </summary>
    public static string? GetSupplierSource(ManufacturerPart manufacturerPart, SupplierPart? supplierPart = null)
    {
        if (manufacturerPart.ProviderInfo is null)
        {
            return string.Empty;
        }

        return manufacturerPart.ProviderInfo.Name == Constants.OdbcPartSourceName
            ? string.IsNullOrEmpty(manufacturerPart.PartSourceName)
                ? supplierPart?.SupplierName ?? string.Empty
                : manufacturerPart.PartSourceName
            : manufacturerPart.ProviderInfo.Name;
    }
}
