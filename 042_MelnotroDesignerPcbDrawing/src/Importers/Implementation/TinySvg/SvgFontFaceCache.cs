/*
 * Caches font faces by family name. The family name is treated as a file path without extension:
 * "\#" is replaced with "\" and ".ttf" is added. If that file exists, the face is loaded from it
 * under a name built from the file name. Otherwise the face is created from the family name alone.
 * Enumeration yields the cached faces, which SvgDocument uses when writing font definitions.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

public class SvgFontFaceCache : IEnumerable<SvgFontFace>
{
    private readonly Dictionary<string, SvgFontFace> fontFaces = new Dictionary<string, SvgFontFace>();
    private static readonly Regex IllegalFontFaceChars = new Regex("[^a-zA-Z0-9 -]");

    public SvgFontFace GetFontFace(string familyName)
    {
        if (fontFaces.TryGetValue(familyName, out var fontFace))
        {
            return fontFace;
        }

        var fileName = familyName.Replace("\\#", "\\") + ".ttf";
        if (File.Exists(fileName))
        {
            var fontFileName = Path.GetFileNameWithoutExtension(fileName);
            // Replaces every character other than letters, digits, space and hyphen. For example,
            // "My.Font.ttf" gives "My.Font", which becomes "My_Font".
            var safeFontFileName = IllegalFontFaceChars.Replace(fontFileName, "_");
            var uniqueFaceName = safeFontFileName;
            // Adds "_1", "_2" and so on until no cached face has the name. For example, a second
            // family that resolves to "My_Font" becomes "My_Font_1".
            for (int number = 0; fontFaces.Values.Any(existing => existing.Name == uniqueFaceName); number++)
            {
                uniqueFaceName = safeFontFileName + $"_{number + 1}";
            }

            fontFace = SvgFontFace.FromFile(uniqueFaceName, fileName);
        }
        else
        {
            fontFace = new SvgFontFace(familyName);
        }
        fontFaces.Add(familyName, fontFace);
        return fontFace;
    }

    public IEnumerator<SvgFontFace> GetEnumerator()
    {
        return fontFaces.Values.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
