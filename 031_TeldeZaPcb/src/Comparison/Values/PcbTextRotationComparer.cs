/*
 * Compares text rotations. Relative rotations are used when both texts have a parent and the first
 * text is neither a comment nor a designator; otherwise absolute rotations are used. The chosen
 * angles are compared with the angle tolerance.
 */
using TeldeZa.Contracts.Helpers;
using TeldeZa.Helpers;
using RT_PCB;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbTextRotationComparer : IEqualityComparer<IPCB_Text>
    {
        public bool Equals(IPCB_Text p1, IPCB_Text p2)
        {
            var hasParent = p1.GetParent() != null && p2.GetParent() != null;
            // The comment and designator check reads only p1, so p1 decides which kind of rotation
            // both sides use.
            var isComment = p1.IsComment() || p1.IsDesignator();

            var angle1 = hasParent && !isComment ? p1.GetLocalRotation() : p1.GetAbsRotation();
            var angle2 = hasParent && !isComment ? p2.GetLocalRotation() : p2.GetAbsRotation();

            return MathHelper.AngleValuesEqual(angle1, angle2);
        }

        public int GetHashCode(IPCB_Text obj)
        {
            return obj.GetHashCode();
        }
    }
}
