/*
 * Query parameters for fetching project messages: project and domain GUIDs, a domain filter, an
 * optional start time and an Offset/Count page window.
 */
using System;

namespace Melnotro.CollaborationPanel.Common.Model
{
    public class MessageFilter
    {
        public string ProjectGuid { get; set; }
        public string CurrentDomainGuid { get; set; }
        public string[] FilterByDomain { get; set; }

        /// <summary>
        /// From Message date/time.
        /// </summary>
        public DateTime? FromDateTime { get; set; }
        public int Offset { get; set; }
        public int Count { get; set; }

        public override string ToString()
        {
            // Fields are concatenated with no separators, and FromDateTime comes last. For
            // example, Offset 0 and Count 20 run together as "020". A null FilterByDomain makes
            // string.Join throw ArgumentNullException.
            return string.Format("{0}{1}{2}{3}{4}{5}",
                ProjectGuid,
                CurrentDomainGuid,
                string.Join(",", FilterByDomain), 
                Offset, 
                Count, 
                FromDateTime?.ToString());
        }
    }
}
