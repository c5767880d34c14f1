// Stands in for the native host program's workspace (RT_Workspace.IWorkspace, the client's
// IDXPWorkSpace) and the one project it holds in focus (--project): the project's file lists the
// components of its compiled, flattened design, one "<designator><TAB><unique id>" a line, and its
// logical documents, one path (from the project's folder) a line (its compile makes nothing of
// them, so it always needs one; it has no violations). The
// project's variants are kept in memory by its variant manager, the workspace manager's (part 163,
// made by its factory as the workspace manager's projects make it): the variants a plug-in adds
// (name, description, component variations with their designator, unique id and kind, groups and
// their options); the source documents added to it are kept too (printed; saving the project prints
// how many it holds and writes those not in its file yet, one path a line). A project opened by its file
// is read the same way (and found by its path; set as the current project, it is the focused one); unique ids
// are numbered (HOST0001 ...). Output lines a plug-in adds are printed, and so are the kinds of files
// a plug-in registers as dependent on a document kind. Its Free Documents project holds the documents
// added to it by path (their server documents the client's, HostClient.Documents.cs); the workspace finds
// those and the documents its open projects' files list by path (documents and projects are the client's
// IDXPDocument and IDXPProject too). Its focused document is the client's open one. Only the members the plug-ins call are there (HostObject).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Host
{
    public static class HostWorkspace
    {
        /// <summary>How many projects the workspaces opened by their files (an importer opens the project it imports into).</summary>
        public static Int32 ProjectsOpened { get; private set; }

        public static IWorkspace Create(TextWriter output, String projectFile, Func<String, IServerDocument> serverDocument, Func<IServerDocument> focusedDocument = null)
        {
            IProject project = null;
            var opened = new Dictionary<String, IProject>(StringComparer.OrdinalIgnoreCase);
            IProject Open(String file) => opened.TryGetValue(file, out var open) ? open : opened[file] = CreateProject(file, output, serverDocument, p => project = p);
            project = projectFile == null ? null : Open(Path.GetFullPath(projectFile));
            var uniqueIds = 0;
            var freeDocuments = new Dictionary<String, IDocument>(StringComparer.OrdinalIgnoreCase);
            var freeDocumentsProject = HostObject.Of<IProject>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_ProjectFileName"] = a => "Free Documents",
                ["DM_AddSourceDocument"] = a =>
                {
                    var path = Path.GetFullPath((String)a[0]);
                    if (!freeDocuments.ContainsKey(path))
                        freeDocuments[path] = CreateDocument(path, serverDocument);
                    return null;
                },
            });
            return HostObject.Of<IWorkspace>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_FocusedProject"] = a => project,
                // The document in focus is the client's open document (--document), when there is one.
                ["DM_FocusedDocument"] = a => focusedDocument?.Invoke() is { } focused ? CreateDocument(Path.GetFullPath(focused.GetFileName()), serverDocument, () => project) : null,
                ["DM_OpenProject"] = a =>
                {
                    ProjectsOpened++;
                    return Open(Path.GetFullPath((String)a[0]));
                },
                // An open project, found by its file.
                ["DM_GetProjectFromPath"] = a => opened.TryGetValue(Path.GetFullPath((String)a[0]), out var open) ? open : null,
                ["DM_GenerateUniqueID"] = a => $"HOST{++uniqueIds:D4}",
                ["DM_FreeDocumentsProject"] = a => freeDocumentsProject,
                // The documents added to the Free Documents project and those the open projects' files list (the focused
                // one's among them) are found by path (176's Compare ends on a board in none; one a project lists it opens,
                // then ends before its panel, which the stand-in never makes).
                ["DM_GetDocumentFromPath"] = a => freeDocuments.TryGetValue(Path.GetFullPath((String)a[0]), out var document) ? document
                    : opened.Values.SelectMany(p => Enumerable.Range(0, p.DM_LogicalDocumentCount()).Select(p.DM_LogicalDocuments))
                        .FirstOrDefault(d => String.Equals(d.DM_FullPath(), Path.GetFullPath((String)a[0]), StringComparison.OrdinalIgnoreCase)),
                ["DM_AddOutputLine"] = a =>
                {
                    output.WriteLine($"Host: output {a[0]}");
                    return null;
                },
                // The messages panel: no messages (a change order counts them around each change it performs).
                ["DM_MessagesManager"] = a => HostObject.Of<IDXPMessagesManager>(new Dictionary<String, Func<Object[], Object>> { ["MessagesCount"] = b => 0 }),
                ["DM_RegisterDependentDocuments"] = a =>
                {
                    output.WriteLine($"Host: workspace keeps {a[1]} files with {a[0]} documents");
                    return null;
                },
                // No project of the stand-in holds a device sheet.
                ["DM_IsReferencedAsDeviceSheet"] = a => false,
            }, typeof(IDXPWorkSpace));
        }

        private static IProject CreateProject(String file, TextWriter output, Func<String, IServerDocument> serverDocument, Action<IProject> setCurrent)
        {
            IDocument flattened = null;
            IProject project = null;
            // A line without a tab names one of the project's documents, by its path from the project's folder
            // (read when first asked for).
            List<IDocument> documents = null;
            List<IDocument> Documents() => documents ??= File.ReadAllLines(file)
                .Where(line => !String.IsNullOrWhiteSpace(line) && !line.Contains('\t'))
                .Select(line => CreateDocument(Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), line.Trim())), serverDocument, () => project))
                .ToList();
            var components = File.ReadAllLines(file)
                .Where(line => !String.IsNullOrWhiteSpace(line) && line.Contains('\t'))
                .Select(line => line.Split('\t'))
                .Select(fields => CreateComponent(fields[0], fields[1], () => flattened))
                .ToList();
            flattened = HostObject.Of<IDocument>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_ComponentCount"] = a => components.Count,
                ["DM_Components"] = a => components[(Int32)a[0]],
                ["DM_FileName"] = a => Path.GetFileName(file),
                ["DM_DocumentID"] = a => file,
            });
            IVariantManager variantManager = null;
            IVariantManager variants() => variantManager ??= new BelviMex.VariantManager.WorkspaceManagerFactory().CreateVariantManager(project);
            var sourceDocuments = new List<String>();
            var modified = false;
            var projectDocument = HostObject.Of<IServerDocument>(new Dictionary<String, Func<Object[], Object>>
            {
                ["GetFileName"] = a => file,
                ["GetModified"] = a => modified,
                ["SetModified"] = a => { modified = (Boolean)a[0]; return null; },
                ["DoFileSave"] = a =>
                {
                    var folder = Path.GetDirectoryName(file) + Path.DirectorySeparatorChar;
                    var lines = File.ReadAllLines(file).Where(line => !String.IsNullOrWhiteSpace(line)).ToList();
                    lines.AddRange(sourceDocuments.Select(d => d.StartsWith(folder, StringComparison.OrdinalIgnoreCase) ? d.Substring(folder.Length) : d)
                        .Where(d => !lines.Contains(d, StringComparer.OrdinalIgnoreCase)).Distinct(StringComparer.OrdinalIgnoreCase).ToList());
                    File.WriteAllLines(file, lines);
                    modified = false;
                    output.WriteLine($"Host: saved project {file} ({sourceDocuments.Count} documents)");
                    return true;
                },
            });
            project = HostObject.Of<IProject>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_AddSourceDocument"] = a =>
                {
                    sourceDocuments.Add((String)a[0]);
                    output.WriteLine($"Host: project {Path.GetFileName(file)} adds {a[0]}");
                    return null;
                },
                ["DM_ServerDocument"] = a => projectDocument,
                ["DM_SetAsCurrentProject"] = a => Run(() => setCurrent(project)),
                ["DM_ProjectFullPath"] = a => file,
                ["DM_Compile"] = a => true,
                // The stand-in's compile builds nothing from the sheets (no nets), so the project still
                // needs one; it has no violations and no managed project's GUID.
                ["DM_NeedsCompile"] = a => true,
                ["DM_ViolationCount"] = a => 0,
                ["DM_ManagedProjectGUID"] = a => String.Empty,
                // Nor is it released to a vault.
                ["DM_GetReleaseVaultGUID"] = a => String.Empty,
                // Its data model holds no compiled objects.
                ["DM_DataModel"] = a => HostObject.Of<IUnifiedDataModel>(new Dictionary<String, Func<Object[], Object>>()),
                ["DM_LogicalDocumentCount"] = a => Documents().Count,
                ["DM_LogicalDocuments"] = a => Documents()[(Int32)a[0]],
                ["DM_IndexOfSourceDocument"] = a => Documents().FindIndex(d => String.Equals(d.DM_FullPath(), Path.GetFullPath((String)a[0]), StringComparison.OrdinalIgnoreCase)),
                ["DM_DocumentFlattened"] = a => flattened,
                ["DM_ProjectFileName"] = a => Path.GetFileName(file),
                ["DM_VariantManager"] = a => variants(),
                ["DM_ProjectVariantCount"] = a => variants().DM_VariantCount(),
                ["DM_ProjectVariants"] = a => variants().DM_Variant((Int32)a[0]),
                ["DM_AddProjectVariant"] = a =>
                {
                    var variant = variants().DM_CreateProjectVariant();
                    variants().DM_AddVariant(variant);
                    return variant;
                },
                ["DM_CurrentProjectVariant"] = a => variants().DM_CurrentProjectVariant(),
                ["DM_SetCurrentProjectVariant"] = a => Run(() => variants().DM_SetCurrentProjectVariant((IProjectVariant)a[0])),
                ["DM_SetCurrentProjectVariantSilent"] = a => Run(() => variants().DM_SetCurrentProjectVariantSilently((IProjectVariant)a[0])),
                // The file gives no project parameters and no library of alternate parts.
                ["DM_ParameterCount"] = a => 0,
                ["DM_GetVariantSchLibrary"] = a => String.Empty,
                // What the variant manager tells the project when it changes: nothing to recompile here.
                ["DM_BeginUpdate"] = a => null,
                ["DM_EndUpdate"] = a => null,
                ["DM_SetModified"] = a => null,
                ["DM_ResetLastCompileTimeForAllDocuments"] = a => null,
                ["DM_ProjectVariantChanged"] = a => null,
            }, typeof(IDXPProject));
            return project;
        }

        private static Object Run(Action action)
        {
            action();
            return null;
        }

        /// <summary>A document of the workspace: its file, its kind (the host's by extension) and the client's server document.</summary>
        private static IDocument CreateDocument(String path, Func<String, IServerDocument> serverDocument, Func<IProject> project = null)
        {
            return HostObject.Of<IDocument>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_FullPath"] = a => path,
                ["DM_FileName"] = a => Path.GetFileName(path),
                ["DM_DocumentKind"] = a => HostDocument.KindOf(path),
                ["DM_DocumentID"] = a => path,
                ["DM_ServerDocument"] = a => serverDocument(path),
                // Its editor reads the file when asked for it; a scrap compile makes nothing.
                ["DM_LoadDocument"] = a => true,
                ["DM_Project"] = a => project?.Invoke(),
                ["DM_ScrapCompile"] = a => true,
            }, typeof(IDXPDocument));
        }

        /// <summary>A component of the compiled design; its owner is the flattened document.</summary>
        private static IComponent CreateComponent(String designator, String uniqueId, Func<IDocument> owner)
        {
            return HostObject.Of<IComponent>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_PhysicalDesignator"] = a => designator,
                ["DM_LogicalDesignator"] = a => designator,
                ["DM_UniqueId"] = a => uniqueId,
                ["DM_UniqueIdPath"] = a => String.Empty,
                ["DM_PhysicalPath"] = a => String.Empty,
                ["DM_Comment"] = a => String.Empty,
                ["DM_Description"] = a => String.Empty,
                ["DM_IsInferredObject"] = a => false,
                ["DM_LogicalOwnerDocument"] = a => owner(),
                // The file gives a component no parameters.
                ["DM_ParameterCount"] = a => 0,
            });
        }
    }
}
