/*
 * Extends the managed sheet symbol update info with the reuse block data that goes with that
 * revision.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Design
{
    public class ReuseBlockUpdateInfo : ManagedSheetSymbolUpdateInfo
    {
        public ReuseBlockData ReuseBlockData { get; }

        public ReuseBlockUpdateInfo(
            string revisionGuid, 
            IReadOnlyList<string> schematicsNames, 
            ReuseBlockData reuseBlockData) : base(revisionGuid, schematicsNames)
        {
            ReuseBlockData = reuseBlockData;
        }
    }
}
