// Stands in for the host's Expedition import wizard: the importer factory the entry class is
// (RT_Importer_Expedition.IExpeditionNetFactory) hands out a library importer for a central
// library (.lmc) and a PCB importer for a design (.pcb); each file named (Import=<file>) is analysed
// and, when read, imported into the project "Imported <name>" beside it (its folder and project
// file made here, opened through the workspace). Status texts are dropped, log messages printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using RT_Importer;
using RT_Importer_Expedition;
using RT_Workspace;

namespace Host
{
    public static class HostExpeditionImport
    {
        public static Int32 Run(IExpeditionNetFactory factory, String pluginPath, HostClient client,
            List<(String process, String parameters)> commands, TextWriter output)
        {
            output.WriteLine($"Host: loaded {pluginPath} as importer factory {factory.GetType().FullName}");
            var result = 0;
            foreach (var (process, file) in commands)
            {
                if (process != "Import")
                {
                    output.WriteLine($"Host: importer command {process} unknown");
                    result = 3;
                    continue;
                }
                IExpeditionFileImporter importer = String.Equals(Path.GetExtension(file), ".pcb", StringComparison.OrdinalIgnoreCase)
                    ? factory.CreatePcbImporter(file, "", "", "")
                    : factory.CreateLibImporter(file);
                try
                {
                    var status = Status();
                    importer.AnalyzeFile(status);
                    if (!importer.GetState_ReadSuccess())
                    {
                        output.WriteLine($"Host: importer could not read {file}");
                        result = 3;
                        continue;
                    }
                    var name = Path.GetFileNameWithoutExtension(file);
                    var folder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(file)), "Imported " + name);
                    Directory.CreateDirectory(folder);
                    var projectFile = Path.Combine(folder, name + ".PrjPcb");
                    File.WriteAllText(projectFile, "");
                    var project = client.Workspace.DM_OpenProject(projectFile, true);
                    importer.ImportFile(status, LogSection(output, "Import " + name), folder, project, null);
                    output.WriteLine($"Host: imported {file} ({importer.GetState_OutputFileCount()} files)");
                }
                catch (Exception ex)
                {
                    output.WriteLine($"Host: import of {file} failed: {Program.Describe(ex)}");
                    result = 3;
                }
                finally
                {
                    factory.DisposeImporter(importer);
                }
            }
            return result;
        }

        /// <summary>The import wizard's status handler (the Allegro import takes it too).</summary>
        internal static IHandler_Status Status() =>
            (IHandler_Status)HostObject.Of(typeof(IHandler_Status), new Dictionary<String, Func<Object[], Object>>(), Default);

        internal static ILogSection LogSection(TextWriter output, String name)
        {
            output.WriteLine($"Host: log {name}");
            return HostObject.Of<ILogSection>(new Dictionary<String, Func<Object[], Object>>
            {
                ["AddLogMessage"] = a => Print(output, (String)a[0]),
                ["AddLogText"] = a => Print(output, $"{a[0]}: {a[1]}"),
                ["AddSubSection"] = a => LogSection(output, (String)a[0]),
            });
        }

        private static Object Print(TextWriter output, String text)
        {
            output.WriteLine($"Host: log   {text}");
            return null;
        }

        // The status handler keeps nothing: a getter answers its type's empty value.
        private static Object Default(MethodInfo method, Object[] args)
        {
            if (method.ReturnType == typeof(String))
                return "";
            return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
        }
    }
}
