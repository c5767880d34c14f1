/*
 * Keeps a LocationArray of crossover points for each wire segment, addressed by a 1-based segment
 * index. The underlying list holds null in its unused slots. The count setter creates a slot on
 * demand. The getters return zero, or a far-off sentinel location, when the segment or index is
 * absent. CopyTo rebuilds the same slot layout in another CrossOversArray.
 */
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils.CheckUtils;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.BaseObjects;

public class CrossOversArray : ICrossOversArray
{
    /// <summary>
    /// Slot idx holds segment idx + 1; slots between created segments stay null.
    /// </summary>
    private readonly List<LocationArray> segmentCrossOvers = new();
    #region ICrossOversArray

    void ICrossOversArray.CreateCrossOver(int argSegmentIndex)
    {
        this.CreateCrossOver(argSegmentIndex);
    }

    public int GetState_SegmentCrossOverCount(int argSegmentIndex)
    {
        if (argSegmentIndex >= 1)
        {
            var li = this.GetSegmentCrossOver(argSegmentIndex);
            if (li != null)
            {
                return li.GetLocationCount();
            }
        }

        return 0;
    }

    public TLocation GetState_SegmentCrossOverAt(int argSegmentIndex, int argCrossOverIndex)
    {
        if (argSegmentIndex >= 1 && argCrossOverIndex >= 1)
        {
            var la = this.GetSegmentCrossOver(argSegmentIndex);
            if (la != null)
            {
                return la.GetLocation(argCrossOverIndex);
            }
        }

        // Sentinel returned for an index below 1 or a segment with no slot: both coordinates are
        // int.MaxValue.
        return new TLocation() { X = int.MaxValue, Y = int.MaxValue };
    }

    public void SetState_SegmentCrossOverCount(int argSegmentIndex, int argValue)
    {
        if (argSegmentIndex < 1)
        {
            return;
        }

        this.CreateCrossOver(argSegmentIndex);
        this.GetSegmentCrossOver(argSegmentIndex).SetLocationCount(argValue);
    }

    public void SetState_SegmentCrossOverAt(int argSegmentIndex, int argCrossOverIndex, TLocation argValue)
    {
        if (argSegmentIndex < 1 || argCrossOverIndex < 1)
        {
            return;
        }

        // Unlike the count setter, this does not create the slot, so the segment must already
        // exist.
        this.GetSegmentCrossOver(argSegmentIndex).SetLocation(argCrossOverIndex, argValue);
    }

    public ILocationArray GetState_SegmentCrossOverArrayAt(int argSegmentIndex)
    {
        // Indexes the list directly, so here argSegmentIndex is zero-based, unlike in the other
        // members.
        return segmentCrossOvers[argSegmentIndex];
    }

    public void CopyTo(ICrossOversArray argCrossOversArray)
    {
        // Only another CrossOversArray is filled; any other ICrossOversArray is left unchanged.
        // The target is emptied first. Then each non-null slot is recreated at the same position
        // and its points copied over.
        if (argCrossOversArray is CrossOversArray tmpCrossOversArray)
        {
            tmpCrossOversArray.ResetAll();
            for (var idx = 0; idx < segmentCrossOvers.Count; idx++)
            {
                var locationArray = segmentCrossOvers[idx];
                if (locationArray != null)
                {
                    tmpCrossOversArray.CreateCrossOver(idx + 1);
                    locationArray.CopyTo(tmpCrossOversArray.segmentCrossOvers[idx]);
                }
            }
        }
    }
    #endregion

    #region ICrossOversArrayExt
    public void ResetAll()
    {
        segmentCrossOvers.Clear();
    }
    #endregion

    public void RemoveSegmentCrossOver(int argSegmentIndex, int argXOverIndex)
    {
        this.GetSegmentCrossOver(argSegmentIndex)?.RemoveLocation(argXOverIndex);
    }

    #region Private Methods

    private LocationArray GetSegmentCrossOver(int index)
    {
        // Maps a 1-based index to slot index - 1. An index past the end gives null, and so does a
        // slot that holds null.
        return index <= segmentCrossOvers.Count ? segmentCrossOvers[index - 1] : null;
    }

    private void CreateCrossOver(int segmentIndex)
    {
        // Pads the list with null slots up to segmentIndex. For example, with two slots and
        // segmentIndex 4, two nulls are added and then slot 3 gets a new LocationArray. An
        // existing array is kept.
        if (segmentIndex > segmentCrossOvers.Count)
        {
            for (var idx = segmentCrossOvers.Count; idx < segmentIndex; idx++)
            {
                segmentCrossOvers.Add(null);
            }
        }

        if (segmentCrossOvers[segmentIndex - 1] == null)
        {
            segmentCrossOvers[segmentIndex - 1] = new LocationArray();
        }
    }

    #endregion
}
