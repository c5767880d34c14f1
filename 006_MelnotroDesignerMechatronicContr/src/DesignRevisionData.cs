/*
 * Plain data holder implementing IDesignRevisionData for one design revision: its identifiers,
 * author, timestamp, comment, repository domain, compression flag and design URL.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class DesignRevisionData : IDesignRevisionData
    {
        public String ProjectID { get; set; }

        public String ID { get; set; }

        public DateTime Timestamp { get; set; }

        public String UserID { get; set; }
        
        public String CachedUserName { get; set; }

        public String Comment { get; set; }

        public RepositoryDomain Domain { get; set; }

        public bool Compressed { get; set; }

        public String DesignUrl { get; set; }
    }
}
