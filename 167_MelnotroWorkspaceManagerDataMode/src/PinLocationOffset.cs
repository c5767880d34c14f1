using System.Collections.Generic;
using System.Linq;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// this class contains a list of pin names and their offset from a base on the 
    /// graphic representing a sheet symbol or component
    /// </summary>
    internal class PinLocationOffset
    {
        protected List<OffsetWrapper> fList { get; private set; }
        protected int fBaseOffset { get; private set; }

        public PinLocationOffset()
        {
            fList = new List<OffsetWrapper>();
            Clear();
        }

        /// <summary>
        /// Unknown addresses, including null or empty ones, are given a new offset 100000 below the
        /// last; e.g. -100000, then -200000, -300000.
        /// </summary>
        public int GetOffset(string aPinAddress)
        {
            if (!string.IsNullOrEmpty(aPinAddress))
            {
                for (var i = 0; i < fList.Count; i++)
                {
                    if (string.Equals(fList[i].PinAddress, aPinAddress))
                        return fList[i].Offset;
                }
            }
            fList.Add(new OffsetWrapper(aPinAddress, fBaseOffset));
            var result = fBaseOffset;
            fBaseOffset -= 100000;
            return result;
        }

        public void Clear()
        {
            fList.Clear();
            // The first offset handed out is -100000.
            fBaseOffset = unchecked(-100000);
        }
    }
}
