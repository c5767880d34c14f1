// Stands in for the native host program: the part of its start that loads a .NET plug-in and its
// command loop. It starts .NET through Melnotro.DotNetSupport as the host does, loads the plug-in
// named on the command line and runs the given commands through the module the plug-in returns.
// An importer (--importer <entry class>) is loaded as the host's import wizard loads it: its entry
// class is created by name and hands out the importer, which imports the files named (Import=<file>).
// The workspace manager's entry (--workspace-manager) is created by name too (HostWorkspaceManager.cs), and so
// is any other class the host creates by name and calls (--create <class>, HostCreatedClasses.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using Melnotro.DotNetSupport;

namespace Host
{
    public static class Program
    {
        public const String PluginFactoryClass = "CSharpPlugin.PluginFactory";

        public const String Usage =
            "usage: Host.exe [--library <folder>] [--option <name>=<value>]... [--server <plugin.dll>]... [--document <file> [--view-only]] [--project <file>] [<plugin.dll>] [<Module>:<Command>[=<parameters>]]...\n" +
            "       Host.exe --importer <entry class> <importer.dll> [Import=<file>]...\n" +
            "       Host.exe --licence-frame <Melnotro.License.FrameViews.dll>\n" +
            "       Host.exe [--confirm] --workspace-manager <Melnotro.WorkspaceManager.Main.dll> [Compare=<project file>|<project file>|Annotate=<mode>|<sheet>[|<sheet>]...]...\n" +
            "       Host.exe [--document <file>] [--project <file>] --create <class> <assembly.dll> [<call>[=<parameters>]|<Module>:<Command>[=<parameters>]]...";

        /// <summary>
        /// Exit codes: 0 all went well, 1 the plug-in could not be loaded, 2 wrong arguments,
        /// 3 the plug-in loaded but a command was unknown or failed (or the view-only badge could not be shown).
        /// </summary>
        public static Int32 Main(String[] args)
        {
            return Run(args, Console.Out);
        }

        public static Int32 Run(String[] args, TextWriter output)
        {
            if (!TryParse(args, out var libraryFolder, out var options, out var documentFile, out var projectFile, out var importerClass, out var pluginFile, out var commands, out var error, out var servers, out var workspaceManager))
            {
                output.WriteLine(error);
                output.WriteLine(Usage);
                return 2;
            }

            var client = new HostClient(output, libraryFolder, options);
            servers.ForEach(client.InstallServer);
            var opening = $"document {documentFile}";
            try
            {
                client.Document = documentFile == null || client.OpensInItsServer(documentFile) ? null : new HostDocument(documentFile);
                opening = $"project {projectFile}";
                if (projectFile != null)
                    client.Workspace = HostWorkspace.Create(output, projectFile, client.OpenedDocument, () => client.Document);
            }
            catch (Exception ex)
            {
                output.WriteLine($"Host: {opening} could not be opened: {Describe(ex)}");
                return 2;
            }
            HostModalDialogs.CloseWhenShown(output);
            // The host exports its client to every assembly of the process (ClientAPI_GetClientInterface);
            // in this process the plug-ins read it from GlobalVars.
            DXP.GlobalVars.Client = client;
            DXP.Edms.DxpServerManager = HostDxpServerManager.Create(output);

            if (DotNetToolsConstructor.CreateDotNetTools(out var toolsObject) != 0)
            {
                output.WriteLine("Host: .NET tools could not be created");
                return 1;
            }
            var tools = (IDotNetTools)toolsObject;

            try
            {
                tools.Initialize();
            }
            catch (Exception ex)
            {
                // The native host goes on when initialization fails: it is no part of loading.
                output.WriteLine($"Host: initialization incomplete: {Describe(ex)}");
            }
            tools.SetClientInterface(client);
            client.DotNetTools = tools;
            if (viewOnly && !client.ShowViewOnlyBadge())
                return 3;

            // Without a plug-in the commands go to the host's own servers (PCB).
            if (pluginFile != null)
            {
                var pluginPath = Path.GetFullPath(pluginFile);
                if (licenceFrame)
                    return HostLicenseUIManager.ShowFrame(tools, pluginPath, output);
                if (importerClass != null)
                    return RunImporter(tools, pluginPath, importerClass, client, commands, output);
                if (workspaceManager)
                    return HostWorkspaceManager.Run(tools, pluginPath, commands, output);
                if (createdClass != null)
                    return HostCreatedClasses.Run(tools, client, pluginPath, createdClass, commands, output);
                Object module;
                try
                {
                    var handle = tools.CreateObject(pluginPath, PluginFactoryClass);
                    var factory = handle is ObjectHandle objectHandle ? objectHandle.Unwrap() : handle;
                    module = InvokePluginFactory(factory, client);
                }
                catch (Exception ex)
                {
                    output.WriteLine($"Host: plug-in {pluginPath} could not be loaded: {Describe(ex)}");
                    return 1;
                }

                if (!client.RegisterModule(module, out var moduleName))
                {
                    output.WriteLine($"Host: plug-in {pluginPath} returned no server module");
                    return 1;
                }
                output.WriteLine($"Host: loaded {pluginPath} as module {moduleName}");
            }
            if (!client.OpenDocumentInItsServer())
                return 2;

            var result = 0;
            foreach (var (process, parameters) in commands)
            {
                if (!client.RunCommand(process, parameters))
                    result = 3;
            }
            return result;
        }

        /// <summary>
        /// Creates the importer's entry by name, takes the importer it hands out and imports each
        /// file named by Import=<file>, as the host's import wizard does for a file it can import.
        /// </summary>
        private static Int32 RunImporter(IDotNetTools tools, String pluginPath, String entryClass, HostClient client,
            List<(String process, String parameters)> commands, TextWriter output)
        {
            RT_Importer.IImporterController importer;
            try
            {
                var handle = tools.CreateObject(pluginPath, entryClass);
                var entry = handle is ObjectHandle objectHandle ? objectHandle.Unwrap() : handle;
                if (entry is RT_Importer_Expedition.IExpeditionNetFactory expedition)
                    return HostExpeditionImport.Run(expedition, pluginPath, client, commands, output);
                if (entry is RT_Importer_Allegro.IAllegroNetFactory allegro)
                    return HostAllegroImport.Run(allegro, pluginPath, client, commands, output);
                var method = entry.GetType().GetMethod("CreateImporter", BindingFlags.Public | BindingFlags.Instance)
                             ?? throw new MissingMethodException(entry.GetType().FullName, "CreateImporter");
                // The importers map boards' layers onto the PCB editor's, which the host has loaded.
                ((RT_ClientServerInterface.IClient)client).StartServer("PCB");
                importer = (RT_Importer.IImporterController)method.Invoke(entry, new Object[] { client });
            }
            catch (Exception ex)
            {
                output.WriteLine($"Host: importer {entryClass} in {pluginPath} could not be loaded: {Describe(ex)}");
                return 1;
            }
            var name = importer.Get_Name();
            output.WriteLine($"Host: loaded {pluginPath} as importer {name}");

            var result = 0;
            foreach (var (process, given) in commands)
            {
                // The wizard hands the importer the file's full path, as its file dialog gives it.
                var file = String.IsNullOrEmpty(given) ? given : Path.GetFullPath(given);
                if (process != "Import")
                {
                    output.WriteLine($"Host: importer command {process} unknown");
                    result = 3;
                }
                else if (!importer.CanImportFile(file))
                {
                    output.WriteLine($"Host: importer {name} cannot import {file}");
                    result = 3;
                }
                else
                {
                    var projects = HostWorkspace.ProjectsOpened;
                    var boards = client.PcbBoards.ToList();
                    try
                    {
                        importer.ImportFile(file);
                        // An importer that refuses the file (it cannot read it) tells the user and opens no project for it.
                        if (HostWorkspace.ProjectsOpened == projects)
                        {
                            output.WriteLine($"Host: import of {file} failed: nothing was imported");
                            result = 3;
                        }
                        else
                            output.WriteLine($"Host: imported {file} ({importer.GetDocKindForDocument(file)})");
                    }
                    catch (Exception ex)
                    {
                        output.WriteLine($"Host: import of {file} failed: {Describe(ex)}");
                        result = 3;
                    }
                    // The boards the import made, as the PCB editor holds them.
                    foreach (var board in client.PcbBoards.Except(boards))
                        board.Describe(output);
                }
            }
            return result;
        }

        // The host calls the factory through its own interface, which every plug-in declares for
        // itself (CSharpPlugin.IPluginFactory); here it is found by name.
        internal static Object InvokePluginFactory(Object factory, HostClient client)
        {
            var method = factory.GetType().GetMethod("InvokePluginFactory", BindingFlags.Public | BindingFlags.Instance)
                         ?? throw new MissingMethodException(factory.GetType().FullName, "InvokePluginFactory");
            try
            {
                return method.Invoke(factory, new Object[] { client });
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                throw ex.InnerException;
            }
        }

        // --view-only: the open schematic document is shown view-only.
        private static Boolean viewOnly;

        // --licence-frame: the plug-in is the licence management frame (HostLicenseUIManager.cs).
        private static Boolean licenceFrame;

        // --create <class>: the plug-in file is the assembly of a class the host creates by name (HostCreatedClasses.cs).
        private static String createdClass;

        internal static String Describe(Exception ex)
        {
            while (ex is TargetInvocationException or TypeInitializationException && ex.InnerException != null)
                ex = ex.InnerException;
            var file = ex is FileNotFoundException notFound && !String.IsNullOrEmpty(notFound.FileName) && !ex.Message.Contains(notFound.FileName)
                ? $" ({notFound.FileName})"
                : String.Empty;
            return $"{ex.GetType().Name}: {ex.Message}{file}";
        }

        private static Boolean TryParse(String[] args, out String libraryFolder, out Dictionary<String, String> options,
            out String documentFile, out String projectFile, out String importerClass, out String pluginFile, out List<(String process, String parameters)> commands, out String error, out List<String> servers,
            out Boolean workspaceManager)
        {
            workspaceManager = false;
            licenceFrame = false;
            createdClass = null;
            servers = new List<String>();
            libraryFolder = null;
            importerClass = null;
            documentFile = null;
            projectFile = null;
            options = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase);
            pluginFile = null;
            commands = new List<(String, String)>();
            error = null;

            for (var i = 0; i < args.Length; i++)
            {
                var arg = args[i];
                if (arg == "--confirm")
                {
                    HostDialogManager.Accept = true;
                    continue;
                }
                if (arg == "--view-only")
                {
                    viewOnly = true;
                    continue;
                }
                if (arg == "--licence-frame")
                {
                    licenceFrame = true;
                    continue;
                }
                if (arg == "--workspace-manager")
                {
                    workspaceManager = true;
                    continue;
                }
                if (arg == "--create")
                {
                    if (i + 1 >= args.Length)
                    {
                        error = $"{arg} needs a value";
                        return false;
                    }
                    createdClass = args[++i];
                    continue;
                }
                if (arg == "--library" || arg == "--option" || arg == "--server" || arg == "--document" || arg == "--project" || arg == "--importer")
                {
                    if (i + 1 >= args.Length)
                    {
                        error = $"{arg} needs a value";
                        return false;
                    }
                    var value = args[++i];
                    if (arg == "--library")
                    {
                        libraryFolder = value;
                        continue;
                    }
                    if (arg == "--server")
                    {
                        servers.Add(value);
                        continue;
                    }
                    if (arg == "--importer")
                    {
                        importerClass = value;
                        continue;
                    }
                    if (arg == "--document" || arg == "--project")
                    {
                        if (arg == "--document")
                            documentFile = value;
                        else
                            projectFile = value;
                        continue;
                    }
                    var equals = value.IndexOf('=');
                    if (equals <= 0)
                    {
                        error = $"--option {value}: expected <name>=<value>";
                        return false;
                    }
                    options[value.Substring(0, equals)] = value.Substring(equals + 1);
                }
                else if (pluginFile == null && commands.Count == 0 && !(importerClass == null && createdClass == null && !workspaceManager && arg.Contains(":")))
                {
                    pluginFile = arg;
                }
                else
                {
                    // Module:Command=parameters; the parameters may hold '=' themselves.
                    var equals = arg.IndexOf('=');
                    commands.Add(equals < 0 ? (arg, String.Empty) : (arg.Substring(0, equals), arg.Substring(equals + 1)));
                }
            }

            if (pluginFile == null && (commands.Count == 0 && !viewOnly || importerClass != null || workspaceManager || createdClass != null))
            {
                error = "no plug-in assembly given";
                return false;
            }
            return true;
        }
    }
}
