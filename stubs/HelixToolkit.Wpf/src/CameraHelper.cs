// Stand-in for HelixToolkit.Wpf (see the README's stand-ins table): camera moves, animated over the
// given milliseconds (at once when the time is 0).
using System;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    public static class CameraHelper
    {
        public static void AnimateTo(ProjectionCamera camera, Point3D newPosition, Vector3D newDirection, Vector3D newUpDirection, double animationTime)
        {
            if (camera == null)
                return;
            if (animationTime <= 0)
            {
                camera.BeginAnimation(ProjectionCamera.PositionProperty, null);
                camera.BeginAnimation(ProjectionCamera.LookDirectionProperty, null);
                camera.BeginAnimation(ProjectionCamera.UpDirectionProperty, null);
                camera.Position = newPosition;
                camera.LookDirection = newDirection;
                camera.UpDirection = newUpDirection;
                return;
            }
            var duration = new System.Windows.Duration(TimeSpan.FromMilliseconds(animationTime));
            camera.BeginAnimation(ProjectionCamera.PositionProperty, new Point3DAnimation(camera.Position, newPosition, duration) { FillBehavior = FillBehavior.Stop });
            camera.BeginAnimation(ProjectionCamera.LookDirectionProperty, new Vector3DAnimation(camera.LookDirection, newDirection, duration) { FillBehavior = FillBehavior.Stop });
            camera.BeginAnimation(ProjectionCamera.UpDirectionProperty, new Vector3DAnimation(camera.UpDirection, newUpDirection, duration) { FillBehavior = FillBehavior.Stop });
            camera.Position = newPosition;
            camera.LookDirection = newDirection;
            camera.UpDirection = newUpDirection;
        }

        public static void AnimateWidth(OrthographicCamera camera, double newWidth, double animationTime)
        {
            if (animationTime > 0)
                camera.BeginAnimation(OrthographicCamera.WidthProperty,
                    new DoubleAnimation(camera.Width, newWidth, new System.Windows.Duration(TimeSpan.FromMilliseconds(animationTime))) { FillBehavior = FillBehavior.Stop });
            else
                camera.BeginAnimation(OrthographicCamera.WidthProperty, null);
            camera.Width = newWidth;
        }
    }
}
