using SharpDX;
using System;

namespace CSharpPlugin.Parts.RaycastHit
{
    /// <summary>
    /// Hit info from the 3D viewer
    /// </summary>
    public class HitInfo
    {
        /// <summary>
        /// Type of the object that was hit
        /// </summary>
        public RT_MBA.TRaycastHitObject Type { get; set; }
        /// <summary>
        /// UID of the hit superassembly
        /// </summary>
        public int SuperassemblyUID { get; set; }
        /// <summary>
        /// UID of the hit component
        /// </summary>
        public int ComponentUID { get; set; }
        /// <summary>
        /// Coordinate of hit point on the 3D model
        /// </summary>
        public Vector3 Point { get; set; }

        /// <summary>
        /// The raw result code is cast straight to the hit-object enum. The point is narrowed from
        /// double to float and can lose precision.
        /// </summary>
        public HitInfo(ViewerCallback.ImportedRaycastHit importedHitInfo)
        {
            Type = (RT_MBA.TRaycastHitObject)importedHitInfo.Result;
            SuperassemblyUID = importedHitInfo.SuperassemblyUID;
            ComponentUID = importedHitInfo.ComponentUID;
            Point = new Vector3((Single)importedHitInfo.Point.X, (Single)importedHitInfo.Point.Y, (Single)importedHitInfo.Point.Z);
        }
    }
}
