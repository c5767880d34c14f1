/*
 * Groups a layout drawing's shield data by designator, ignoring letter case and leaving out
 * shields with a null or empty designator. For each shield in a group whose designator has no '?',
 * the out map pairs its id with the list that Except(id) yields from the group's ids. Shields
 * under a designator containing '?' stay in the returned multimap but get no entry in that map.
 */
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Layer2Base.Design;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Collections.Interfaces;

namespace Melnotro.Har.Core.UDM.ExtraObjects.Collectors;

public class HarnessShieldsCollector
{
    private HarnessLayoutDrawing LayoutDrawing { get; }

    public HarnessShieldsCollector(HarnessLayoutDrawing layoutDrawing)
    {
        LayoutDrawing = layoutDrawing;
    }

    public IReadOnlyMultiMap<string, HarnessShieldData> Collect(out IReadOnlyDictionary<Layer2Id, IReadOnlyList<Layer2Id>> relatedShieldsIds)
    {
        MultiMap<string, HarnessShieldData> designatorToCoreShields = new MultiMap<string, HarnessShieldData>(StringComparer.OrdinalIgnoreCase);

        foreach (HarnessShieldData cableData in LayoutDrawing.GetCoreNonCanvasObjectsByType<HarnessShieldData>())
        {
            if (!string.IsNullOrEmpty(cableData.Designator))
            {
                designatorToCoreShields.Add(cableData.Designator, cableData);
            }
        }
        
        Dictionary<Layer2Id, IReadOnlyList<Layer2Id>> designatorToRelatedShieldsIds = new Dictionary<Layer2Id, IReadOnlyList<Layer2Id>>();
        foreach (string designator in designatorToCoreShields.Keys)
        {
            if (!designator.Contains('?'))
            {
                // ids is a lazy Select that runs again for each id of the group, so a group of n
                // shields is walked n extra times.
                IEnumerable<Layer2Id> ids = designatorToCoreShields[designator].Select(x => x.Id);

                foreach (Layer2Id id in ids)
                {
                    // Add throws if an id is already present, so each shield id may be reached
                    // through one designator only.
                    designatorToRelatedShieldsIds.Add(id, ids.Except(id).ToList());
                }
            }
        }

        relatedShieldsIds = designatorToRelatedShieldsIds;

        return designatorToCoreShields;
    }
}
