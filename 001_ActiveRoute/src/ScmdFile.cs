/*
 * Writes the router command script for one run and reads a selection count back from such a
 * script. Generate writes, in order: open the input, global settings, the route pass count,
 * per-layer route types, the user template lines, the net or from-to selection, any extra commands
 * and the session output file. ScmdTemplate has already removed the last matching pass, box and
 * ignore lines from template.Lines. The pass count therefore reaches the script through
 * RoutePassCount.
 */
using System.IO;
using System.Text;

namespace ActiveRoute;

internal static class ScmdFile
{
    private const string SelectNetsCommand = "select nets";
    private const string SelectFromtoCommand = "select fromto";
    private const string SelectCountCommand = "#Count = ";

    public static void Generate(ScmdTemplate template, string inputFileName, string outputFileName,
        string commandFilePath, List<string>? extraScmd, bool selectNets, bool glossResults,
        PrimitiveSet primitiveSet)
    {
        var scmdSb = new StringBuilder();
        scmdSb.AppendLine("openfile " + inputFileName);
        scmdSb.AppendLine();
        scmdSb.AppendLine("set via_grid off");
        scmdSb.AppendLine("set noViaRouteType on");
        if (glossResults)
        {
            scmdSb.AppendLine("disable escape_from_rectangle_pin");
        }
        else
        {
            scmdSb.AppendLine("enable escape_from_rectangle_pin");
        }

        scmdSb.AppendLine("set route pass " + template.RoutePassCount);
        scmdSb.AppendLine("enable create_union");
        scmdSb.AppendLine();
        scmdSb.AppendLine("set route_type all off");
        // Each layer value of the primitive set gets its own route_type line after the global one.
        foreach (var layer in primitiveSet.Layers.Values)
        {
            scmdSb.AppendLine($"set route_type {layer} none");
        }
        scmdSb.AppendLine();
        foreach (var line in template.Lines)
        {
            scmdSb.AppendLine(line);
        }

        if (selectNets)
        {
            // An empty net set writes the command with a trailing space and no names.
            scmdSb.AppendLine(SelectNetsCommand + " " + string.Join(" ", primitiveSet.Nets.Select(item => item.NameInDsn)));
        }
        else
        {
            scmdSb.AppendLine(SelectFromtoCommand);
        }

        // A null extra list still writes an empty line.
        scmdSb.AppendLine(extraScmd != null ? string.Join(Environment.NewLine, extraScmd) : "");
        scmdSb.AppendLine("ses_output " + outputFileName);

        File.WriteAllText(commandFilePath, scmdSb.ToString());
    }

    /// <summary>
    /// The first line starting with either prefix decides the result. A from-to line returns its
    /// count of '(' characters, so "select fromto (a b) (c d)" gives 2. A count line returns its
    /// number, or 0 if it does not parse. With no such line the result is 0.
    /// </summary>
    public static int GetSelectionCount(string scmdFilePath)
    {
        var lines = File.ReadAllLines(scmdFilePath);
        foreach (var line in lines)
        {
            if (line.StartsWith(SelectFromtoCommand))
            {
                return line.Count(c => c == '(');
            }

            if (line.StartsWith(SelectCountCommand))
            {
                int res;
                var strNumber = line.Substring(SelectCountCommand.Length);
                int.TryParse(strNumber, out res);
                return res;
            }
        }

        return 0;
    }
}
