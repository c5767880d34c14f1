// Stands in for the native host program's start of its workspace manager's .NET side (part 169): it
// creates Melnotro.WorkspaceManager.Main.Entry by name through DotNetSupport's CreateObject, as the
// host does, and asks the container the entry filled (part 166's IoCProvider) for the difference
// service and the comparison manager. Compare=<project file>|<project file> compares the compiled
// designs of two projects whose files list their components, one "<designator><TAB><unique id>[<TAB>
// <comment>]" a line: a difference manager of the difference service takes both designs, the
// comparison manager's synchronizer runs over them and each difference found is printed. What the
// host's native workspace library hands the .NET side (its GetNativeWorkspace and GetProductFeatures
// exports, which Mono cannot load) is handed where the .NET side keeps what those exports return: the
// workspace with its data-model helper, messages panel and dialog manager (HostWorkspaceDialogManager.cs),
// the product's features (none of the optional ones). Only the members the comparison calls are there (HostObject); the files give
// nothing more of a design, so its other data-model members answer empty (no nets, rules, rooms,
// parameters, locations ...).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using ComparisonManager.Interfaces;
using DelphiObjects_Interfaces;
using Differences.Interfaces;
using DMObjectInteraction.Interfaces;
using DMObjectInteraction.InterfacesExt;
using Melnotro.DotNetSupport;
using Melnotro.WorkspaceManager.Core;
using RT_ClientServerInterface;
using RT_ProductFeatureInterfaces;
using RT_Workspace;

namespace Host
{
    public static partial class HostWorkspaceManager
    {
        public const String EntryClass = "Melnotro.WorkspaceManager.Main.Entry";

        public static Int32 Run(IDotNetTools tools, String pluginPath, List<(String process, String parameters)> commands, TextWriter output)
        {
            IDifferenceService differences;
            IComparisonManager comparisons;
            try
            {
                var handle = tools.CreateObject(pluginPath, EntryClass);
                var entry = handle is ObjectHandle objectHandle ? objectHandle.Unwrap() : handle;
                output.WriteLine($"Host: loaded {pluginPath} as the workspace manager ({entry.GetType().FullName})");
                HandNativeWorkspace(output);
                differences = IoCProvider.Resolve<IDifferenceService>();
                comparisons = IoCProvider.Resolve<IComparisonManager>();
            }
            catch (Exception ex)
            {
                output.WriteLine($"Host: workspace manager {pluginPath} could not be started: {Program.Describe(ex)}");
                return 1;
            }

            var result = 0;
            foreach (var (process, parameters) in commands)
            {
                var files = parameters.Split('|');
                if (process == "Annotate")
                {
                    if (!Annotate(files, pluginPath, output))
                        result = 3;
                    continue;
                }
                if (process != "Compare" || files.Length != 2)
                {
                    output.WriteLine($"Host: workspace manager command {process}={parameters} unknown");
                    result = 3;
                    continue;
                }
                try
                {
                    if (!Compare(differences, comparisons, Path.GetFullPath(files[0]), Path.GetFullPath(files[1]), output))
                        result = 3;
                }
                catch (Exception ex)
                {
                    output.WriteLine($"Host: comparison of {files[0]} and {files[1]} failed: {Program.Describe(ex)}");
                    result = 3;
                }
            }
            return result;
        }

        private static void HandNativeWorkspace(TextWriter output)
        {
            var helper = HostObject.Of<IDMObjectHelper>(new Dictionary<String, Func<Object[], Object>>
            {
                // The annotation's sheets (HostWorkspaceManager.Annotate.cs): none is a device sheet, each
                // designator change is performed on the sheet's component.
                ["IsDeviceSheet"] = a => false,
                ["Document_IsDeviceSheet"] = a => false,
                // A sheet of the stand-in has one zone across and one down.
                ["Document_CustomXZones"] = a => 1,
                ["Document_CustomYZones"] = a => 1,
                ["Part_SetBandId"] = a => Set(() => PartBands[a[0]] = (Int32)a[1]),
                ["Part_GetBandId"] = a => PartBands.TryGetValue(a[0], out var band) ? band : 0,
                // The project's ECO options: every modification kind generated (the host's default).
                ["Project_GetModificationLevel"] = a => Changes.Interfaces.TModificationLevel.eModificationLevel_On,
                ["Document_ECO_Begin"] = a => null,
                ["Document_ECO_End"] = a => null,
                ["Document_ECO_ChangeObject"] = a => AnnotationChange((TECO_Mode)a[1], (TModificationKind)a[2], a[3]),
                // A design is made from its file, already compiled: resetting, compiling and elaborating it
                // again (after the component links are matched) remakes nothing.
                ["Document_Reset"] = a => null,
                ["Document_Compile"] = a => null,
                ["Document_Elaborate"] = a => null,
                ["IsValidForComparision"] = a => a[0] != null,
                ["Part_HasUniqueId"] = a => !String.IsNullOrEmpty((a[0] as IComponent)?.DM_UniqueId()),
                // The project file sets no comparison options and no class members.
                ["GetComparisonOptions"] = a => null,
                ["MemberCount"] = a => 0,
            }, typeof(IDMObjectHelperExt));
            var messages = HostObject.Of<IDXPMessagesManager>(new Dictionary<String, Func<Object[], Object>> { ["ClearMessages"] = a => null });
            var workspace = HostObject.Of<IWorkspace>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DMObjectHelper"] = a => helper,
                ["DM_MessagesManager"] = a => messages,
                ["DM_GetDialogManager"] = a => HostWorkspaceDialogManager.Create(output),
                // No schematic compilator runs beside the workspace manager here: nothing to suspend.
                ["DM_IsSchCompilatorLoaded"] = a => false,
            }, typeof(IDelphiObjectFactory));
            var eco = HostObject.Of<IECOFeatures>(new Dictionary<String, Func<Object[], Object>>
            {
                ["GetPrimitiveParamsECO"] = a => false,
                ["GetSimulationModelChangeEnabled"] = a => false,
            });
            var wsm = HostObject.Of<IWSMFeatures>(new Dictionary<String, Func<Object[], Object>> { ["GetECOFeatures"] = a => eco });
            var system = HostObject.Of<ISystemFeatures>(new Dictionary<String, Func<Object[], Object>> { ["IsSystemLevelDesign"] = a => false });
            var features = HostObject.Of<IProductFeatures>(new Dictionary<String, Func<Object[], Object>>
            {
                ["GetSystemFeatures"] = a => system,
                ["GetWSMFeatures"] = a => wsm,
            });
            typeof(EDP.GlobalVars).GetField("workspace", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, workspace);
            typeof(EDP.GlobalVars).GetField("productFeatures", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, features);
        }

        private static Boolean Compare(IDifferenceService differences, IComparisonManager comparisons, String file1, String file2, TextWriter output)
        {
            var project1 = CreateProject(file1);
            var project2 = CreateProject(file2);
            var manager = differences.CreateDocumentDifferenceManager();
            manager.Clear();
            manager.SetConnective1(project1.DM_DocumentFlattened());
            manager.SetConnective2(project2.DM_DocumentFlattened());
            manager.SetProject1(project1);
            manager.SetProject2(project2);
            manager.SetShowDifferences(false);

            Boolean run;
            comparisons.BeginComparison();
            try
            {
                var comparator = comparisons.CreateDocumentComparator_Synchronizer(manager);
                run = comparator.RunExt();
                comparator.ReleaseResources();
            }
            finally
            {
                comparisons.EndComparison();
            }
            output.WriteLine($"Host: compared {Path.GetFileName(file1)} with {Path.GetFileName(file2)}: {manager.GetDifferenceCount()} differences");
            for (int i = 0; i < manager.GetDifferenceCount(); i++)
            {
                var difference = manager.GetDifference(i);
                output.WriteLine($"Host: difference {difference.GetDifferenceKind()} {Describe(difference.GetObject1())} | {Describe(difference.GetObject2())}");
            }
            return run;
        }

        private static String Describe(IDMObject dmObject) => dmObject is IComponent component ? $"{component.DM_PhysicalDesignator()} {component.DM_Comment()}" : "-";

        /// <summary>A project of the compared ones: its file, and its compiled design holding the components its file lists.</summary>
        private static IProject CreateProject(String file)
        {
            IDocument document = null;
            IProject project = null;
            var components = File.ReadAllLines(file)
                .Where(line => !String.IsNullOrWhiteSpace(line))
                .Select(line => line.Split('\t'))
                .Select(fields => CreateComponent(() => document, fields[0], fields[1], fields.Length > 2 ? fields[2] : String.Empty))
                .ToList();
            project = Design<IProject>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_ProjectFileName"] = a => Path.GetFileName(file),
                ["DM_ProjectFullPath"] = a => file,
                ["DM_DocumentFlattened"] = a => document,
                // Every difference is checked, with case (the host's default levels).
                ["DM_GetDifferenceLevel"] = a => TDifferenceCheckLevel.eDifferenceCheck_On_CaseSensitive,
            });
            document = Design<IDocument>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_FileName"] = a => Path.GetFileName(file),
                ["DM_FullPath"] = a => file,
                ["DM_ObjectKind"] = a => TWorkspaceObjectId.eIdDocumentFlattened,
                ["DM_Project"] = a => project,
                ["DM_ComponentCount"] = a => components.Count,
                ["DM_Components"] = a => components[(Int32)a[0]],
            });
            return project;
        }

        private static IComponent CreateComponent(Func<IDocument> document, String designator, String uniqueId, String comment)
        {
            return Design<IComponent>(new Dictionary<String, Func<Object[], Object>>
            {
                ["DM_ObjectKind"] = a => TWorkspaceObjectId.eIdPart,
                ["DM_LogicalDesignator"] = a => designator,
                ["DM_PhysicalDesignator"] = a => designator,
                ["DM_CalculatedDesignator"] = a => designator,
                ["DM_UniqueId"] = a => uniqueId,
                ["DM_Comment"] = a => comment,
                ["DM_ShortDescriptorString"] = a => designator,
                ["DM_LongDescriptorString"] = a => designator,
                ["DM_OwnerDocument"] = a => document(),
                ["DM_OwnerDocumentName"] = a => document().DM_FileName(),
            }, typeof(IPartProperties));
        }

        /// <summary>
        /// An object of a project or its compiled design: the members given, the others empty; it equals only itself.
        /// </summary>
        private static T Design<T>(Dictionary<String, Func<Object[], Object>> members, params Type[] more)
        {
            Object self = null;
            members["Equals"] = a => ReferenceEquals(a[0], self);
            members["GetHashCode"] = a => RuntimeHelpers.GetHashCode(self);
            self = HostObject.Of(typeof(T), members, (method, args) => Empty(method.ReturnType), more);
            return (T)self;
        }

        private static Object Empty(Type type) =>
            type == typeof(void) ? null : type == typeof(String) ? String.Empty : type.IsValueType ? Activator.CreateInstance(type) : null;
    }
}
