/*
 * Holds the user-entered and generated parts of an exception report.
 */
using System;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class ExceptionReportVM : ViewModelBase
    {
        public string UserName { get; set; }

        public string UserEmail { get; set; }

        public string Comment { get; set; }

        public string ReportDetails { get; set; }

        public string ReportId { get; set; }

        public bool IsAllowedToSend { get; set; }

        public Exception Exception { get; set; }

        public string ProductInformation { get; set; }

        public void UpdateReportWithUserInfo()
        {
            if (ReportDetails == null)
                return;

            // Swaps the email and name placeholders for the user's values; with a null value,
            // string.Replace removes the placeholder instead.
            ReportDetails = ReportDetails
                .Replace("<your email if provided>", UserEmail)
                .Replace("<your full name if provided>", UserName);
        }
    }
}
