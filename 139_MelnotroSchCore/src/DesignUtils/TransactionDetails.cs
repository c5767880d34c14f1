/*
 * Holds the result of one schematic transaction: the connection linker as it was before the
 * transaction, and information about each object it affected. Both values are set at construction
 * and exposed through read-only properties. Empty is one shared instance for use when there is
 * nothing to report.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Editor;

namespace Melnotro.Sch.Core.DesignUtils
{
    /// <summary>
    /// Details about a schematic transaction.
    /// </summary>
    public class TransactionDetails
    {
        public ConnectionLinker OldConnectionLinker { get; }
        
        public IReadOnlyList<AffectedObjectInfo> AffectedObjectsInfos { get; }

        /// <summary>
        /// Every caller gets this same shared instance. It has a linker built from null and an
        /// empty affected-objects list.
        /// </summary>
        public static readonly TransactionDetails Empty = new TransactionDetails();
        
        public TransactionDetails(ConnectionLinker oldConnectionLinker, IReadOnlyList<AffectedObjectInfo> affectedObjectsInfos)
        {
            OldConnectionLinker = oldConnectionLinker;
            AffectedObjectsInfos = affectedObjectsInfos;
        }
        
        /// <summary>
        /// Private, so it only serves to build Empty.
        /// </summary>
        private TransactionDetails() : this(new ConnectionLinker(null), new List<AffectedObjectInfo>())
        { }
    }
}
