// Stands in for the native host program's side of a project's annotation (the workspace manager's
// project asked to annotate, 167's Project.RunAnnotate): Annotate=<mode>|<sheet>[|<sheet>...] holds a
// plain in-memory project of the sheets named (files in the text the schematic stand-in saves sheets
// as), compiled as the host's data model compiles a sheet's components (a part per component, its
// logical designator the component's designator, its location the component's), and runs the
// annotation of the mode as 167's project does: the same AnnotationUtils method of the workspace
// manager's data model (Annotate_RunQuiet, Annotate_RunAll, Annotate_ResetDesignators,
// Annotate_RunResetDuplicate), reached by name as the stand-in cannot open 167's own projects (the
// native load/save manager does). That method loads Melnotro.Sch.Annotation.dll (135) from the
// system folder, numbers the parts and turns the new designators into a change order (164); the
// host's data-model helper performs each designator change on the sheet's component
// (HandNativeWorkspace), and the changed sheets are saved. Only the members the annotation calls
// answer; the others answer empty, as the compared projects' do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using RT_Annotation;
using Rt_Schematic;
using RT_Workspace;

namespace Host
{
    public static partial class HostWorkspaceManager
    {
        // 167's Project.RunAnnotate: the AnnotationUtils method of each mode.
        private static readonly Dictionary<String, String> AnnotationModes = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
        {
            ["AnnotateQuiet"] = "Annotate_RunQuiet",
            ["AnnotateQuietAll"] = "Annotate_RunAll",
            ["AnnotateResetDesignators"] = "Annotate_ResetDesignators",
            ["AnnotateResetDuplicates"] = "Annotate_RunResetDuplicate",
        };

        private static Boolean Annotate(String[] arguments, String pluginPath, TextWriter output)
        {
            if (arguments.Length < 2 || !AnnotationModes.TryGetValue(arguments[0], out var method))
            {
                output.WriteLine($"Host: annotation {String.Join("|", arguments)} unknown (modes: {String.Join(", ", AnnotationModes.Keys)})");
                return false;
            }
            var sheets = arguments.Skip(1).Select(f => new HostSchDocument("SCH", Path.GetFullPath(f), output)).ToList();
            try
            {
                sheets.ForEach(s => s.Read(s.GetFileName()));
            }
            catch (Exception ex)
            {
                output.WriteLine($"Host: annotation {arguments[0]} failed: {Program.Describe(ex)}");
                return false;
            }
            var project = AnnotationProject(Path.ChangeExtension(sheets[0].GetFileName(), ".PrjPcb"), sheets);
            // The workspace manager's data model, beside its entry.
            var utils = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(pluginPath), "Melnotro.WorkspaceManager.DataModel.dll"))
                .GetType("Melnotro.WorkspaceManager.DataModel.AnnotationUtils", true);
            try
            {
                var run = (Boolean)utils.GetMethod(method, BindingFlags.Public | BindingFlags.Static).Invoke(null, new Object[] { project, null });
                output.WriteLine($"Host: annotation {arguments[0]} of {Path.GetFileName(project.DM_ProjectFullPath())}: {run}");
            }
            catch (TargetInvocationException ex)
            {
                output.WriteLine($"Host: annotation {arguments[0]} failed: {Program.Describe(ex)}");
                return false;
            }
            foreach (var sheet in sheets.Where(s => changedSheets.Contains(s.Sheet)))
                sheet.DoFileSave("SCH");
            return true;
        }

        // The band (zone) the annotation puts each part in, kept by the host's data model.
        private static readonly Dictionary<Object, Int32> PartBands = new Dictionary<Object, Int32>();

        private static readonly HashSet<HostSchObject> changedSheets = new HashSet<HostSchObject>();

        // The component of each compiled part, and the sheet it is on.
        private static readonly Dictionary<Object, (HostSchObject Component, HostSchObject Sheet)> AnnotatedComponents = new Dictionary<Object, (HostSchObject, HostSchObject)>();

        /// <summary>The host's data-model helper performing a designator change of a change order on the part's component.</summary>
        private static Boolean AnnotationChange(TECO_Mode mode, TModificationKind kind, Object part)
        {
            if (kind != TModificationKind.eModification_ChangeComponentDesignator || !AnnotatedComponents.TryGetValue(part, out var placed))
                return false;
            if (mode == TECO_Mode.eECO_PerformAction)
            {
                placed.Component.Children.First(c => c.Id == TObjectId.eDesignator).Set("Text", ((IDDMAnnotationObject)part).GetNewDesignator());
                changedSheets.Add(placed.Sheet);
            }
            return true;
        }

        private static Object Set(Action set)
        {
            set();
            return null;
        }

        private static IProject AnnotationProject(String file, List<HostSchDocument> sheets)
        {
            IProject project = null;
            // The project's options as a project file without an annotation section gives them to the host: its
            // first values (up then across, by the designator's location, no package completion, no matching
            // parameters). The reset of duplicates takes 167's own defaults (across then down, by the designator's location).
            var options = Design<IAnnotateOptions>(new Dictionary<String, Func<Object[], Object>>(), typeof(WS_Interfaces.IWSM_AnnotateOptions));
            var documents = sheets.Select(s => AnnotationSheet(s, () => project)).ToList();
            project = Design<IProject>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_ObjectKind"] = a => TWorkspaceObjectId.eIdProjectBoardLevel,
                ["DM_ProjectFileName"] = a => Path.GetFileName(file),
                ["DM_ProjectFullPath"] = a => file,
                ["DM_LogicalDocumentCount"] = a => documents.Count,
                ["DM_LogicalDocuments"] = a => documents[(Int32)a[0]],
                ["DM_GetAnnotationOptions"] = a => options,
            });
            return project;
        }

        private static IDocument AnnotationSheet(HostSchDocument sheet, Func<IProject> project)
        {
            // Every sheet annotated, in the order it is named (no order set: the annotation numbers them), over all its objects.
            var order = -1;
            var options = Design<IDocumentAnnotationOptions>(new Dictionary<String, Func<Object[], Object>>
            {
                ["GetAnnotationEnabled"] = a => true,
                ["GetAnnotationOrder"] = a => order,
                ["SetAnnotationOrder"] = a => Set(() => order = (Int32)a[0]),
                ["GetAnnotationScope"] = a => TDocAnnotationScope.eDocAnnotationScope_All,
            });
            IDocument document = null;
            var parts = sheet.Sheet.Children.Where(c => c.Id == TObjectId.eSchComponent).Select(c => AnnotationPart(c, sheet.Sheet, () => document)).ToList();
            document = Design<IDocument>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_ObjectKind"] = a => TWorkspaceObjectId.eIdDocumentSCH,
                ["DM_FileName"] = a => Path.GetFileName(sheet.GetFileName()),
                ["DM_FullPath"] = a => sheet.GetFileName(),
                ["DM_Project"] = a => project(),
                ["DM_AnnotationOptions"] = a => options,
                ["DM_PartCount"] = a => parts.Count,
                ["DM_Parts"] = a => parts[(Int32)a[0]],
                ["DM_PartAnnotateCount"] = a => parts.Count,
                ["DM_PartsAnnotate"] = a => parts[(Int32)a[0]],
                // An A4 sheet in the data model's units (100000 a mil).
                ["DM_SheetSizeX"] = a => 1150 * 100000,
                ["DM_SheetSizey"] = a => 760 * 100000,
            });
            return document;
        }

        /// <summary>A compiled part of a sheet's component: its designator and part id as logical, old and new, its location the component's.</summary>
        private static IPart AnnotationPart(HostSchObject component, HostSchObject sheet, Func<IDocument> document)
        {
            var designator = (String)component.Children.First(c => c.Id == TObjectId.eDesignator).Get("Text") ?? String.Empty;
            var location = (component.Get("Location") as String ?? "0,0").Split(',').Select(Int32.Parse).ToArray();
            String oldDesignator = designator, newDesignator = designator;
            Int32 oldPartId = 1, newPartId = 1;
            var part = Design<IPart>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_ObjectKind"] = a => TWorkspaceObjectId.eIdPart,
                ["DM_OwnerDocument"] = a => document(),
                ["DM_LogicalDesignator"] = a => designator,
                ["GetLogicalDesignator"] = a => designator,
                ["DM_LocationX"] = a => location[0],
                ["DM_LocationY"] = a => location[1],
                ["DM_DesignatorLocationX"] = a => location[0],
                ["DM_DesignatorLocationY"] = a => location[1],
                ["DM_MaxPartCount"] = a => 1,
                ["GetPartId"] = a => 1,
                ["GetOldDesignator"] = a => oldDesignator,
                ["SetOldDesignator"] = a => Set(() => oldDesignator = (String)a[0]),
                ["GetNewDesignator"] = a => newDesignator,
                ["SetNewDesignator"] = a => Set(() => newDesignator = (String)a[0]),
                ["GetOldPartId"] = a => oldPartId,
                ["SetOldPartId"] = a => Set(() => oldPartId = (Int32)a[0]),
                ["GetNewPartId"] = a => newPartId,
                ["SetNewPartId"] = a => Set(() => newPartId = (Int32)a[0]),
            }, typeof(IDDMAnnotationObject), typeof(IComponent));
            AnnotatedComponents[part] = (component, sheet);
            return part;
        }
    }
}
