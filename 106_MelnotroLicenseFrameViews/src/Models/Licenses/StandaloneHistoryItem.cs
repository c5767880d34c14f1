/*
 * One standalone activation history row: when it was activated, as text, and by whom.
 */
using System;

namespace Melnotro.License.FrameViews.Models.Licenses
{
    public class StandaloneHistoryItem
    {

        public String Activated { get; set; }

        public String UserName { get; set; }
    }
}
