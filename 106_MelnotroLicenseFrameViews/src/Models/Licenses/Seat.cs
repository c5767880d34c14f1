/*
 * Display data for one seat occupant; usage and expiration are kept as text.
 */
using System;

namespace Melnotro.License.FrameViews.Models.Licenses
{
    public class Seat
    {

        public String GUID { get; set; }

        public String UserName { get; set; }

        public String Usage { get; set; }

        public String Expiration { get; set; }
    }
}
