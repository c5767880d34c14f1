using TeldeZa.Contracts.Helpers;
using TeldeZa.Helpers;
using RT_PCB;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values
{
    /// <summary>
    /// Decides whether two primitives have the same rotation. Absolute rotations are tried first,
    /// within the angle tolerance. If they differ, the primitives still match when both have
    /// parents with the same handle and their rotations relative to that parent agree.
    /// </summary>
    internal class PcbPrimRotationComparer : IEqualityComparer<IPCB_Primitive>
    {
        private bool EqualAngles(double angle1, double angle2)
        {
            return MathHelper.AngleValuesEqual(angle1, angle2);
        }

        public bool Equals(IPCB_Primitive p1, IPCB_Primitive p2)
        {
            // First, check for global rotation similarities
            if (EqualAngles(p1.GetAbsRotation(), p2.GetAbsRotation()))
            {
                return true;
            }

            // Local rotations only mean the same thing under one parent, so a missing or different
            // parent rejects the pair.
            if (p1.GetParent() == null || p2.GetParent() == null || p1.GetParent().GetHandle() != p2.GetParent().GetHandle())
            {
                return false;
            }

            // Now check angles on parents relative
            return EqualAngles(p1.GetLocalRotation(), p2.GetLocalRotation());
        }

        public int GetHashCode(IPCB_Primitive obj)
        {
            return obj.GetHashCode();
        }
    }
}
