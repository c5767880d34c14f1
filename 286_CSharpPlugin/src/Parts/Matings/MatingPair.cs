using System;
using CSharpPlugin.Utils;
using CSharpPlugin.ViewerCallback;
using RT_MBA.Types;

namespace CSharpPlugin.Parts.Matings
{
    /// <summary>
    /// A mate between two faces of the assembly: its two sides, kind, orientation and settings, as
    /// the 3D viewer makes it and the document saves it. Written from its callers.
    /// </summary>
    public class MatingPair
    {
        /// <summary>
        /// Where the mated faces are: on two parts of the assembly, or on components of one part
        /// (the temporary mates of component moving).
        /// </summary>
        public enum MateEnvironment : byte
        {
            Assembly,
            Components
        }

        /// <summary>
        /// Values as the SDK's TMBAMateType: auto, parallel planes, concentric axes.
        /// </summary>
        public enum MateType : byte
        {
            Full,
            Plane,
            Axis
        }

        /// <summary>
        /// Values as the SDK's TMBAMateOrientation.
        /// </summary>
        public enum MateOrientation : byte
        {
            Opposited,
            Oriented
        }

        /// <summary>
        /// Ends the tree caption of a component mate, which lives only while components are moved.
        /// </summary>
        public const string TemporaryMateCaption = " (temporary)";

        public int MateID { get; set; }
        public MatingItem ItemA { get; set; }
        public MatingItem ItemB { get; set; }
        public MateEnvironment Environment { get; set; }
        public MateType Type { get; set; }
        public MateOrientation Orientation { get; set; }
        public MatingSettings Settings { get; set; } = new MatingSettings();
        /// <summary>
        /// The unique id of the nested assembly the mate came with; empty for the document's own.
        /// </summary>
        public string ParentMBAUniqueID { get; set; }
        public GlyphPosition GlyphPositionA { get; set; }
        public GlyphPosition GlyphPositionB { get; set; }

        public MatingPair() { }

        public MatingPair(MatingPair copyFrom)
        {
            MateID = copyFrom.MateID;
            ItemA = new MatingItem(copyFrom.ItemA);
            ItemB = new MatingItem(copyFrom.ItemB);
            Environment = copyFrom.Environment;
            Type = copyFrom.Type;
            Orientation = copyFrom.Orientation;
            Settings = new MatingSettings(copyFrom.Settings);
            ParentMBAUniqueID = copyFrom.ParentMBAUniqueID;
            GlyphPositionA = copyFrom.GlyphPositionA;
            GlyphPositionB = copyFrom.GlyphPositionB;
        }

        /// <summary>
        /// A mate the 3D viewer made (its callback's result pair).
        /// </summary>
        public MatingPair(DocumentViewInstance documentViewInstance, ImportedMatingResultPair imported)
        {
            MateID = imported.MateID;
            ItemA = new MatingItem(imported.ItemA);
            ItemB = new MatingItem(imported.ItemB);
            Environment = imported.Environment;
            Type = imported.Type;
            Orientation = imported.Orientation;
            Settings = new MatingSettings(imported.Settings);
        }

        public TMBAMateOrientation GetMateOrientation() => (TMBAMateOrientation)(byte)Orientation;

        public void SetMateOrientation(TMBAMateOrientation orientation)
        {
            Orientation = (MateOrientation)(byte)orientation;
        }

        public void AddRotation(double angleInRadians) => Settings.Rotation += angleInRadians;
        public void AddXOffset(double delta) => Settings.XOffset += delta;
        public void AddYOffset(double delta) => Settings.YOffset += delta;
        public void AddZOffset(double delta) => Settings.ZOffset += delta;

        /// <summary>
        /// Same sides, kind, orientation and settings (the id aside).
        /// </summary>
        public bool IsEquals(MatingPair other) =>
            ItemA.IsEquals(other.ItemA) && ItemB.IsEquals(other.ItemB) && Environment == other.Environment
            && Type == other.Type && Orientation == other.Orientation && Settings.IsEquals(other.Settings);

        /// <summary>
        /// The mate's line in the assembly tree: its kind and Z offset, e.g. "Mate 3: Auto, 1.5";
        /// a component mate ends with TemporaryMateCaption.
        /// </summary>
        public string GetTreeViewCaption() =>
            $"Mate {MateID}: {Type.ToFriendlyString()}, {Settings.ZOffset.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture)}"
            + (Environment == MateEnvironment.Components ? TemporaryMateCaption : "");

        /// <summary>
        /// The mate for the viewer's Command_AddMates: id, environment, kind, orientation, both
        /// sides (MatingItem.ToStr) and the settings, ','-separated.
        /// </summary>
        public string ToStr() =>
            $"{MateID},{(int)Environment},{(int)Type},{(int)Orientation},{ItemA.ToStr()},{ItemB.ToStr()},"
            + Settings.AsString(true, true, true, true).Replace(';', ',');
    }
}
