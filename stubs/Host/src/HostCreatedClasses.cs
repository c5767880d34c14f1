// Stands in for the parts of the native host program that create a .NET class by name through
// DotNetSupport's CreateObject (other than a plug-in's factory) and call it:
//   Host.exe [--document <file>] [--project <file>] --create <class> <assembly.dll> [<call>[=<parameters>]|<Module>:<Command>[=<parameters>]]...
// creates the class by name and makes each call as the host makes it on that class (the table below), on the
// open document or the focused project, printing what comes back. A server module a call hands out is
// registered under its name (a --document of a kind it registers is then opened by it), and the Module:Command
// lines after it run as a plug-in's. Classes whose
// interfaces are their own part's are called by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using Melnotro.DotNetSupport;
using RT_ClientServerInterface;
using RT_PCB;
using RT_Workspace;

namespace Host
{
    public static class HostCreatedClasses
    {
        private delegate Object HostCall(Object created, String parameters, HostClient client, TextWriter output);

        // Each class the host creates by name, with the calls it makes on it.
        private static readonly Dictionary<String, Dictionary<String, HostCall>> Calls = new Dictionary<String, Dictionary<String, HostCall>>
        {
            // 001: the PCB editor's routing session on its board, over the board's copper layers.
            ["ActiveRoute.ActiveRouter"] = new Dictionary<String, HostCall>
            {
                ["Run"] = (router, p, client, output) =>
                {
                    var board = OpenBoard(client);
                    var layers = new List<UInt32>();
                    var iterator = board.GetState_LayerStack().Iterator();
                    iterator.AddFilter_ElectricalLayers();
                    iterator.SetBeforeFirst();
                    while (iterator.Next())
                        layers.Add(iterator.LayerObject().V7_LayerID().ID);
                    return Call(router, "Run", board.GetState_FileName(), layers, false, null, null, null);
                },
            },
            // 313: the waveform viewer asks its callback for the server module.
            ["SimView.Callback"] = new Dictionary<String, HostCall>
            {
                ["CreateServerModule"] = (callback, p, client, output) => client.RegisterModule(Call(callback, "CreateServerModule"), out var name) ? $"module {name}" : "no server module",
            },
            // 028: the output job's comments report of each document of the focused project, its settings the job's parameters.
            ["Melnotro.Comments.Exporter.Factory"] = new Dictionary<String, HostCall>
            {
                ["CreatePageRenderer"] = (created, parameters, client, output) =>
                {
                    var factory = (Rt_Comments.Interfaces.IExportCommentsFactory)created;
                    var settings = factory.CreateExportCommentsSettings();
                    settings.ImportFromParameters(parameters);
                    var pages = 0;
                    foreach (var document in Documents(FocusedProject(client)))
                    {
                        var renderer = factory.CreatePageRenderer(document, settings, factory.CreateRendererSettings());
                        renderer.Refresh();
                        for (var i = 0; i < renderer.GetPageCount(); i++, pages++)
                            output.WriteLine($"Host: page {i + 1} of {document}: {(renderer.GetPage(i).GetIsEntireDocumentDesign() ? $"the design of document {renderer.GetPage(i).GetEntireDocumentDesignID() ?? "(none)"}" : "comments")}{Links(renderer.GetPage(i).GetHyperlinks())}");
                    }
                    return $"{pages} pages";
                },
            },
            // 283: the output job's host exports the focused project into its archive in the job's folder.
            ["Melnotro.OutputJobFactory"] = new Dictionary<String, HostCall>
            {
                ["GenerateOutput"] = (factory, parameters, client, output) =>
                {
                    Call(factory, "Initialize", client);
                    var host = Call(factory, "CreateHost");
                    var document = client.Document;
                    var board = document?.GetKind() == "PCB" ? OpenBoard(client) : null;
                    Call(host, "Initialize", board, Parameter(parameters, "OutputFolder"), document?.GetFileName() ?? FocusedProject(client).DM_ProjectFullPath());
                    Call(host, "GenerateOutput");
                    var file = (String)Call(host, "GetOutputFileName", 0);
                    return File.Exists(file) ? $"{file} ({new FileInfo(file).Length} bytes)" : $"{file} not written";
                },
            },
            // 291: an output job's generator made by the factory, its settings the job's parameters, asked for its pages.
            ["Melnotro.ProjectHistory.Export.PluginFactory"] = new Dictionary<String, HostCall>
            {
                ["InvokeOutputGenerator"] = (factory, parameters, client, output) =>
                {
                    var generator = (RT_Outputs.IOutputGenerator)Call(factory, "InvokeOutputGenerator");
                    var project = FocusedProject(client);
                    generator.Initialize(null, IntPtr.Zero, project, String.Empty, project.DM_ProjectFullPath());
                    generator.ParameterTransferBegin();
                    generator.ClearParameters();
                    generator.AddParameter(parameters);
                    generator.ParameterTransferEnd();
                    if (!((RT_Outputs.IOutputGeneratorPrepare)generator).GeneratePageSetPrepare(default, default, default))
                        return $"{generator.GetName()}: no pages";
                    return $"{generator.GetName()}: {generator.GeneratePageSet(default, default, default, IntPtr.Zero, null)} pages";
                },
            },
            // 188: the footprint wizard asks for the package's STEP model (Type=, File=; the rest is the package's parameters).
            ["ADFootprintModeler.FootprintModeler"] = new Dictionary<String, HostCall>
            {
                ["CreateStepModel"] = (modeler, parameters, client, output) => Call(modeler, "CreateStepModel", Parameter(parameters, "Type"),
                    String.Join("|", parameters.Split('|').Where(p => !p.StartsWith("Type=", StringComparison.OrdinalIgnoreCase) && !p.StartsWith("File=", StringComparison.OrdinalIgnoreCase))),
                    Path.GetFullPath(Parameter(parameters, "File"))),
            },
            // 113: the PCB editor's dialogs manager entry opens its reuse topology dialog on the open board.
            ["Melnotro.PCB.Dialogs.Entry"] = new Dictionary<String, HostCall>
            {
                ["ShowReuseTopologyDialog"] = (entry, p, client, output) => ((IPCB_DialogsManagerEntry)entry).ShowReuseTopologyDialog(OpenBoard(client)),
            },
            // 050: the PCB editor's DXF export of the open board (its tracks as lines, its vias as circles, in mils),
            // and its import of a DXF file (its layers and blocks read).
            ["Melnotro.Dxf.CadFactory"] = new Dictionary<String, HostCall>
            {
                ["CreateExporter"] = (factory, parameters, client, output) =>
                {
                    var exporter = ((RT_ExpImpDxf.ICadFactory)factory).CreateExporter();
                    var board = OpenBoard(client);
                    var primitives = new List<IPCB_Primitive>();
                    var iterator = board.BoardIterator_Create();
                    for (var primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                        if (primitive is IPCB_Track || primitive is IPCB_Via)
                            primitives.Add(primitive);
                    // A layer a DXF layer of the same name (a via's the multi-layer), each its own colour.
                    String Layer(IPCB_Primitive primitive) => board.GetState_LayerStack().LayerObject(primitive.GetState_Layer())?.GetState_LayerName() ?? primitive.GetState_Layer().ToString();
                    var layers = primitives.Select(Layer).Distinct().ToList();
                    for (var i = 0; i < layers.Count; i++)
                        exporter.WriteLayer(layers[i], (UInt32)i + 1);
                    foreach (var primitive in primitives)
                    {
                        if (primitive is IPCB_Track track)
                            exporter.WriteLine(track.GetState_X1() / 1e4, track.GetState_Y1() / 1e4, track.GetState_X2() / 1e4, track.GetState_Y2() / 1e4, track.GetState_Width() / 1e4, Layer(track), true);
                        else if (primitive is IPCB_Via via)
                            exporter.WriteCircle(via.GetState_XLocation() / 1e4, via.GetState_YLocation() / 1e4, 0, via.GetState_Size() / 2e4, 0, Layer(via), true);
                    }
                    var file = Path.GetFullPath(Parameter(parameters, "File"));
                    // A DXF file of the drawing library's latest version.
                    exporter.Save(file, 317);
                    return file;
                },
                ["CreateImporter"] = (factory, parameters, client, output) =>
                {
                    var importer = ((RT_ExpImpDxf.ICadFactory)factory).CreateImporter();
                    importer.Open(Path.GetFullPath(Parameter(parameters, "File")));
                    for (var i = 0; i < importer.GetLayerCount(); i++)
                        output.WriteLine($"Host: layer {importer.GetLayerName(i)}");
                    for (var i = 0; i < importer.GetBlockCount(); i++)
                    {
                        var block = importer.GetBlock(i);
                        output.WriteLine($"Host: block {block.GetName()}: {String.Join(" ", Enumerable.Range(0, block.GetItemsCount()).Select(n => block.GetItem(n).GetEntityName()))}");
                    }
                    return $"extents {importer.GetExtMinX()},{importer.GetExtMinY()} {importer.GetExtMaxX()},{importer.GetExtMaxY()}";
                },
            },
            // 212: the library mapping's Oracle generator connects to the library database (Host=, Port=, Database=,
            // User=, Password=) and writes the pins of every component of the library database to the mapping file (File=),
            // which the focused project receives as a generated document.
            ["MGLibMapping.Factory"] = new Dictionary<String, HostCall>
            {
                ["CreateOracleMGLibMappingGenerator"] = (factory, parameters, client, output) =>
                {
                    var generator = Call(factory, "CreateOracleMGLibMappingGenerator");
                    var connect = new Object[] { Parameter(parameters, "Host"), Parameter(parameters, "Port"), Parameter(parameters, "Database"), Parameter(parameters, "User"), Parameter(parameters, "Password"), null };
                    if (!(Boolean)Call(generator, "ConnectToDB", connect))
                        return $"not connected: {connect[5]}";
                    try
                    {
                        Call(generator, "ReadFootCatalog", new Object[] { null });
                        Call(generator, "ReadComponentData", new Object[] { null });
                        Call(generator, "GenerateMappingData", FocusedProject(client), Path.GetFullPath(Parameter(parameters, "File")), null, null);
                    }
                    finally
                    {
                        Call(generator, "Disconnect");
                    }
                    return Parameter(parameters, "File");
                },
            },
            // 323: the version control manager takes the SVN provider and asks whether the focused project is under it.
            ["CSharpProviderFactory_Plugin.ProviderFactory_Plugin"] = new Dictionary<String, HostCall>
            {
                ["InvokeProviderFactory"] = (factory, parameters, client, output) =>
                {
                    var provider = (RT_VcsInterfaces.IVcsProvider)Call(factory, "InvokeProviderFactory", client);
                    var project = FocusedProject(client).DM_ProjectFullPath();
                    return $"{provider.GetName()}: {project} {(provider.IsUnderVersionControl(project) ? "is" : "is not")} under version control";
                },
            },
            // 289: the mixed simulation asks the netlist generator's callback for the open sheet's SPICE netlist (its
            // parameters the dashboard's settings).
            ["NetlistGenerator.Callback"] = new Dictionary<String, HostCall>
            {
                ["GenerateNetlist"] = (callback, parameters, client, output) =>
                {
                    Call(callback, "Initialize", client);
                    Call(callback, "SetDocument", ((IWorkspace)client.Workspace).DM_FocusedDocument() ?? throw new InvalidOperationException("no document is open"));
                    return Call(callback, "GenerateNetlist", parameters);
                },
            },
            // 214: the schematic server's entry, which registers its panels.
            ["Melnotro.SCH.ServerViews.Entry"] = new Dictionary<String, HostCall>
            {
                ["Init"] = (entry, p, client, output) => ((IClient)client).StartServer("SCH") ? Call(entry, "Init", client, ((IClient)client).GetServerModuleByName("SCH")) : "no schematic server",
            },
            // 142: the schematic editor's dialogs manager opens its print preview (the stand-in has no printer: no print settings).
            ["Melnotro.SCH.Dialogs.Entry"] = new Dictionary<String, HostCall>
            {
                ["ShowPrintPreviewDialog"] = (entry, p, client, output) => ((Rt_Schematic.ISch_DialogManagerEntry)entry).ShowPrintPreviewDialog(null),
            },
            // 172: the workspace's factory of the component variant dialog.
            ["Melnotro.WorkspaceManager.UI.Factory"] = new Dictionary<String, HostCall>
            {
                ["CreateEditComponentVariantDialog"] = (factory, p, client, output) => ((IWorkspaceManagerUIFactory)factory).CreateEditComponentVariantDialog(),
            },
            // 164: the change service's change manager between the focused project and another (Target=<project file>).
            ["Melnotro.WorkspaceManager.Changes.Entry"] = new Dictionary<String, HostCall>
            {
                ["CreateChangeManager"] = (entry, parameters, client, output) =>
                {
                    var workspace = (IWorkspace)client.Workspace;
                    var manager = ((Changes.Interfaces.IChangeServiceFactory)entry).GetChangeService()
                        .CreateChangeManager(FocusedProject(client), workspace.DM_OpenProject(Parameter(parameters, "Target"), false), null, false);
                    return $"{manager.GetModificationCount()} changes";
                },
            },
            // 293: the part catalog asked for the part choices of items (Items=<id>,<id>...; ServiceURL=, SessionID= as the
            // vault's session gives them).
            ["PartCatalogInterface2.PartCatalog2Entry"] = new Dictionary<String, HostCall>
            {
                ["CreatePartCatalog2"] = (entry, parameters, client, output) =>
                {
                    var catalog = Call(entry, "CreatePartCatalog2", client);
                    if (Parameter(parameters, "ServiceURL") is { } url)
                        Call(catalog, "SetServiceURL", url);
                    if (Parameter(parameters, "SessionID") is { } session)
                        Call(catalog, "SetSessionID", session);
                    var result = Call(catalog, "Internal_GetPartChoiceListByItems", (Parameter(parameters, "Items") ?? String.Empty).Replace(',', '|'));
                    return (Boolean)Call(result, "GetIsSuccess") ? $"{Call(Call(result, "GetPartChoiceList"), "GetCount")} part choices" : $"failed: {Call(result, "GetErrorMessage")}";
                },
            },
        };

        /// <summary>
        /// Creates the class by name from the assembly and makes each call; Module:Command lines run through the
        /// client. Exit code 0 all went well, 1 the class could not be created, 3 a call was unknown or failed.
        /// </summary>
        public static Int32 Run(IDotNetTools tools, HostClient client, String assembly, String className, List<(String call, String parameters)> calls, TextWriter output)
        {
            Object created;
            try
            {
                var handle = tools.CreateObject(assembly, className);
                created = handle is ObjectHandle objectHandle ? objectHandle.Unwrap() : handle;
            }
            catch (Exception ex)
            {
                output.WriteLine($"Host: {className} in {assembly} could not be created: {Program.Describe(ex)}");
                return 1;
            }
            output.WriteLine($"Host: created {className} from {assembly}");

            var result = 0;
            foreach (var (call, parameters) in calls)
            {
                if (call.Contains(":"))
                {
                    if (!client.RunCommand(call, parameters))
                        result = 3;
                    continue;
                }
                if (!Calls.TryGetValue(className, out var known) || !known.TryGetValue(call, out var hostCall))
                {
                    output.WriteLine($"Host: {className}.{call}: the host makes no such call");
                    result = 3;
                    continue;
                }
                try
                {
                    output.WriteLine($"Host: {className}.{call}: {hostCall(created, parameters, client, output) ?? "done"}");
                    // The open document (--document) of a kind the module a call registered opens is made by that module now.
                    if (!client.OpenDocumentInItsServer(registered: true))
                        return 2;
                }
                catch (Exception ex)
                {
                    output.WriteLine($"Host: {className}.{call} failed: {Program.Describe(ex)}");
                    result = 3;
                }
            }
            return result;
        }

        private static Object Call(Object target, String method, params Object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Invoke(target, args);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>A call's parameter: Name=Value pairs separated by '|'; null when not given.</summary>
        private static String Parameter(String parameters, String name) => parameters.Split('|')
            .Select(p => p.Split(new[] { '=' }, 2))
            .FirstOrDefault(p => p.Length == 2 && String.Equals(p[0], name, StringComparison.OrdinalIgnoreCase))?[1];

        private static IPCB_Board OpenBoard(HostClient client) =>
            ((IPCB_ServerInterface)((IClient)client).GetServerModuleByName("PCB"))?.GetCurrentPCBBoard() ?? throw new InvalidOperationException("no board is open");

        private static IProject FocusedProject(HostClient client) =>
            ((IWorkspace)client.Workspace).DM_FocusedProject() ?? throw new InvalidOperationException("no project is in focus");

        private static IEnumerable<String> Documents(IProject project) =>
            Enumerable.Range(0, project.DM_LogicalDocumentCount()).Select(i => project.DM_LogicalDocuments(i).DM_FullPath());

        private static String Links(RT_Outputs.ILocatedHyperlinkList links) => String.Concat(Enumerable.Range(0, links?.GetCount() ?? 0)
            .Select(i => links.GetLocatedHyperlinkByIndex(i).GetHyperlink()).Select(l => $" [{l.GetDisplayText()}: {l.GetURL()}]"));
    }
}
