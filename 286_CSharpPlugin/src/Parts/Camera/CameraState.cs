/*
 * Holds a viewer camera as an eye position, a look-at point, an up vector and a State value. It
 * can be copied, built from a native imported camera, saved to an options section and loaded from
 * one. It can also be turned into the semicolon-separated strings that viewer commands take. The
 * static helpers format rotation, zoom and pan command arguments the same way.
 */
#nullable enable

using System.Globalization;
using SharpDX;
using RT_ClientServerInterface;
using CSharpPlugin.ViewerCallback;

namespace CSharpPlugin.Parts.Camera
{
    public class CameraState
    {
        public Vector3 Eye { get; set; }
        public Vector3 At { get; set; }
        public Vector3 Up { get; set; }
        public State State { get; set; }

        public CameraState(CameraState copyFrom)
        {
            Eye = copyFrom.Eye;
            At = copyFrom.At;
            Up = copyFrom.Up;
            State = copyFrom.State;
        }

        /// <summary>
        /// Each double component of the imported vectors is narrowed to float.
        /// </summary>
        public CameraState(ImportedCameraState importedCameraState)
        {
            Eye = new Vector3((float)importedCameraState.Origin.X, (float)importedCameraState.Origin.Y, (float)importedCameraState.Origin.Z);
            At = new Vector3((float)importedCameraState.At.X, (float)importedCameraState.At.Y, (float)importedCameraState.At.Z);
            Up = new Vector3((float)importedCameraState.Up.X, (float)importedCameraState.Up.Y, (float)importedCameraState.Up.Z);
            State = importedCameraState.State;
        }

        private const string SectionName = "CameraSettings";
        private const string EyeXName = "CameraEyeX";
        private const string EyeYName = "CameraEyeY";
        private const string EyeZName = "CameraEyeZ";
        private const string AtXName = "CameraAtX";
        private const string AtYName = "CameraAtY";
        private const string AtZName = "CameraAtZ";
        private const string UpXName = "CameraUpX";
        private const string UpYName = "CameraUpY";
        private const string UpZName = "CameraUpZ";

        /// <summary>
        /// Writes nine values under the CameraSettings section; State is not saved.
        /// </summary>
        public void WriteOptions(IOptionsWriter optionsWriter)
        {
            optionsWriter.WriteDouble(SectionName, EyeXName, Eye.X);
            optionsWriter.WriteDouble(SectionName, EyeYName, Eye.Y);
            optionsWriter.WriteDouble(SectionName, EyeZName, Eye.Z);

            optionsWriter.WriteDouble(SectionName, AtXName, At.X);
            optionsWriter.WriteDouble(SectionName, AtYName, At.Y);
            optionsWriter.WriteDouble(SectionName, AtZName, At.Z);

            optionsWriter.WriteDouble(SectionName, UpXName, Up.X);
            optionsWriter.WriteDouble(SectionName, UpYName, Up.Y);
            optionsWriter.WriteDouble(SectionName, UpZName, Up.Z);
        }

        public void ReadOptions(IOptionsReader optionsReader)
        {
            // Each read passes the current component as the third argument to ReadDouble.
            Eye = new Vector3
            (
                (float)optionsReader.ReadDouble(SectionName, EyeXName, Eye.X),
                (float)optionsReader.ReadDouble(SectionName, EyeYName, Eye.Y),
                (float)optionsReader.ReadDouble(SectionName, EyeZName, Eye.Z)
            );
            At = new Vector3
            (
                (float)optionsReader.ReadDouble(SectionName, AtXName, At.X),
                (float)optionsReader.ReadDouble(SectionName, AtYName, At.Y),
                (float)optionsReader.ReadDouble(SectionName, AtZName, At.Z)

            );
            Up = new Vector3
            (
                (float)optionsReader.ReadDouble(SectionName, UpXName, Up.X),
                (float)optionsReader.ReadDouble(SectionName, UpYName, Up.Y),
                (float)optionsReader.ReadDouble(SectionName, UpZName, Up.Z)
            );
            // WriteOptions does not store State, so reading always resets it to State.None.
            State = State.None;
        }

        /// <summary>
        /// Nine values in the order Eye, At, Up, joined by ';' and formatted with the invariant
        /// culture, so decimals use '.' in any locale; State is left out. Example: Eye (1, 2, 3),
        /// At (0, 0, 0) and Up (0, 0, 1) give '1;2;3;0;0;0;0;0;1'.
        /// </summary>
        public string AsString() =>
            Eye.X.ToString(CultureInfo.InvariantCulture) + ";"
            + Eye.Y.ToString(CultureInfo.InvariantCulture) + ";"
            + Eye.Z.ToString(CultureInfo.InvariantCulture) + ";"
            
            + At.X.ToString(CultureInfo.InvariantCulture) + ";"
            + At.Y.ToString(CultureInfo.InvariantCulture) + ";"
            + At.Z.ToString(CultureInfo.InvariantCulture) + ";"

            + Up.X.ToString(CultureInfo.InvariantCulture) + ";"
            + Up.Y.ToString(CultureInfo.InvariantCulture) + ";"
            + Up.Z.ToString(CultureInfo.InvariantCulture)
            ;

        /// <summary>
        /// Axis components come first, then the angle; for example, axis (0, 0, 1) and angle 0.5
        /// give '0;0;1;0.5'.
        /// </summary>
        public static string ConvertRotationCommand(Vector3 rotationAxis, float rotationAngle) =>
            rotationAxis.X.ToString(CultureInfo.InvariantCulture) + ";"
            + rotationAxis.Y.ToString(CultureInfo.InvariantCulture) + ";"
            + rotationAxis.Z.ToString(CultureInfo.InvariantCulture) + ";"
            + rotationAngle.ToString(CultureInfo.InvariantCulture);

        public static string ConvertZoomCommand(float zoom) =>
            zoom.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Integer deltas joined by ';'; for example, (-3, 4) gives '-3;4'.
        /// </summary>
        public static string ConvertPanCommand(int panDX, int panDY) =>
            panDX.ToString() + ";" + panDY.ToString();
    }
}
