/*
 * An ActionState that also keeps the rotation point and the rotation value passed to it at
 * construction, alongside the base operation name and object ids.
 */
using Melnotro.Sch.Base.Geometry;

namespace Melnotro.Sch.Core.Debug.Recorder
{
    public class ActionStateRotation : ActionState
    {
        private readonly Point rotationPoint;
        private readonly Rt_Schematic.TRotationBy90 rotation;

        public ActionStateRotation(string operationName, string objectIds, Point rotationPoint, Rt_Schematic.TRotationBy90 rotation) : base(operationName, objectIds)
        {
            this.rotationPoint = rotationPoint;
            this.rotation = rotation;
        }
    }
}
