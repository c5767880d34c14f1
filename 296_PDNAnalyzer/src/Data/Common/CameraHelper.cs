/*
 * Holds a snapshot of a PCB graphical view's camera. Each Update call overwrites the three fields:
 * the view's three float coordinates become the position, its four rotation components become the
 * quaternion, and zoom is written by the same call.
 */
using System.Windows.Media.Media3D;

namespace PDNAnalyzer.Data.Common
{
    public class CameraHelper
    {
        private Vector3D position;
        private Quaternion quaternion;
        private double zoom;

        public CameraHelper()
        {
        }

        public void Update(RT_PCB.IPCB_GraphicalView graphicalView)
        {
            float fx, fy, fz;
            float ax, ay, az, aw;
            graphicalView.GetState_Camera(out fx, out fy, out fz, out ax, out ay, out az, out aw, out zoom);
            position = Vector3D.Vec3Create(fx, fy, fz);
            quaternion = new Quaternion(ax, ay, az, aw);

            double fov;
            int width;
            int height;
            graphicalView.GetExtents_Camera(out fx, out fy, out fz, out fov, out width, out height, false);
        }
    }
}
