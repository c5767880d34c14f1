/*
 * Gives each distinct object id a sub-net index in first-seen order, starting at 0. Repeated ids
 * keep their first index, and ids never assigned read back as -1.
 */
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Layer2Base.UDM.AdaptersUtils
{
    public class NetIndexCollector
    {
        private const int DefaultSubNetIndex = -1;
        private readonly Dictionary<Layer2Id, int> objectIdToSubNetIndex = new Dictionary<Layer2Id, int>();
        private int nextSubNetIndex;

        public void AssignIndexTo(Layer2Id objectId)
        {
            if (!objectIdToSubNetIndex.ContainsKey(objectId))
            {
                // Example: ids A, B, A get 0, 1, and nothing new.
                objectIdToSubNetIndex.Add(objectId, nextSubNetIndex);
                ++nextSubNetIndex;
            }
        }

        public int GetIndexFor(Layer2Id objectId)
        {
            return objectIdToSubNetIndex.TryGetValue(objectId, out var index) ? index : DefaultSubNetIndex;
        }
    }
}
