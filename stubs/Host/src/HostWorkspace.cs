// Stands in for the native host program's workspace (RT_Workspace.IWorkspace, the client's
// IDXPWorkSpace) and the one project it holds in focus (--project): the project's file lists the
// components of its compiled, flattened design, one "<designator><TAB><unique id>" a line. The
// project keeps in memory the variants a plug-in adds (name, description, component variations with
// their designator, unique id and kind) and the source documents added to it (printed; saving the
// project prints how many it holds). A project opened by its file is read the same way; unique ids
// are numbered (HOST0001 ...). Output lines a plug-in adds are printed, and so are the kinds of files
// a plug-in registers as dependent on a document kind. Its Free Documents project holds the documents
// added to it by path (their server documents the client's, HostClient.Documents.cs), which the
// workspace finds by path. Only the members the plug-ins call are there (HostObject).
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
        public static IWorkspace Create(TextWriter output, String projectFile, Func<String, IServerDocument> serverDocument)
        {
            IProject project = projectFile == null ? null : CreateProject(Path.GetFullPath(projectFile), output);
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
                ["DM_OpenProject"] = a => CreateProject(Path.GetFullPath((String)a[0]), output),
                ["DM_GenerateUniqueID"] = a => $"HOST{++uniqueIds:D4}",
                ["DM_FreeDocumentsProject"] = a => freeDocumentsProject,
                // Only the documents added to the Free Documents project are found by path (none for 176's Compare).
                ["DM_GetDocumentFromPath"] = a => freeDocuments.TryGetValue(Path.GetFullPath((String)a[0]), out var document) ? document : null,
                ["DM_AddOutputLine"] = a =>
                {
                    output.WriteLine($"Host: output {a[0]}");
                    return null;
                },
                ["DM_RegisterDependentDocuments"] = a =>
                {
                    output.WriteLine($"Host: workspace keeps {a[1]} files with {a[0]} documents");
                    return null;
                },
            }, typeof(IDXPWorkSpace));
        }

        private static IProject CreateProject(String file, TextWriter output)
        {
            var components = File.ReadAllLines(file)
                .Where(line => !String.IsNullOrWhiteSpace(line))
                .Select(line => line.Split('\t'))
                .Select(fields => CreateComponent(fields[0], fields[1]))
                .ToList();
            var flattened = HostObject.Of<IDocument>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_ComponentCount"] = a => components.Count,
                ["DM_Components"] = a => components[(Int32)a[0]],
            });
            var variants = new List<IProjectVariant>();
            var sourceDocuments = new List<String>();
            var projectDocument = HostObject.Of<IServerDocument>(new Dictionary<String, Func<Object[], Object>>
            {
                ["GetFileName"] = a => file,
                ["DoFileSave"] = a =>
                {
                    output.WriteLine($"Host: saved project {file} ({sourceDocuments.Count} documents)");
                    return true;
                },
            });
            return HostObject.Of<IProject>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_AddSourceDocument"] = a =>
                {
                    sourceDocuments.Add((String)a[0]);
                    output.WriteLine($"Host: project {Path.GetFileName(file)} adds {a[0]}");
                    return null;
                },
                ["DM_ServerDocument"] = a => projectDocument,
                ["DM_ProjectFullPath"] = a => file,
                ["DM_Compile"] = a => true,
                ["DM_DocumentFlattened"] = a => flattened,
                ["DM_ProjectVariantCount"] = a => variants.Count,
                ["DM_ProjectVariants"] = a => variants[(Int32)a[0]],
                ["DM_AddProjectVariant"] = a =>
                {
                    variants.Add(CreateVariant());
                    return variants[variants.Count - 1];
                },
            });
        }

        // A setter of the host's interfaces returns nothing.
        private static Object Set<T>(out T field, T value)
        {
            field = value;
            return null;
        }

        /// <summary>A document of the workspace: its file, its kind (the host's by extension) and the client's server document.</summary>
        private static IDocument CreateDocument(String path, Func<String, IServerDocument> serverDocument)
        {
            return HostObject.Of<IDocument>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_FullPath"] = a => path,
                ["DM_FileName"] = a => Path.GetFileName(path),
                ["DM_DocumentKind"] = a => HostDocument.KindOf(path),
                ["DM_DocumentID"] = a => path,
                ["DM_ServerDocument"] = a => serverDocument(path),
            });
        }

        private static IComponent CreateComponent(String designator, String uniqueId)
        {
            return HostObject.Of<IComponent>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_PhysicalDesignator"] = a => designator,
                ["DM_UniqueId"] = a => uniqueId,
            });
        }

        private static IProjectVariant CreateVariant()
        {
            String name = String.Empty, description = String.Empty;
            var variations = new List<IComponentVariation>();
            return HostObject.Of<IProjectVariant>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_Name"] = a => name,
                ["DM_SetName"] = a => Set(out name, (String)a[0]),
                ["DM_Description"] = a => description,
                ["DM_SetDescription"] = a => Set(out description, (String)a[0]),
                ["DM_VariationCount"] = a => variations.Count,
                ["DM_Variations"] = a => variations[(Int32)a[0]],
                ["DM_AddComponentVariation"] = a =>
                {
                    variations.Add(CreateComponentVariation());
                    return variations[variations.Count - 1];
                },
            });
        }

        private static IComponentVariation CreateComponentVariation()
        {
            String uniqueId = String.Empty, designator = String.Empty;
            TVariationKind kind = default;
            return HostObject.Of<IComponentVariation>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_UniqueId"] = a => uniqueId,
                ["DM_SetUniqueId"] = a => Set(out uniqueId, (String)a[0]),
                ["DM_PhysicalDesignator"] = a => designator,
                ["DM_SetPhysicalDesignator"] = a => Set(out designator, (String)a[0]),
                ["DM_VariationKind"] = a => kind,
                ["DM_SetVariationKind"] = a => Set(out kind, (TVariationKind)a[0]),
            });
        }
    }
}
