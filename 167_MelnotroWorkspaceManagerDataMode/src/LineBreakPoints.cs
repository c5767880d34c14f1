/*
 * Holds TLocation break points for a sheet in a ConnectiveList. AddBreakPoint appends a location.
 * Reset first nulls every slot and calls DeleteAll through RemoveAllBreakPoints, then runs the
 * base Reset.
 */
using rt_basic;

using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class LineBreakPoints : ConnectiveList
    {
        public LineBreakPoints(Connective aSheet) : base(aSheet, 1000, 100)
        {
        }
        public void AddBreakPoint(TLocation location)
        {
            Add(location);
        }
        public override void Reset()
        {
            RemoveAllBreakPoints();
            base.Reset();
        }
        public void RemoveAllBreakPoints()
        {
            int i, loopTo = Count;
            for (i = 0; i < loopTo; i++)
                this[i] = null;
            DeleteAll();
        }
    }
}
