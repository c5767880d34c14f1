using System;
using ExporterRegistryInterface;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// An auto-registered exporter module's outputs (SetAsAutoRegisteredExporter makes them before
    /// the file's sections override their properties; no file of the first commit held it): one
    /// output per registry entry, named by the entry, with its format and server, limited to the
    /// names the module's OutJobOutputNames section lists when it has one.
    /// </summary>
    internal partial class OutputModule
    {
        private void CreateOutputsFromExporterRegistry(string[] aAllowedOutputNames, IExporterRegistry aExporterRegistry)
        {
            if (aExporterRegistry == null)
                return;
            for (int i = 0, count = aExporterRegistry.Count(); i < count; i++)
            {
                IExporterEntry entry = aExporterRegistry.GetEntry(i);
                string name = entry?.GetName();
                if (string.IsNullOrEmpty(name) || (aAllowedOutputNames != null && !IsAllowedOutputName(aAllowedOutputNames, name)))
                    continue;
                var output = new PredefinedOutput(this)
                {
                    SetName = name,
                    SetCaption = name,
                    SetDescription = name,
                    ExporterFormat = entry.GetFormat() ?? string.Empty,
                    ExporterScope = entry.GetServer() ?? string.Empty,
                };
                Outputs.Add(output);
            }
        }

        /// <summary>An allowed name is a line of the section: the name itself, or the name before its "=".</summary>
        private static bool IsAllowedOutputName(string[] aAllowedOutputNames, string aName)
        {
            foreach (string line in aAllowedOutputNames)
            {
                int equals = line.IndexOf('=');
                string allowed = equals >= 0 ? line.Substring(0, equals) : line;
                if (string.Equals(allowed.Trim(), aName, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
