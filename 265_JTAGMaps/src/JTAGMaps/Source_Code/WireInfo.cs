using Rt_Schematic;

namespace JTAGMaps.Source_Code
{
    /// <summary>
    /// A wire of a schematic sheet with the underline colour (blue-green-red) last applied to it.
    /// </summary>
    public class WireInfo
    {
        public WireInfo(ISch_Wire wire, string documentFullPath, int iColor)
        {
            Wire = wire;
            DocumentFullPath = documentFullPath;
            IColor = iColor;
        }

        public ISch_Wire Wire { get; }

        public string DocumentFullPath { get; }

        public int IColor { get; set; }
    }
}
