// Stands in for the native host program's PCB editor server ("PCB": RT_ClientServerInterface.IServerModule
// and RT_PCB.IPCB_ServerInterface). It starts as the editor does: the PCB root entry point (part 117) is
// created by name through DotNetSupport and given the host's native services and implementation factory,
// then the data model (112/110) and the tools (118) are reached through it. Its boards (HostPcbBoard) are
// opened from their file paths, the open document's board the current one. Its commands run the tools'
// board commands on the current board:
//   PCB:ReportNetlistStatus=FileName=<report file>
//   PCB:RemoveTearDropsOnSelected
//   PCB:ApplyViaShielding, PCB:ApplyViaStitching[=Mode=<mode>] (up to their options dialogs, which no user confirms)
//   PCB:ExportMelmedexEDB=Converter=<exporter dll>[|Settings=<export settings>][|File=<database>] (HostPcbServer.Melmedex.cs)
//   PCB:ImportMelmedexEDB=Converter=<exporter dll>[|Settings=<import settings>][|File=<database>] (HostPcbServer.Melmedex.cs)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using Melnotro.DotNetSupport;
using Melnotro.Pcb.Root;
using NativeImplementationFactory_intf;
using RT_ClientServerInterface;
using RT_PCB;

namespace Host.Pcb
{
    public sealed partial class HostPcbServer
    {
        private readonly Dictionary<String, HostPcbBoard> boards = new Dictionary<String, HostPcbBoard>(StringComparer.OrdinalIgnoreCase);
        private readonly Func<IServerDocument> document;
        private readonly TextWriter output;
        private readonly Melnotro.Pcb.Tools.EntryPoint_intf.IToolsEntryPoint tools;

        public HostPcbServer(IDotNetTools dotNetTools, Func<IServerDocument> document, TextWriter output)
        {
            this.dotNetTools = dotNetTools;
            this.document = document;
            this.output = output;
            var rootAssembly = Path.Combine(Path.GetDirectoryName(typeof(HostPcbServer).Assembly.Location), "Melnotro.Pcb.Root.dll");
            var handle = dotNetTools.CreateObject(rootAssembly, "Melnotro.Pcb.Root.InteropEntryPoint");
            var entry = (IInteropEntryPoint)(handle is ObjectHandle objectHandle ? objectHandle.Unwrap() : handle);
            entry.SetNativeServices(new HostNativeServices());
            entry.GetDataModelWrappersEntryPoint().SetNativeImplementationFactory(CreateImplementationFactory());
            entry.Initialize();
            // The editor takes the managed implementations' factory (110), which hands it to the wrappers too.
            entry.GetDataModelImplementationsEntryPoint().GetManagedImplementationFactory();
            tools = entry.GetToolsEntryPoint();

            // No user sits at the editor: its options dialogs are printed with what they were given and cancelled.
            UIManager = HostObject.Of<RT_Kernel.IUIManager>(new Dictionary<String, Func<Object[], Object>>
            {
                ["ViaShielding_ImportInterfacedOptionsFromUser"] = a =>
                {
                    var options = ((IPCB_ViaShieldingSU)a[0]).GetState_Options();
                    output.WriteLine($"Host: dialog [Via Shielding] net {options.GetState_Net()?.GetState_Name() ?? "(none)"}, {options.GetState_ObjectCount()} objects: cancelled");
                    return false;
                },
                ["ViaStitching_ImportInterfacedFloodOptionsFromUser"] = a =>
                {
                    output.WriteLine($"Host: dialog [Via Stitching] net {((IPCB_ViaStitchingSU)a[0]).GetState_Options().GetState_Net()?.GetState_Name() ?? "(none)"}: cancelled");
                    return false;
                },
            });

            // LaunchCommand(command, ref parameters[, context]): the parameters come back as they went.
            var launcher = HostObject.Of(typeof(ICommandLauncher), new Dictionary<String, Func<Object[], Object>>(),
                (method, args) => method.Name == "LaunchCommand" && args[0] is String command ? Launch(command, (String)args[1])
                    : throw new NotImplementedException($"ICommandLauncher.{method.Name}"));
            Module = HostObject.Of<IServerModule>(new Dictionary<String, Func<Object[], Object>>
            {
                ["GetModuleName"] = a => "PCB",
                ["GetCommandLauncher"] = a => launcher,
                ["GetPCBBoardByPath"] = a => BoardByPath((String)a[0]).Implementation,
                ["LoadPCBBoardByPath"] = a => BoardByPath((String)a[0]).Implementation,
                ["GetCurrentPCBBoard"] = a => CurrentBoard?.Implementation,
                ["PCBRuleFactory"] = a => NewRule((TRuleKind)a[0]),
                ["LayerSet"] = a => HostLayerSets.Utils,
                ["LayerUtils"] = a => HostLayerSets.LayerUtils,
                // What the web review export (283) takes from the editor before it reads a board (no board
                // of the stand-in has geometry or parameters of its own): the host's geometry engine, which
                // turns an object into the shapes of the board's views, is not stood in for and builds none.
                ["PCBGeometryMaker"] = a => HostObject.Of<IPCB_GeometryMaker>(new Dictionary<String, Func<Object[], Object>>
                {
                    ["BuildGeometry"] = b => HostObject.Of<IPCB_GeometryItems>(new Dictionary<String, Func<Object[], Object>> { ["Count"] = c => 0 }),
                }),
                ["GetParametersFactory"] = a => HostObject.Of<IPCB_ParametersFactory>(new Dictionary<String, Func<Object[], Object>>()),
                ["PCBAdditionalObjectFactory"] = a => HostObject.Of<IPCB_AdditionalObjectFactory>(new Dictionary<String, Func<Object[], Object>>
                {
                    ["CreateSmartUnion"] = b => NewSmartUnion((TSmartUnionObjectType)b[0]),
                }),
            }.Concat(DesignMembers()).ToDictionary(m => m.Key, m => m.Value), typeof(IPCB_ServerInterface));
        }

        public IServerModule Module { get; }

        /// <summary>The editor's dialogs (RT_Kernel.IUIManager).</summary>
        public RT_Kernel.IUIManager UIManager { get; }


        /// <summary>The board being read, whose implementations the data model asks for meanwhile.</summary>
        internal HostPcbBoard Loading { get; set; }

        /// <summary>The board of the open PCB document; null when none is open.</summary>
        public HostPcbBoard CurrentBoard
        {
            get
            {
                var open = document();
                return open != null && open.GetKind() == "PCB" ? BoardByPath(open.GetFileName()) : null;
            }
        }

        /// <summary>The board of the file, read when first asked for.</summary>
        public HostPcbBoard BoardByPath(String path)
        {
            var full = Path.GetFullPath(path);
            if (!boards.TryGetValue(full, out var board))
                boards[full] = board = new HostPcbBoard(full, this);
            return board;
        }

        private HostPcbBoard Board => Loading ?? throw new InvalidOperationException("the host makes board objects only while it reads a board");

        private INativeImplementationFactory CreateImplementationFactory()
        {
            var tools = HostObject.Of<DatamodelCompatibility_intf.ITools>(new Dictionary<String, Func<Object[], Object>>
            {
                ["CreateReport"] = a => HostPcbReport.Create((String)a[0], (String)a[1], output),
                ["PrimPrimTools"] = a => HostPcbPrimitives.PrimPrimTools(() => boards.Values.SelectMany(b => b.Primitives)),
            });
            // The system's abort flag (the user stopping a long command): no user stops one here.
            var aborted = false;
            var dataModel = new HostPcbDataModel();
            var globalVariables = HostObject.Of<DatamodelCompatibility_intf.IGlobalVariables>(new Dictionary<String, Func<Object[], Object>>
            {
                ["GetIPCBDMObjectFactory"] = b => dataModel.ObjectFactory,
                ["SetGlobalVariablesObserver"] = b => null,
                ["GetSystemAborted"] = b => aborted,
                ["SetSystemAborted"] = b => { aborted = (Boolean)b[0]; return null; },
            });
            // Any other native object the data model asks for keeps what is set on it (HostPcbBoard.HostImplementation).
            return (INativeImplementationFactory)HostObject.Of(typeof(INativeImplementationFactory), new Dictionary<String, Func<Object[], Object>>
            {
                // The host's own objects are its SDK objects too (a board is an IPCB_Board).
                ["CreateDatamodelCompatibility"] = a => HostObject.Of<DatamodelCompatibility_intf.IDatamodelCompatibility>(new Dictionary<String, Func<Object[], Object>>
                {
                    ["GetIPCBByBaseImplementation"] = b => b[0] as IPCB_Base,
                }),
                ["CreateGlobalVariables"] = a => globalVariables,
                ["CreateTools"] = a => tools,
                ["CreateBoardImplementation"] = a => Board.CreateImplementation(),
                ["CreateNetImplementation"] = a => Board.CreateNetImplementation(),
                // A via is the host's, of its kind, its own client data handler.
                ["CreateViaImplementation"] = a => HostPcbBoard.HostImplementation(typeof(Viaobj_intf.IViaImplementation), new Dictionary<String, Func<Object[], Object>>
                {
                    ["GetInstance_ObjectID"] = b => TObjectId.eViaObject,
                }, typeof(IPCB_ClientDataHandler)),
                ["CreateListContainerImplementation"] = a => HostPcbPrimitives.ListContainer(typeof(ListContainer_intf.IListContainerImplementation)),
            }, (method, args) => method.Name.StartsWith("Create", StringComparison.Ordinal) && method.Name.EndsWith("Implementation", StringComparison.Ordinal)
                ? HostPcbBoard.HostImplementation(method.ReturnType, new Dictionary<String, Func<Object[], Object>>())
                : throw new NotImplementedException($"INativeImplementationFactory.{method.Name}"));
        }

        /// <summary>
        /// A new rule of the kind (RT_PCB.IPCB_Rule and its kind's interface, IPCB_&lt;kind&gt;Rule, Constraint or
        /// the kind's name), keeping what is set on it; its values start unset; a change needs no undo or redraw.
        /// </summary>
        public static IPCB_Rule NewRule(TRuleKind kind)
        {
            // The kind's eRule_ name: its other names (kr...) stand for the same value.
            var name = (Enum.GetNames(typeof(TRuleKind)).FirstOrDefault(n => n.StartsWith("eRule_", StringComparison.Ordinal) && Equals(Enum.Parse(typeof(TRuleKind), n), kind))
                ?? kind.ToString()).Substring("eRule_".Length);
            var kindInterface = new[] { name + "Rule", name + "Constraint", name }
                .Select(n => typeof(IPCB_Rule).Assembly.GetType("RT_PCB.IPCB_" + n))
                .FirstOrDefault(t => t != null && t.IsInterface && typeof(IPCB_Rule).IsAssignableFrom(t));
            var state = new Dictionary<String, Object> { ["RuleKind"] = kind, ["ObjectID"] = TObjectId.eRuleObject };
            return (IPCB_Rule)HostPcbDataModel.KeptState(typeof(IPCB_Rule), new Dictionary<String, Func<Object[], Object>>
            {
                ["BeginModify"] = a => null,
                ["EndModify"] = a => null,
            }, state,
                kindInterface == null ? Type.EmptyTypes : new[] { kindInterface });
        }

        /// <summary>
        /// A new via stitching or shielding union (RT_PCB.IPCB_ViaStitchingSU, IPCB_ViaShieldingSU), keeping what is set
        /// on it and its options; no options are stored, so reading them leaves them as they are; the objects added to
        /// a shielding are kept.
        /// </summary>
        private static IPCB_SmartUnionObject NewSmartUnion(TSmartUnionObjectType kind)
        {
            var objects = new List<IPCB_Primitive>();
            var members = new Dictionary<String, Func<Object[], Object>>
            {
                ["Import_FromOptionsReader"] = a => null,
                ["AddObject"] = a => { objects.Add((IPCB_Primitive)a[0]); return null; },
                ["GetState_ObjectCount"] = a => objects.Count,
                ["GetState_Objects"] = a => objects[(Int32)a[0]],
            };
            var (unionType, optionsType) = kind == TSmartUnionObjectType.eShieldingSmartUnion ? (typeof(IPCB_ViaShieldingSU), typeof(IPCB_ViaShieldingOptions))
                : kind == TSmartUnionObjectType.eViaStitchingSmartUnion ? (typeof(IPCB_ViaStitchingSU), typeof(IPCB_ViaStitchingOptions))
                : throw new NotImplementedException($"the host's {kind} union");
            var options = HostPcbDataModel.KeptState(optionsType, members, new Dictionary<String, Object>());
            return (IPCB_SmartUnionObject)HostPcbDataModel.KeptState(unionType, new Dictionary<String, Func<Object[], Object>>
            {
                ["GetState_Options"] = a => options,
            }, new Dictionary<String, Object>());
        }

        /// <summary>A command's parameters as the editor hands them on (RT_ParameterList.IParameterList, IWideParameterList).</summary>
        private static RT_ParameterList.IParameterList ParameterList(String parameters) => (RT_ParameterList.IParameterList)HostObject.Of(
            typeof(RT_ParameterList.IParameterList), new Dictionary<String, Func<Object[], Object>>(),
            (method, args) =>
            {
                if (method.Name != "GetState_Parameter")
                    throw new NotImplementedException($"IWideParameterList.{method.Name}");
                args[1] = Parameter(parameters, (String)args[0]);
                return args[1] != null;
            }, typeof(RT_ParameterList.IWideParameterList));

        /// <summary>A command's parameters: Name=Value pairs separated by '|'.</summary>
        private static String Parameter(String parameters, String name) => parameters.Split('|')
            .Select(p => p.Split(new[] { '=' }, 2))
            .FirstOrDefault(p => p.Length == 2 && String.Equals(p[0], name, StringComparison.OrdinalIgnoreCase))?[1];

        private Object Launch(String command, String parameters)
        {
            switch (command)
            {
                case "ReportNetlistStatus":
                    var board = CurrentBoard ?? throw new InvalidOperationException("no board is open");
                    tools.ReportNetlistStatus(board.Implementation, Parameter(parameters, "FileName") ?? Path.ChangeExtension(board.FileName, ".txt"), null);
                    return true;
                case "RemoveTearDropsOnSelected":
                    tools.RemoveTearDropsOnSelected((CurrentBoard ?? throw new InvalidOperationException("no board is open")).Implementation);
                    return true;
                case "ApplyViaShielding":
                    tools.ApplyViaShielding((CurrentBoard ?? throw new InvalidOperationException("no board is open")).Implementation, null, ParameterList(parameters));
                    return true;
                case "ExportMelmedexEDB":
                    return ExportMelmedexEdb(CurrentBoard ?? throw new InvalidOperationException("no board is open"), Parameter(parameters, "Converter"),
                        Parameter(parameters, "Settings"), Parameter(parameters, "File"));
                case "ImportMelmedexEDB":
                    return ImportMelmedexEdb(CurrentBoard ?? throw new InvalidOperationException("no board is open"), Parameter(parameters, "Converter"),
                        Parameter(parameters, "Settings"), Parameter(parameters, "File"));
                case "ApplyViaStitching":
                    tools.ApplyViaStitching((CurrentBoard ?? throw new InvalidOperationException("no board is open")).Implementation, null, ParameterList(parameters));
                    return true;
                default:
                    return false;
            }
        }
    }
}
