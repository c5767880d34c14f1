/*
 * Display data for a private server: its name, user profile, company and whether it is connected.
 */
using System;

namespace Melnotro.License.FrameViews.Models.Servers
{
    public class PrivateServer
    {
        public String Name { get; set; }

        public String UserProfile { get; set; }

        public String Company { get; set; }

        public Boolean IsConnected { get; set; }
    }
}
