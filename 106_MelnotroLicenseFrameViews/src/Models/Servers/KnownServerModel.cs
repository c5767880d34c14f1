/*
 * Data holder naming one known server by its ServerName string.
 */
using System;


namespace Melnotro.License.FrameViews.Models.Servers
{
    public class KnownServerModel
    {
        public String ServerName { get; set; }
    }
}
