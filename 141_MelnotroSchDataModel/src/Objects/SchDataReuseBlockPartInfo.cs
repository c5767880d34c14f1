/*
 * Pairs a part's unique id with its id inside a reuse block, plus a settable IsPresent flag;
 * SchDataReuseBlockInfo.IsDissolved becomes true when any part's flag is false.
 */
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataReuseBlockPartInfo : ISchDataReuseBlockPartInfo
    {
        private readonly string uniqueId;
        private readonly string uniqueIdInReuseBlock;

        public bool IsPresent { get; set; }

        public SchDataReuseBlockPartInfo(string uniqueId, string uniqueIdInReuseBlock)
        {
            this.uniqueId = uniqueId;
            this.uniqueIdInReuseBlock = uniqueIdInReuseBlock;
        }

        public string GetUniqueId() => this.uniqueId;
        public string GetUniqueIdInReuseBlock() => this.uniqueIdInReuseBlock;
    }
}
