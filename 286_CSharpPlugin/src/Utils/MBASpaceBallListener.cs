/*
 * Turns 3D mouse input into camera actions on the target form's view, and ignores all input while
 * that form lacks focus. Releasing one of the mapped buttons either fits the scene or jumps to one
 * of six fixed view directions. Each sensor event sends three commands in order: rotate, zoom,
 * then pan. Each command is scaled from the raw device values.
 */
using System.Runtime.InteropServices;
using CSharpPlugin.Parts.Camera;
using CSharpPlugin.ViewerCallback;
using DXP;
using RT_SpaceBall;

namespace CSharpPlugin.Utils
{
    public class MBASpaceBallListener : Melnotro.Edp.Classes.Utils.SpaceBallListener
    {
        /// <summary>
        /// Device button codes compared against keyCode in DoKeyUp. Opposite views pair up:
        /// Front/Back give -Y/+Y, Left/Right give -X/+X, and Bottom/Top give -Z/+Z.
        /// </summary>
        private const int ButtonReturn = 31;
        private const int ButtonFront = 3;
        private const int ButtonRight = 4;
        private const int ButtonLeft = 5;
        private const int ButtonBottom = 6;
        private const int ButtonBack = 7;
        private const int ButtonTop = 8;

        private readonly MainForm target;

        public MBASpaceBallListener(MainForm target)
        {
            this.target = target;
        }

        public override void DoKeyUp(int keyCode)
        {
            // Without focus, button releases would move the camera of a view the user is not
            // working in.
            if (!target.Focused)
            {
                return;
            }

            if (keyCode == ButtonReturn)
            {
                // Fit is not a view command: it goes through the message router to the ZoomToFit
                // module command with scene scope on the client's current view.
                OnFit();
                return;
            }

            if (keyCode == ButtonFront)
            {
                OnSwitchToDirection(FixedDirection.NegativeY);
                return;
            }

            if (keyCode == ButtonRight)
            {
                OnSwitchToDirection(FixedDirection.PositiveX);
                return;
            }

            if (keyCode == ButtonLeft)
            {
                OnSwitchToDirection(FixedDirection.NegativeX);
                return;
            }

            if (keyCode == ButtonBottom)
            {
                OnSwitchToDirection(FixedDirection.NegativeZ);
                return;
            }

            if (keyCode == ButtonBack)
            {
                OnSwitchToDirection(FixedDirection.PositiveY);
                return;
            }

            if (keyCode == ButtonTop)
            {
                OnSwitchToDirection(FixedDirection.PositiveZ);
            }
        }

        public override void DoSensorInput([In] TSpaceBallVector translation, [In] TSpaceBallVector axis, float angle)
        {
            // These factors scale raw device values. An angle of 400 rotates by -0.1, and a
            // translation z of 10 zooms by 3. A translation x of 3 pans by -1.5, which truncates
            // to -1, so any |x| below 2 produces no horizontal pan.
            var rotationSpeed = 0.00025f;
            var zoomSpeed = 0.3f;
            var panSpeed = 0.5f;

            if (!target.Focused)
            {
                return;
            }

            // The rotation axis is copied component by component from the device vector, and the
            // angle is negated, which reverses the direction of the device rotation.
            SharpDX.Vector3 rotationQuantArticulation;
            rotationQuantArticulation.X = axis.x;
            rotationQuantArticulation.Y = axis.y;
            rotationQuantArticulation.Z = axis.z;

            target.OwnViewInstance.ProcessCommand(new Command(
                Command.CommandType.Command_CameraRotate,
                0,
                0,
                CameraState.ConvertRotationCommand(rotationQuantArticulation, -angle * rotationSpeed),
                null,
                null));

            target.OwnViewInstance.ProcessCommand(new Command(
                Command.CommandType.Command_CameraZoom,
                0,
                0,
                CameraState.ConvertZoomCommand(translation.z * zoomSpeed),
                null,
                null));

            target.OwnViewInstance.ProcessCommand(new Command(
                Command.CommandType.Command_CameraPan,
                0,
                0,
                CameraState.ConvertPanCommand((int)(-translation.x * panSpeed), (int)(translation.y * panSpeed)),
                null,
                null));
        }

        private void OnFit()
        {
            DXP.Utils.MessageRouterSendCommandToModule("MultiBoardAssembly:ZoomToFit", "Scope=Scene", GlobalVars.Client?.GetCurrentView());
        }

        private void OnSwitchToDirection(FixedDirection dir)
        {
            // The fixed direction travels as the command's first integer argument.
            target.OwnViewInstance.ProcessCommand(new Command(
                Command.CommandType.Command_MoveToFixedDirection,
                (int)dir,
                0,
                null,
                null,
                null));
        }
    }
}
