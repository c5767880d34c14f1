/*
 * Exposes one BOM check as an editable row: its name, whether it is an extra check (with its
 * provider's icon), and its allowance info. ReportMode is read from and written to the shared
 * settings storage on every access rather than cached. Changes made to the storage elsewhere, such
 * as a reset, therefore show on the next read.
 */
using Melnotro.GarneZa.Server.Common;
using Melnotro.GarneZa.Validation;
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.ActiveBOM.Server.ViewModels.Checking;
using Melnotro.ActiveBOM.Validation;
using Melnotro.BOM.PartExtraData;
using Melnotro.BOM.Validation;
using System;

namespace Melnotro.GarneZa.Server.ViewModels.Checking
{
    public class CheckSettingsItemViewModel : CheckSettingsAbstractItemViewModel
    {
        private readonly IBomCheck check;

        private readonly BomValidationSettingsStorage storage;

        private readonly IBomChecksProvider checksProvider;

        public CheckSettingsItemViewModel(IBomCheck check, BomValidationSettingsStorage storage, CheckAllowanceInfo allowanceInfo, 
            IBomChecksProvider checksProvider)
        {
            this.check = check;
            this.storage = storage;
            this.checksProvider = checksProvider;

            AllowanceInfo = allowanceInfo;

            if (IsExtraCheck)
            {
                // Stays null when the checks provider returns no health check provider for this
                // id.
                ExtraCheckProviderIconUrl = GetExtraCheckProviderIconUrl(((IExtraCheck)check).ProviderId);
            }
        }

        public string DisplayName => check.DisplayName;

        public bool IsExtraCheck => check is IExtraCheck;

        public Uri ExtraCheckProviderIconUrl { get; }

        public CheckReportModeViewModel ReportMode
        {
            get
            {
                var settings = storage.GetSettings(check);

                if (settings.IgnoreCheck())
                {
                    return CheckReportModeViewModel.NoReport;
                }

                // Extra checks offer only Report or NoReport. A level that differs from NoReport's
                // and is not Information maps to Report, so a stored Warning shows as Report;
                // otherwise the result is NoReport.
                if (IsExtraCheck)
                {
                    return settings.Level != CheckReportModeViewModel.NoReport.Settings.Level
                            && settings.Level != IssueLevel.Information
                                ? CheckReportModeViewModel.Report
                                : CheckReportModeViewModel.NoReport;
                }

                // A built-in check whose stored level is null shows as the Error mode.
                return CheckReportModeViewModel.For(settings.Level ?? IssueLevel.Error);
            }
            set
            {
                storage.Set(check.Id, value.Settings);
            }
        }

        public CheckAllowanceInfo AllowanceInfo { get; }

        private Uri GetExtraCheckProviderIconUrl(string providerId)
        {
            return checksProvider.GetHealthCheckProvider(providerId)?.PngIcon32x32Url;
        }
    }
}
