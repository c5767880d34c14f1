/*
 * Gives absolute and parent-local rotation in degrees for PCB primitives. Pads, components and
 * rectangular primitives report their state rotation, and every other type counts as unrotated.
 * Local rotation is the absolute rotation minus the parent group's, passed through
 * NormalizeAngleDeg.
 */
using TeldeZa.Helpers;
using RT_PCB;

namespace TeldeZa.Contracts.Helpers
{
    public static class PcbRotation
    {
        /// <summary>
        /// First matching case wins; the typed variables bind to the private overloads below, and
        /// any unlisted type returns 0.
        /// </summary>
        public static double GetAbsRotation(this IPCB_Primitive pcbPrim)
        {
            switch (pcbPrim)
            {
                case IPCB_Pad pcbPad:
                    return pcbPad.GetAbsRotation();

                case IPCB_Component pcbComponent:
                    return pcbComponent.GetAbsRotation();

                case IPCB_RectangularPrimitive pcbRectangularPrimitive:
                    return pcbRectangularPrimitive.GetAbsRotation();

                default:
                    return 0;
            }
        }

        public static double GetLocalRotation(this IPCB_Primitive pcbPrim)
        {
            return pcbPrim.ConvertToLocalRotation(pcbPrim.GetAbsRotation());
        }

        /// <summary>
        /// Takes any absolute angle, not just this primitive's own, and measures it against the
        /// parent's rotation. For example, 30 under a parent at 90 passes -60 to NormalizeAngleDeg.
        /// </summary>
        public static double ConvertToLocalRotation(this IPCB_Primitive pcbPrim, double absRotation)
        {
            var group = pcbPrim.GetParent();
            if (group != null)
            {
                return MathHelper.NormalizeAngleDeg(absRotation - ((IPCB_Primitive)group).GetAbsRotation());
            }

            return absRotation;
        }

        private static double GetAbsRotation(this IPCB_Pad pcbPad)
        {
            return pcbPad.GetState_Rotation();
        }

        private static double GetAbsRotation(this IPCB_Component pcbComponent)
        {
            return pcbComponent.GetState_Rotation();
        }

        private static double GetAbsRotation(this IPCB_RectangularPrimitive pcbRectangularPrimitive)
        {
            return pcbRectangularPrimitive.GetState_Rotation();
        }
    }
}
