using System.Globalization;
using CSharpPlugin.ViewerCallback;

namespace CSharpPlugin.Parts.Matings
{
    /// <summary>
    /// A mate's offsets along the glyph's axes and its rotation about them, as the 3D viewer
    /// reports and takes them. Written from its callers (the mate, the distance setter, the SDK).
    /// </summary>
    public class MatingSettings
    {
        public double XOffset { get; set; }
        public double YOffset { get; set; }
        public double ZOffset { get; set; }
        public double Rotation { get; set; }

        public MatingSettings() { }

        public MatingSettings(ImportedMatingSettings imported)
        {
            XOffset = imported.XOffset;
            YOffset = imported.YOffset;
            ZOffset = imported.ZOffset;
            Rotation = imported.Rotation;
        }

        public MatingSettings(MatingSettings copyFrom)
        {
            XOffset = copyFrom.XOffset;
            YOffset = copyFrom.YOffset;
            ZOffset = copyFrom.ZOffset;
            Rotation = copyFrom.Rotation;
        }

        public void ApplyZOffset(float zOffset)
        {
            ZOffset = zOffset;
        }

        public bool IsEquals(MatingSettings other) =>
            XOffset == other.XOffset && YOffset == other.YOffset && ZOffset == other.ZOffset && Rotation == other.Rotation;

        /// <summary>
        /// The settings for the viewer's Command_Mating_ApplyConstraintSettings: the four values in
        /// X, Y, Z, rotation order, ';'-separated in the invariant culture, each one left empty
        /// where its flag does not ask for it ("; ;1.5;" asks for the Z offset only).
        /// </summary>
        public string AsString(bool withXOffset, bool withYOffset, bool withZOffset, bool withRotation) =>
            Value(withXOffset, XOffset) + ";" + Value(withYOffset, YOffset) + ";"
            + Value(withZOffset, ZOffset) + ";" + Value(withRotation, Rotation);

        private static string Value(bool with, double value) => with ? value.ToString(CultureInfo.InvariantCulture) : "";
    }
}
