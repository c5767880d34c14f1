/*
 * Holds the user-editable fields of an exception report; UpdateReportWithUserInfo fills the name
 * and email placeholders in ReportDetails with what the user typed.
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
			{
				return;
			}

			// A null UserEmail or UserName removes its placeholder, and after one call the
			// placeholders are gone, so later calls change nothing.
			ReportDetails = ReportDetails.Replace("<your email if provided>", UserEmail).
										  Replace("<your full name if provided>", UserName);
		}
	}
}
