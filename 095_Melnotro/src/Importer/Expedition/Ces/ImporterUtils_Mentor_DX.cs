/*
 * Helpers for importing Mentor DX designs: they sort an input file into a database, library or
 * unknown kind, find elements and attributes in an XML export by local name, locate the icdb.dat
 * database beside a project, ask the host client for document extensions, and turn net and bus
 * names into captions with a normalised range. GeTMDxFileType calls GetDatabasePath to decide
 * whether a project file counts as a database. MakeCaption calls PrepareCaption first, so every
 * caption is trimmed, has its quotes removed and has its spaces turned into underscores before any
 * range is parsed.
 */
using System.Xml.Linq;
using Melnotro.Importers.Common.Utils;
using XMLUtils = Melnotro.Importers.Common.Utils.XML;

namespace Melnotro.Importer.Expedition.Ces;

public static class ImporterUtils_Mentor_DX
{

    public enum TMDxFileType
    {
        mdxUnknownFile,
        mdxDatabaseFile,
        mdxLibraryFile
    }

    /// <summary>
    /// Returns a 1-based position, with 0 meaning not found; for example, "abc" and 'b' give 2.
    /// This differs from string.IndexOf, which returns -1 when the character is absent.
    /// </summary>
    public static int IndexOfChar(string str, char ch)
    {
        int indexOfChar = 0;
        int strLen = str.Length;
        for (int index = 1; index <= strLen; index++)
        {
            if (str[index - 1] == ch)
            {
                indexOfChar = index;
                break;
            }
        }
        return indexOfChar;
    }   // IndexOfChar

    /// <summary>
    /// A missing file is unknown. The extension is upper-cased before the comparisons, so ".dat"
    /// matches. A .PRJ or .MDXPRJ project counts as a database only when Database\icdb.dat exists
    /// beside it, and is otherwise unknown. A ".1" file is a library.
    /// </summary>
    public static TMDxFileType GeTMDxFileType(string fileName)
    {
        TMDxFileType retVal = TMDxFileType.mdxUnknownFile;
        if (File.Exists(fileName))
        {
            string fileExt = Path.GetExtension(fileName).ToUpper();
            if (string.Equals(fileExt, ".DAT"))
            {
                retVal = TMDxFileType.mdxDatabaseFile;
                return retVal;
            }
            else
            {
                if (string.Equals(fileExt, ".PRJ") || string.Equals(fileExt, ".MDXPRJ"))
                {
                    if (File.Exists(GetDatabasePath(fileName)))
                    {
                        retVal = TMDxFileType.mdxDatabaseFile;

                    }
                    // no else
                    return retVal;
                }
                else
                {
                    if (string.Equals(fileExt, ".1"))
                    {
                        retVal = TMDxFileType.mdxLibraryFile;
                        return retVal;
                    }
                }
            }   // last else
        }   // End if

        return retVal;
    }   // GetTMDxFileType



    //Boards Part

    public static XElement FindRootNode(XDocument xML)
    {
        // XDocument allows only one root element, so the backward scan checks that element and
        // returns null when its local name is not Mentor_DX.
        XElement result;
        List<XElement> xs = xML.Elements().ToList();
        for (int i = xs.Count - 1; i >= 0; i--)
        {
            result = xs[i];
            if (DXP.StringUtils.SameText(result.Name.LocalName, "Mentor_DX"))
                return result;
        }
        result = null;
        return result;
    }

    /// <summary>
    /// Only direct children are searched, from last to first, so when several children share the
    /// name the last one is returned; null means no match.
    /// </summary>
    public static XElement FindNode(XElement node, string name)
    {
        XElement result = null;
        List<XElement> xs = node.Elements().ToList();
        for (int i = xs.Count - 1; i >= 0; i--)
        {
            if (DXP.StringUtils.SameText(xs[i].Name.LocalName, name))
            {
                result = xs[i];
                return result;
            }
        }
        return result;
    }

    /// <summary>
    /// The first matching attribute wins. A missing attribute and an empty one both return "", so
    /// callers cannot tell them apart.
    /// </summary>
    public static string FindAttr(XElement node, string name)
    {
        foreach (XAttribute att in node.Attributes())
        {
            if (DXP.StringUtils.SameText(att.Name.LocalName, name))
                return att.Value ?? "";
        }
        return "";

    }

    /// <summary>
    /// For a .PRJ or .MDXPRJ path the database sits in a Database folder next to the project file.
    /// Any other path is treated as the project directory itself.
    /// </summary>
    public static string GetDatabasePath(string filePath)
    {
        string resPath;

        if ((DXP.StringUtils.SameText(Path.GetExtension(filePath), ".PRJ")) || (DXP.StringUtils.SameText(Path.GetExtension(filePath), ".MDXPRJ")))
        {
            resPath = Path.Combine(DXP.StringUtils.Unnull(Path.GetDirectoryName(filePath)), @"Database\icdb.dat");
        }
        else
        {
            resPath = Path.Combine(filePath, @"Database\icdb.dat");
        }   // last if

        return resPath;
    }   // GetDatabasePath

    /// <summary>
    /// The extension comes from the host client for the given document kind, not from a constant.
    /// </summary>
    public static string GetProjectExt() => DXP.GlobalVars.Client.GetDefaultExtensionForDocumentKind("PCBPROJECT");

    public static string GetPCBExt() =>
        DXP.GlobalVars.Client.GetDefaultExtensionForDocumentKind("PCB");


    public static string GetSCHExt() =>
    DXP.GlobalVars.Client.GetDefaultExtensionForDocumentKind("SCH");

    public static string GetPCBDocKind() => "PCB";


    public static string GetSCHDocKind() => "SCH";

    /// <summary>
    /// For example, ` "My Net" ` becomes My_Net.
    /// </summary>
    public static string PrepareCaption(string s) => s.Trim().ReplaceIgnoreCase("\"", "").ReplaceIgnoreCase(" ", "_");

    /// <summary>
    /// A name counts as a range when it has both parentheses or both square brackets. A range is
    /// rewritten as S1+S2+[high..low]. A bus without a range gets [netInBusCount..0] appended when
    /// the count is positive. Any other name has all brackets and parentheses removed.
    /// </summary>
    public static string MakeCaption(string s, bool isBus, int netInBusCount=0)
    {
        int i;
        int Min;
        int Max;
        bool isDiapazon;
        string filc = string.Empty;
        s = PrepareCaption(s);
        isDiapazon = s.IndexOf("(") + 1 != 0 && s.IndexOf(")") + 1 != 0 || s.IndexOf("[") + 1 != 0 && s.IndexOf("]") + 1 != 0;
        if (isBus | isDiapazon)
        {
            if (isDiapazon)
            {
                s = s.ReplaceIgnoreCase("(", "[");
                s = s.ReplaceIgnoreCase(")", "]");

                // S1 is the text before "[", S2 the text after "]", and s is cut down to the
                // bracketed part itself. For example, DATA(7:0) becomes DATA[7:0], with S1 = DATA
                // and s = [7:0].
                string S1 = s.SafeSubstring(0, s.IndexOf("[") + 1 - 1);
                string S2 = s.SafeSubstring(s.IndexOf("]") + 1 + 1 - 1, s.Length - (s.IndexOf("]") + 1 - 1));
                s = s.SafeSubstring(s.IndexOf("[") + 1 - 1, s.IndexOf("]") + 1 - (s.IndexOf("[") + 1) + 1);

                // The later checks win, so ".." takes precedence over a single ".";
                // S3 then reads back to "[" and S4 forward from just past the separator.
                if (s.IndexOf(":") + 1 != 0) filc = ":";
                if (s.IndexOf(".") + 1 != 0) filc = ".";
                if (s.IndexOf("..") + 1 != 0) filc = "..";
                string S3 = "";
                // S3 collects the characters from just before the separator back to "[". In [7:0]
                // that is "7".
                for (i = s.IndexOf(filc) + 1 - 1; i > 0; i--)
                {
                    if (s[i - 1] == '[') break;
                    S3 = s[i - 1] + S3;
                }

                string S4 = "";
                // S4 starts at the first character after the separator and stops at "]". In [7:0]
                // that is "0", and in [0..3] the two-character ".." is skipped to read "3".
                for (i = s.IndexOf(filc) + 1 + Math.Max(filc.Length, 1); i < s.Length; i++)
                {
                    if (s[i - 1] == ']') break;
                    S4 = S4 + s[i - 1];
                }

                // TryParse leaves 0 when a bound is not a number, so such a bound becomes 0.
                int.TryParse(S3, out Min);
                int.TryParse(S4, out Max);
                // The larger bound always comes first: DATA(7:0) and A[0..3] become DATA[7..0] and
                // A[3..0].
                s = S1 + S2 + "[" + Math.Max(Min, Max).ToString() + ".." + Math.Min(Min, Max).ToString() + "]";
            }
            else
            {
                if (netInBusCount > 0)
                {
                    // For example, bus D with a count of 8 becomes D[8..0].
                    s = s + "[" + netInBusCount.ToString() + ".." + "0" + "]";
                }
                // no else
            }   // last if
        }
        else
        {
            // A plain net loses every bracket and parenthesis, so N(1) becomes N1.
            s = s.ReplaceIgnoreCase("(", "");
            s = s.ReplaceIgnoreCase(")", "");
            s = s.ReplaceIgnoreCase("[", "");
            s = s.ReplaceIgnoreCase("]", "");
        }

        return s;
    }
}
