/*
 * Pairs a font name with an optional base64 font body. FromFile reads the whole file into memory
 * and encodes it, letting file errors propagate; a null body means no embedded data.
 */
using System;
using System.IO;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg
{
    public class SvgFontFace
    {
        public string Base64Body { get; }
        public string Name { get; }

        public SvgFontFace(string name, string base64Body = null)
        {
            Base64Body = base64Body;
            Name = name;
        }

        public static SvgFontFace FromFile(string name, string filePath)
        {
            var data = File.ReadAllBytes(filePath);
            var bodyStr = Convert.ToBase64String(data);
            return new SvgFontFace(name, bodyStr);
        }
    }
}
