// Stands in for the host's Allegro import wizard: the importer factory the entry class is
// (RT_Importer_Allegro.IAllegroNetFactory) hands out a PCB importer for each file named
// (Import=<file>): an extract text (.alg) is taken as it is, a binary design is converted first. The
// file is analysed, the layers it found are printed as the wizard lists them (name, kind), and the
// design is imported into the project "Imported <name>" beside it (its folder and project file made
// here, opened through the workspace), and the boards it made there are printed. Status texts are dropped,
// log messages printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RT_Importer;
using RT_Importer_Allegro;

namespace Host
{
    public static class HostAllegroImport
    {
        public static Int32 Run(IAllegroNetFactory factory, String pluginPath, HostClient client,
            List<(String process, String parameters)> commands, TextWriter output)
        {
            output.WriteLine($"Host: loaded {pluginPath} as importer factory {factory.GetType().FullName}");
            // The wizard imports into the PCB editor, which the host loads for it.
            ((RT_ClientServerInterface.IClient)client).StartServer("PCB");
            var result = 0;
            foreach (var (process, file) in commands)
            {
                if (process != "Import")
                {
                    output.WriteLine($"Host: importer command {process} unknown");
                    result = 3;
                    continue;
                }
                try
                {
                    var importer = factory.CreatePCBFileInterface(file);
                    importer.SetState_AlreadyASCII(String.Equals(Path.GetExtension(file), ".alg", StringComparison.OrdinalIgnoreCase));
                    importer.SetState_BaseFolder(Path.GetDirectoryName(Path.GetFullPath(file)));
                    var status = HostExpeditionImport.Status();
                    importer.AnalyzeFile(status);
                    if (!importer.GetState_AnalyzeStatus())
                    {
                        output.WriteLine($"Host: importer could not read {file}");
                        result = 3;
                        continue;
                    }
                    var layerMap = importer.GetState_LayerMap();
                    importer.FillLayerMap(layerMap);
                    for (var i = 0; i < layerMap.Get_MappingCount(); i++)
                    {
                        var mapping = (IImporterLayerMapping)layerMap.Get_Mapping(i);
                        output.WriteLine($"Host: layer {mapping.Get_LayerName()} ({mapping.Get_LayerType()})");
                    }
                    var name = Path.GetFileNameWithoutExtension(file);
                    var folder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(file)), "Imported " + name);
                    Directory.CreateDirectory(folder);
                    var projectFile = Path.Combine(folder, name + ".PrjPcb");
                    File.WriteAllText(projectFile, "");
                    var project = client.Workspace.DM_OpenProject(projectFile, true);
                    importer.ImportFile(status, HostExpeditionImport.LogSection(output, "Import " + name), folder, project);
                    output.WriteLine($"Host: imported {file} ({importer.GetState_OutputFileCount()} files)");
                    foreach (var board in client.PcbBoards.Where(b => b.FileName.StartsWith(folder + Path.DirectorySeparatorChar, StringComparison.Ordinal)))
                        board.Describe(output);
                }
                catch (Exception ex)
                {
                    output.WriteLine($"Host: import of {file} failed: {Program.Describe(ex)}");
                    result = 3;
                }
            }
            return result;
        }
    }
}
