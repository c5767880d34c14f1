/*
 * Display model of one license with its seat list. Seats change only through AddSeat and
 * RemoveSeat, which recount SeatsUsed and recompute NoSeats. The static NewViewerLicense is a
 * ready-made entry for a floating viewer license with no seats in use.
 */
using System;
using System.Collections.Generic;

using Melnotro.License.FrameViews.Properties;

using RT_LicenseManagement;

namespace Melnotro.License.FrameViews.Models.Licenses
{
    public class License
    {

        private readonly List<Seat> seats = new List<Seat>();


        /// <summary>
        /// Built once, at type initialization, reading the product name from the global client at
        /// that moment. It is one shared instance, so any change made to it is seen by every
        /// caller.
        /// </summary>
        public static License NewViewerLicense { get; } = new License
        {
            Name = Resources.LicensesView_Licenses_Viewer_Product,
            ProductName = DXP.GlobalVars.Client.GetProductName(),
            SubscriptionRenew = Resources.LicensesView_Licenses_Viewer_EmptyValue,
            SeatsUsed = 0,
            SeatsCount = 1,
            Usage = LicenseUsage.None,
            State = TLicenseState.lsHidden,
            ExpireState = LicenseExpireState.None,
            LicenseType = TLicenseType.TLFloatingViewer,
            UniqueId = Resources.LicensesView_Licenses_Viewer_Product,
            LicenseSource = TLicenseSource.SOURCE_CLOUD,
        };

        public String Name { get; set; }

        public String ProductName { get; set; }

        public String SubscriptionRenew { get; set; }

        public String ExpirationDate { get; set; }

        public Int32 SeatsCount { get; set; }

        public Int32 SeatsUsed { get; private set; }

        public String GeoScope { get; set; }

        public LicenseUsage Usage { get; set; }

        public TLicenseState State { get; set; }

        public LicenseExpireState ExpireState { get; set; }

        public Boolean NoSeats { get; set; }

        public TLicenseType LicenseType { get; set; }

        public IReadOnlyList<Seat> Seats => this.seats;

        public Int64 SerialNumber { get; set; }

        public String ActivationCode { get; set; }

        public String GUID { get; set; }

        public TLicenseSource LicenseSource { get; set; }

        public String UniqueId { get; set; }


        public void AddSeat(Seat seat)
        {
            this.seats.Add(seat);
            this.SeatsUsed = this.seats.Count;
            UpdateSeatsInfo();
        }

        public void RemoveSeat(Seat seat)
        {
            this.seats.Remove(seat);
            this.SeatsUsed = this.seats.Count;
            UpdateSeatsInfo();
        }

        private void UpdateSeatsInfo()
        {

            // NoSeats is true when every seat is taken and the license is Available or None. For
            // example, SeatsCount 2 with two seats gives true, but the same with Usage InUse gives
            // false. It is recomputed only here, after a seat change.
            NoSeats = this.SeatsUsed >= this.SeatsCount && (this.Usage == LicenseUsage.Available || this.Usage == LicenseUsage.None);
        }
    }
}
