/*
 * Loads optional user router commands from scmd.txt in a given directory and takes a few settings
 * out of them. Blank lines and lines starting with '#' are dropped. Then the box disable flag, box
 * expansion, ignored nets and route pass count are each read from the last line that starts with
 * their command name, and that line is removed from Lines. ScmdFile.Generate copies whatever
 * remains in Lines into the script word for word. Without the file, every setting keeps its
 * default and Lines is empty.
 */
using System.IO;

namespace ActiveRoute;

internal class ScmdTemplate
{
    private const string UserCommandsFilename = "scmd.txt";
    private const string BoxDisableCommand = "disable_box";
    private const string BoxExpandCommand = "expand_box";
    private const string IgnoreNetCommand = "ignore net";
    private const string SetRoutePassCommand = "set route pass";
    private const int DefaultRoutePassCount = 150;
    /// <summary>
    /// 400 mils at 10000 internal units per mil.
    /// </summary>
    private const int DefaultBoxExpansion = 4000000;
    public int RoutePassCount { get; }
    public int BoundsExpansion { get; }
    public bool BoundsDisabled { get; }
    public List<string> IgnoredNetNames { get; }
    public List<string> Lines { get; }

    public ScmdTemplate(string directory)
    {
        BoundsDisabled = false;
        BoundsExpansion = DefaultBoxExpansion;
        RoutePassCount = DefaultRoutePassCount;
        Lines = new List<string>();
        IgnoredNetNames = new List<string>();

        var scmdPath = Path.Combine(directory, UserCommandsFilename);
        if (!File.Exists(scmdPath))
        {
            return;
        }

        // The '#' test runs on the untrimmed line, so an indented '#' line is kept.
        Lines.AddRange(File.ReadAllLines(scmdPath).Where(x => !string.IsNullOrWhiteSpace(x) && !x.StartsWith("#")));
        // Only the last matching line is removed; earlier duplicates stay in Lines and reach the
        // script.
        BoundsDisabled = IsParameterExists(BoxDisableCommand, true);
        BoundsExpansion = GetBoxExpansionValue();
        IgnoredNetNames = GetIgnoredNetNamesValue();
        RoutePassCount = GetRoutePassValue();
    }

    private int GetRoutePassValue()
    {
        int res;
        string strRes;
        // "set route pass 200" gives 200. A value that does not parse falls back to 150, even
        // though its line has already been removed.
        if (TryExtractParameterValue(SetRoutePassCommand, out strRes, true) && int.TryParse(strRes, out res))
        {
            return res;
        }

        return DefaultRoutePassCount;
    }

    private int GetBoxExpansionValue()
    {
        int res;
        string strRes;
        // Example: "expand_box 50" gives 50 * 10000 = 500000. A value that does not parse keeps
        // the default.
        if (TryExtractParameterValue(BoxExpandCommand, out strRes, true) && int.TryParse(strRes, out res))
        {
            return res * 10000; // from mils to internal units
        }

        return DefaultBoxExpansion;
    }

    private List<string> GetIgnoredNetNamesValue()
    {
        var res = new List<string>();
        string strRes;
        if (TryExtractParameterValue(IgnoreNetCommand, out strRes, true))
        {
            // Names are upper-cased and split on single spaces, so "ignore net gnd vcc" gives GND
            // and VCC. Repeated spaces leave empty entries.
            res.AddRange(strRes.ToUpper().Split(' '));
        }

        return res;
    }

    private bool IsParameterExists(string param, bool remove)
    {
        string trash;
        return TryExtractParameterValue(param, out trash, remove);
    }

    // returns true and sets value to the last matching parameter in the template lines 
    private bool TryExtractParameterValue(string param, out string value, bool remove)
    {
        value = string.Empty;
        // Scanning backwards makes the last occurrence win, and lets RemoveAt run without shifting
        // indices not yet visited.
        for (var i = Lines.Count - 1; i >= 0; i--)
        {
            var line = Lines[i].Trim();
            // Matching is by prefix, so any line that begins with the name counts.
            if (line.StartsWith(param))
            {
                // Assumes one separator character after the name; a line that is exactly the
                // parameter name gives an empty value.
                value = line.Length > param.Length ? line.Substring(param.Length + 1, line.Length - (param.Length + 1)).Trim() : string.Empty;
                if (remove)
                {
                    Lines.RemoveAt(i);
                }

                return true;
            }

        }
        return false;
    }
}
