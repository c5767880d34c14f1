/*
 * Exposes comparison features to a host through a server module that also implements the
 * comparison-server interface as a set of factory methods. The host's client is stored once, at
 * construction, and reused. The Compare command and the schematic, PCB and three-way comparers
 * each wrap it in a fresh Contracts.Environment, while the changes applier, importer and geometry
 * converter receive it directly. Most other members return difference, list, geometry or primitive
 * objects, marshalled back as COM interfaces. IsFeatureSupported reports a fixed set of capability
 * names, and the board-based factories reject arguments that are not IPCB_Board.
 */
namespace TeldeZa.Server;

using Melnotro.Dxp.Interfaces;
using Serialization;
using Contracts;
using Contracts.Differences;
using Contracts.Implementation;
using global::TeldeZa.Server.Commands;
using global::Melnotro.Implementation.PcbObjectModel;
using global::Melnotro.Implementation.PcbObjectModel.Lists;
using System.Runtime.InteropServices;
using DXP;
using System.Text;
using Sch;
using Pcb;
using global::Melnotro.Edp.Interfaces;
//TMP using Infrastructure;
using PcbObjectModel;
using global::Melnotro.Dxp.Classes;
using global::Melnotro.ChangesApplier.Pcb.Appliers;
using RT_PCB;
using RT_ClientServerInterface;
//TMP using PcbObjectModel.Exceptions;

using Factory = global::Melnotro.Implementation.PcbObjectModel.Factory;
using DocumentChanges = global::TeldeZa.Contracts.Implementation.DocumentChanges;

/// <summary>
/// Implements the comparison-server interface directly, so a single instance acts both as the
/// registered server module and as the factory the host calls for comparers and model objects.
/// </summary>
public class ComparisonServerModule : ServerModule, RT_Comparison.Interfaces.ICMP_ComparisonServer
{
    public const string ServerName = "TeldeZa.Server";
    /// <summary>
    /// This is the command name bound to Compare in InitializeCommands.
    /// </summary>
    public const string CommandNameCompare = "Compare";

    /// <summary>
    /// Host client kept for the module's lifetime; the factory methods below pass it on or wrap it
    /// in an Environment.
    /// </summary>
    private readonly IClient client;

    public ComparisonServerModule(IClient client) : base(ServerName)
    {
        this.client = client;
    }

    /// <summary>
    /// Returns null for every kind and file name, so the module supplies no document instances of
    /// its own.
    /// </summary>
    protected override IServerDocument? NewDocumentInstance(string kind, string fileName)
    {
        return null;
    }

    protected override void InitializeCommands()
    {
        CommandLauncher.RegisterCommand(CommandNameCompare, Compare);
    }

    /// <summary>
    /// Parses the raw parameter text into ComparisonParameters and runs a CompareCommand
    /// synchronously. A null builder reaches FromString as a null string, and the view is not used.
    /// </summary>
    private void Compare(IServerDocumentView view, StringBuilder parameters)
    {
        try
        {
            var command = new CompareCommand(
                ComparisonParameters.FromString(parameters?.ToString()),
                new Contracts.Environment(client));

            command.Execute();
        }
        catch (Exception e)
        {
            // Only the message is logged, at fatal level. The bare throw then rethrows the same
            // exception with its original stack trace, so the host still sees the failure.
            SystemLogger.Fatal(e.Message);
            throw;
        }
    }

    /// <summary>
    /// Each COM-facing factory here returns its object marshalled as an interface pointer; this one
    /// builds the schematic comparer from a fresh Environment around the stored client.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_DocumentComparer CreateSCHComparer()
        => global::TeldeZa.Sch.Factory.CreateComparer(new Contracts.Environment(client));

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_DocumentComparer CreatePCBComparer()
    {
        // Unlike the schematic path, the PCB comparer also receives parameters whose output folder
        // is PCBCompareResults under the system temp path, the same folder on every call.
        var environment = new Contracts.Environment(client);
        var comparisonParameters = new ComparisonParameters
        {
            OutputPath = Path.Combine(Path.GetTempPath(), "PCBCompareResults")
        };

        // Creates the folder when it is absent, so the comparer is handed an existing path;
        // earlier contents of the folder are left in place.
        if (!Directory.Exists(comparisonParameters.OutputPath))
        {
            Directory.CreateDirectory(comparisonParameters.OutputPath);
        }

        return Pcb.Factory.CreateComparer(environment, comparisonParameters);
    }

    /// <summary>
    /// The applier gets the client directly, with a null logger.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_PCBChangesApplier CreatePCBChangesApplier() =>
        new BoardChangesApplier(client: this.client, logger: null);

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_ObjectModelComparer CreatePCBObjectModelComparer()
        => global::TeldeZa.PcbObjectModel.Factory.CreateComparer();

    /// <summary>
    /// The importer also takes the raw client rather than an Environment.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_PCBObjectModelImporter CreatePCBObjectModelImporter()
        => new global::Melnotro.Importer.PcbObjectModel.PCBObjectModelImporter(client);

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_PCBDocument CreatePCBObjectModelDocument()
        => Factory.CreatePCBDocument();

    /// <summary>
    /// These factories construct a new default instance on each call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_ChangesSerializer CreateChangesSerializer()
        => new SerializerImpl();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_ObjectDifference CreateObjectDifference()
        => new ObjectDifference();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_DocumentChanges CreateDocumentChanges()
        => new DocumentChanges();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_SimplePropertyDifference CreateSimplePropertyDifference()
        => new SimplePropertyDifference();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_ObjectPropertyDifference CreateObjectPropertyDifference()
        => new ObjectPropertyDifference();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_CollectionPropertyDifference CreateCollectionPropertyDifference()
        => new CollectionPropertyDifference();

    /// <summary>
    /// Each list factory likewise returns a new list instance per call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_ObjectList CreateObjectList() => new ObjectList();
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_InterfaceList CreateInterfaceList() => new InterfaceList();
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_StringList CreateStringList() => new StringList();
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_ObjectDifferenceList CreateObjectDifferenceList() => new ObjectDifferenceList();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_CollectionPropertyDifferenceList CreateCollectionPropertyDifferenceList() =>
        new CollectionPropertyDifferenceList();

    /// <summary>
    /// I1 marshals the result as a one-byte boolean, and the name arrives as a BSTR. Matching is
    /// exact and case-sensitive: "PCBCompare" returns true, "pcbcompare" returns false, and a null
    /// name falls to default and returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public bool IsFeatureSupported([In][MarshalAs(UnmanagedType.BStr)] string argFeatureName)
    {
        switch (argFeatureName)
        {
            case "SCHCompare":
            case "PCBCompare":
            case "PCBObjectModelCompare":
            case "PCBObjectModelCompareLayerStack":
            case "PCBApplyChangesLayerStack":
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// The primitive list comes from a direct constructor, while the geometry and primitive
    /// factories below delegate to the object-model Factory alias.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_PrimitiveList CreatePrimitiveList()
        => new CMP_PrimitiveList();
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_StackGeometry CreateStackGeometry()
        => Factory.CreateStackGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_PolygonGeometry CreatePolygonGeometry()
        => Factory.CreatePolygonGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_ContourGeometry CreateContourGeometry()
        => Factory.CreateContourGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_CurvedPolygonGeometry CreateCurvedPolygonGeometry()
        => Factory.CreateCurvedPolygonGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_CurvedContourGeometry CreateCurvedContourGeometry()
        => Factory.CreateCurvedContourGeometry();

    //Primitive Geometry
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_RoundedRectGeometry CreateRoundedRectGeometry()
        => Factory.CreateRoundedRectGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_RectGeometry CreateRectGeometry()
        => Factory.CreateRectGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_CircleGeometry CreateCircleGeometry()
        => Factory.CreateCircleGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_ArcGeometry CreateArcGeometry()
        => Factory.CreateArcGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_SegmentGeometry CreateSegmentGeometry()
        => Factory.CreateSegmentGeometry();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_Track CreateTrack()
        => Factory.CreateTrack();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_Arc CreateArc()
        => Factory.CreateArc();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_Fill CreateFill()
        => Factory.CreateFill();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_Region CreateRegion()
        => Factory.CreateRegion();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_PolygonPour CreatePolygonPour()
        => Factory.CreatePolygonPour();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_Via CreateVia()
        => Factory.CreateVia();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_Pad CreatePad()
        => Factory.CreatePad();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_Text CreateText()
        => Factory.CreateText();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_Component CreateComponent()
        => Factory.CreateComponent();

    //Object model complex objects
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_Net CreateNet() => Factory.CreateNet();

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_SubStack CreateSubstack() => Factory.CreateSubStack();

    /// <summary>
    /// The layer kind is forwarded unchanged to the object-model factory.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_Layer CreateLayer([In] RT_Comparison.Interfaces.TCMP_LayerKind argKind)
        => Factory.CreateLayer(argKind);

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_PCBObjectsSerializer CreatePCBObjectsSerializer()
        => Factory.CreatePCBObjectsSerializer();

    /// <summary>
    /// This is the only object-model Factory call that needs the host client, which it passes
    /// directly.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_PCBGeometryConverter CreatePCBGeometryConverter()
        => Factory.CreateGeometryConverter(this.client);

    /// <summary>
    /// The grouper comes from the PCB Factory, not the object-model alias, and needs no client.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_PCBChangesGrouper CreateChangesGrouper() =>
        Pcb.Factory.CreateChangesGrouper();

    /// <summary>
    /// The pattern test rejects null, and any object that does not implement IPCB_Board, with an
    /// ArgumentException before the finder is built.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_PCBObjectFinder CreatePCBObjectFinder([In][MarshalAs(UnmanagedType.Interface)] object argPCBBoard) =>
        argPCBBoard is not IPCB_Board board
            ? throw new ArgumentException("You need to pass valid IPCB_Board to search in")
            : Pcb.Factory.CreateObjectFinder(board);

    /// <summary>
    /// All three arguments must be IPCB_Board. The || chain stops at the first failure and throws;
    /// otherwise the bound boards are passed in base, mine, theirs order together with a fresh
    /// Environment.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_PCBThreeWayComparer CreatePCBThreeWayComparer([In][MarshalAs(UnmanagedType.Interface)] object argBasePCBBoard, [In][MarshalAs(UnmanagedType.Interface)] object argMinePCBBoard, [In][MarshalAs(UnmanagedType.Interface)] object argTheirsPCBBoard) =>
        argBasePCBBoard is not IPCB_Board baseBoard || argMinePCBBoard is not IPCB_Board mineBoard || argTheirsPCBBoard is not IPCB_Board theirsBoard
            ? throw new ArgumentException("You need to pass valid IPCB_Board objects to compare")
            : Pcb.Factory.CreateThreeWayComparer(new Contracts.Environment(this.client), baseBoard, mineBoard, theirsBoard);
}
