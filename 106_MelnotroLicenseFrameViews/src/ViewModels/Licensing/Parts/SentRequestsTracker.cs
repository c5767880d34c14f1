/*
 * Static record of the requests the user has sent. For the lifetime of the process, it holds which
 * license serial numbers have had additional seats or a renewal requested, plus one flag for a
 * licenses-access request. No member removes an entry or clears the flag, so once recorded a
 * request stays recorded. Recording the same serial number twice has no effect, since the sets
 * ignore duplicates.
 */
using Melnotro.License.FrameViews.Exceptions;
using Melnotro.License.FrameViews.Helpers;
using Melnotro.License.FrameViews.Infrastructure.ViewModels;
using Melnotro.License.FrameViews.Models.Licenses;
using Melnotro.License.FrameViews.Repositories;
using Melnotro.License.FrameViews.Services;
using Infrastructure.Messaging.Interfaces;
using System;
using System.Collections.Generic;
using Melnotro.License.FrameViews.Properties;
using RT_ClientLocalization;

namespace Melnotro.License.FrameViews.ViewModels.Licensing.Parts
{
    internal static class SentRequestsTracker
    {
        /// <summary>
        /// Static, so all LicenseViewModel instances for the same serial number share one answer.
        /// </summary>
        private static readonly HashSet<long> AdditionalSeatsRequested = new HashSet<long>();
        private static readonly HashSet<long> RenewRequested = new HashSet<long>();

        public static bool IsAdditionalSeatsRequested(long serialNumber)
        {
            return AdditionalSeatsRequested.Contains(serialNumber);
        }

        public static void OnAdditionalSeatsRequested(long serialNumber)
        {
            AdditionalSeatsRequested.Add(serialNumber);
        }

        public static bool IsRenewRequested(long serialNumber)
        {
            return RenewRequested.Contains(serialNumber);
        }

        public static void OnRenewRequested(long serialNumber)
        {
            RenewRequested.Add(serialNumber);
        }

        public static bool IsAccessForLicensesRequested { get; private set; }

        public static void OnAccessForLicensesRequested()
        {
            IsAccessForLicensesRequested = true;
        }
    }
}
