// Stands in for the report the native host program's PCB editor writes for the data model's tools
// (DatamodelCompatibility_intf.IPCB_DesignerReport, made by the host's ITools.CreateReport): the
// report's title and board, then each table's title, headings and rows, one a line with tabs between
// the cells, written as plain text to the file asked for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DatamodelCompatibility_intf;

namespace Host.Pcb
{
    public static class HostPcbReport
    {
        public static IPCB_DesignerReport Create(String title, String boardFile, TextWriter output)
        {
            var lines = new List<String> { title, "Board: " + boardFile };
            return HostObject.Of<IPCB_DesignerReport>(new Dictionary<String, Func<Object[], Object>>
            {
                ["StartReport"] = a => null,
                ["EndReport"] = a => null,
                ["StartTable"] = a =>
                {
                    lines.Add(String.Empty);
                    lines.Add((String)a[0]);
                    if (a.Length == 3)
                        lines.Add(String.Join("\t", (Object[])a[1]));
                    return null;
                },
                ["EndTable"] = a => null,
                ["WriteRow"] = a => { lines.Add(String.Join("\t", ((Object[])a[0]).Select(v => Convert.ToString(v)))); return null; },
                ["WriteToFile"] = a =>
                {
                    var file = Path.GetFullPath((String)a[0]);
                    File.WriteAllLines(file, lines);
                    output.WriteLine($"Host: report {title} written to {file}");
                    return file;
                },
            });
        }
    }
}
