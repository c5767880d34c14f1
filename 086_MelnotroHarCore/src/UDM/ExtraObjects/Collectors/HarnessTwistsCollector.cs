/*
 * Groups a layout drawing's twist data by designator, ignoring letter case and skipping twists
 * with a null or empty designator. Each twist in a group whose designator contains no '?' is
 * mapped in the out dictionary to the list that Except(id) yields from its group's ids. Twists
 * under designators with '?' remain in the returned multimap only.
 */
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Layer2Base.Design;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Collections.Interfaces;

namespace Melnotro.Har.Core.UDM.ExtraObjects.Collectors;

public class HarnessTwistsCollector
{
    private HarnessLayoutDrawing LayoutDrawing { get; }

    public HarnessTwistsCollector(HarnessLayoutDrawing layoutDrawing)
    {
        LayoutDrawing = layoutDrawing;
    }

    public IReadOnlyMultiMap<string, HarnessTwistData> Collect(out IReadOnlyDictionary<Layer2Id, IReadOnlyList<Layer2Id>> relatedTwistsIds)
    {
        MultiMap<string, HarnessTwistData> designatorToCoreTwists = new MultiMap<string, HarnessTwistData>(StringComparer.OrdinalIgnoreCase);

        foreach (HarnessTwistData twistData in LayoutDrawing.GetCoreNonCanvasObjectsByType<HarnessTwistData>())
        {
            if (!string.IsNullOrEmpty(twistData.Designator))
            {
                designatorToCoreTwists.Add(twistData.Designator, twistData);
            }
        }
        
        Dictionary<Layer2Id, IReadOnlyList<Layer2Id>> designatorToRelatedTwistsIds = new Dictionary<Layer2Id, IReadOnlyList<Layer2Id>>();
        foreach (string designator in designatorToCoreTwists.Keys)
        {
            if (!designator.Contains('?'))
            {
                // The Select stays lazy and is re-run for every id in the group, once per ToList
                // call.
                IEnumerable<Layer2Id> ids = designatorToCoreTwists[designator].Select(x => x.Id);

                foreach (Layer2Id id in ids)
                {
                    // Dictionary.Add throws on a repeated id, so each twist id is expected under
                    // one designator only.
                    designatorToRelatedTwistsIds.Add(id, ids.Except(id).ToList());
                }
            }
        }

        relatedTwistsIds = designatorToRelatedTwistsIds;

        return designatorToCoreTwists;
    }
}
