using System.Collections.Generic;

namespace CSharpPlugin.Parts.Matings
{
    /// <summary>
    /// A mate as a C3D document saves it: the mate's own values without its glyph positions
    /// (MatesSerializer.SerializeC3D).
    /// </summary>
    public class MatingPairC3D
    {
        public int MateID { get; set; }
        public MatingItem ItemA { get; set; }
        public MatingItem ItemB { get; set; }
        public MatingPair.MateEnvironment Environment { get; set; }
        public MatingPair.MateType Type { get; set; }
        public MatingPair.MateOrientation Orientation { get; set; }
        public MatingSettings Settings { get; set; }
        public string ParentMBAUniqueID { get; set; }

        public MatingPairC3D() { }

        public MatingPairC3D(MatingPair mate)
        {
            MateID = mate.MateID;
            ItemA = mate.ItemA;
            ItemB = mate.ItemB;
            Environment = mate.Environment;
            Type = mate.Type;
            Orientation = mate.Orientation;
            Settings = mate.Settings;
            ParentMBAUniqueID = mate.ParentMBAUniqueID;
        }
    }

    /// <summary>
    /// A C3D document's mates.
    /// </summary>
    public class MatesCollectionC3D
    {
        public List<MatingPairC3D> MatingPairs { get; set; } = new List<MatingPairC3D>();
    }
}
