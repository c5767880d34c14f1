// Stand-in for Teigha.GraphicsInterface (ODA's Teigha .NET): the font a text style names.
namespace Teigha.GraphicsInterface
{
    /// <summary>
    /// Holds a typeface, bold and italic flags, character set and pitch, all read-only.
    /// </summary>
    public struct FontDescriptor
    {
        public FontDescriptor(string typeFace, bool bold, bool italic, int characterSet, int pitchAndFamily)
        {
            TypeFace = typeFace;
            Bold = bold;
            Italic = italic;
            CharacterSet = characterSet;
            PitchAndFamily = pitchAndFamily;
        }

        public string TypeFace { get; }

        public bool Bold { get; }

        public bool Italic { get; }

        public int CharacterSet { get; }

        public int PitchAndFamily { get; }
    }
}
