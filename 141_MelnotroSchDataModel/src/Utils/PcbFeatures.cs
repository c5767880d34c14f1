/*
 * Caches the PCB product feature switches so PCB code can query them through IPCBFeatures. The
 * constructor fetches the PCB feature set from EDP.GlobalVars.ProductFeatures once and copies each
 * answer into a readonly field. The getters then return those copies, so an existing instance does
 * not see later changes to the global feature set. MechanicalLayerName is the one method that goes
 * to the global feature set on each call. Construction and that method both throw
 * AccessViolationException when the feature set cannot be obtained.
 */
using RT_ProductFeatureInterfaces;
using RT_ProductFeatures.Types;

namespace Melnotro.Sch.DataModel.Utils;

/// <summary>
/// Instances do not change after construction; create a new one to pick up a different feature set.
/// </summary>
public class PcbFeatures : IPCBFeatures
{
    /// <summary>
    /// Each field holds the value its matching interface method returned at construction time, and
    /// each is set only in the constructor.
    /// </summary>
    private readonly IPCBClassMemberKinds classMemberKinds;
    private readonly bool collaborativeEditingConnections;
    private readonly bool coordinates;
    private readonly bool extendedHoleTypes;
    private readonly bool gerberCompositeDialog;
    private readonly bool gerberCompositeDialogMirrorColumn;
    /// <summary>
    /// These hold the nested feature objects returned at construction, not booleans.
    /// </summary>
    private readonly IPCBRoutingFeatures getRoutingFeatures;
    private readonly IPCBTextFeatures getTextFeatures;
    private readonly bool gridManager;
    private readonly THealthCheckMonitor_Mode healthCheckMonitor;
    private readonly bool improvedMergePanel;
    private readonly IPCB_IPP_UIFeatures ippUiFeatures;
    private readonly bool keepoutRestrictions;
    private readonly bool managed3DModels;
    private readonly bool mechanicalLayerTypes;
    private readonly bool modernBoardStackGenerator;
    private readonly bool objectsTransparencyConfig;
    private readonly bool padElectricalType;
    private readonly bool padPinPkgLength;
    private readonly bool padViaFullStack;
    private readonly bool padViaTemplates;
    private readonly bool padViaThermalConnection;
    private readonly bool pcb3dMovie;
    private readonly bool polarGrid;
    private readonly bool polygonAutoNaming;
    private readonly bool polygonManager;
    private readonly bool qRCodes;
    private readonly bool rigidFlexAdditionalLayers;
    private readonly bool rooms;
    private readonly bool separateSolderMaskExpansion;
    private readonly bool solderMaskExpansionFromHoleEdge;
    private readonly bool timeBasedLengthTuning;
    private readonly bool useShelving;
    private readonly bool waivedViolations;
    private readonly bool zAxisClearanceRule;
    private readonly bool footprintParameters;
    /// <summary>
    /// The one integer setting, copied as a plain number.
    /// </summary>
    private readonly int simbeorVersion;
    private readonly bool padPasteMaskOutputForVariants;
    private readonly bool useOpenCascade790;

    /// <summary>
    /// Must run after the global product features are available; otherwise construction throws and
    /// no instance exists.
    /// </summary>
    public PcbFeatures()
    {
        // The null-conditional operator makes a missing ProductFeatures and a null GetPCBFeatures
        // result end in the same failure below.
        var features = EDP.GlobalVars.ProductFeatures?.GetPCBFeatures();
        if (features != null)
        {
            // Each line asks the feature set once; a feature added to IPCBFeatures needs a field,
            // a line here and a getter.
            rigidFlexAdditionalLayers = features.RigidFlexAdditionalLayers();
            gerberCompositeDialog = features.GerberCompositeDialog();
            gerberCompositeDialogMirrorColumn = features.GerberCompositeDialogMirrorColumn();
            separateSolderMaskExpansion = features.SeparateSolderMaskExpansion();
            polarGrid = features.PolarGrid();
            gridManager = features.GridManager();
            pcb3dMovie = features.Pcb3dMovie();
            padViaTemplates = features.PadViaTemplates();
            polygonAutoNaming = features.PolygonAutoNaming();
            padPinPkgLength = features.PadPinPkgLength();
            padElectricalType = features.PadElectricalType();
            mechanicalLayerTypes = features.MechanicalLayerTypes();
            objectsTransparencyConfig = features.ObjectsTransparencyConfig();
            getTextFeatures = features.GetTextFeatures();
            timeBasedLengthTuning = features.TimeBasedLengthTuning();
            padViaFullStack = features.PadViaFullStack();
            keepoutRestrictions = features.KeepoutRestrictions();
            getRoutingFeatures = features.GetRoutingFeatures();
            padViaThermalConnection = features.PadViaThermalConnection();
            ippUiFeatures = features.IPP_UIFeatures();
            rooms = features.Rooms();
            useShelving = features.UseShelving();
            classMemberKinds = features.ClassMemberKinds();
            waivedViolations = features.WaivedViolations();
            coordinates = features.Coordinates();
            solderMaskExpansionFromHoleEdge = features.SolderMaskExpansionFromHoleEdge();
            managed3DModels = features.Managed3DModels();
            polygonManager = features.PolygonManager();
            extendedHoleTypes = features.ExtendedHoleTypes();
            healthCheckMonitor = features.HealthCheckMonitor();
            modernBoardStackGenerator = features.ModernBoardStackGenerator();
            improvedMergePanel = features.ImprovedMergePanel();
            collaborativeEditingConnections = features.CollaborativeEditingConnections();
            qRCodes = features.QRCodes();
            zAxisClearanceRule = features.ZAxisClearanceRule();
            footprintParameters = features.FootprintParameters();
            simbeorVersion = features.SimbeorVersion();
            padPasteMaskOutputForVariants = features.Pad_PasteMask_OutputForVariants();
            useOpenCascade790 = features.UseOpenCascade790();

            // Returning here is what skips the throw below on the success path.
            return;
        }

        // Reached only when no PCB feature set was available.
        throw new AccessViolationException("SystemFeatures initialization failed");
    }

    /// <summary>
    /// This getter, like the other plain getters below, returns the cached field and does not call
    /// into the global feature set.
    /// </summary>
    public bool RigidFlexAdditionalLayers()
    {
        return rigidFlexAdditionalLayers;
    }

    public bool GerberCompositeDialog()
    {
        return gerberCompositeDialog;
    }

    public bool GerberCompositeDialogMirrorColumn()
    {
        return gerberCompositeDialogMirrorColumn;
    }

    public bool SeparateSolderMaskExpansion()
    {
        return separateSolderMaskExpansion;
    }

    public bool PolarGrid()
    {
        return polarGrid;
    }

    public bool GridManager()
    {
        return gridManager;
    }

    public bool Pcb3dMovie()
    {
        return pcb3dMovie;
    }

    public bool PadViaTemplates()
    {
        return padViaTemplates;
    }

    public bool PolygonAutoNaming()
    {
        return polygonAutoNaming;
    }

    public bool PadPinPkgLength()
    {
        return padPinPkgLength;
    }

    public bool PadElectricalType()
    {
        return padElectricalType;
    }

    public bool MechanicalLayerTypes()
    {
        return mechanicalLayerTypes;
    }

    public bool ObjectsTransparencyConfig()
    {
        return objectsTransparencyConfig;
    }

    /// <summary>
    /// Returns the same text feature object on every call to this instance.
    /// </summary>
    public IPCBTextFeatures GetTextFeatures()
    {
        return getTextFeatures;
    }

    public bool TimeBasedLengthTuning()
    {
        return timeBasedLengthTuning;
    }

    public bool PadViaFullStack()
    {
        return padViaFullStack;
    }

    public bool KeepoutRestrictions()
    {
        return keepoutRestrictions;
    }

    public IPCBRoutingFeatures GetRoutingFeatures()
    {
        return getRoutingFeatures;
    }

    public bool PadViaThermalConnection()
    {
        return padViaThermalConnection;
    }

    /// <summary>
    /// Like the other object-valued getters, returns the reference captured in the constructor.
    /// </summary>
    public IPCB_IPP_UIFeatures IPP_UIFeatures()
    {
        return ippUiFeatures;
    }

    public bool Rooms()
    {
        return rooms;
    }

    /// <summary>
    /// Not cached: the result depends on the layer number, so the global feature set is queried on
    /// every call.
    /// </summary>
    public string MechanicalLayerName(int layerNumber)
    {
        var features = EDP.GlobalVars.ProductFeatures?.GetPCBFeatures();
        if (features != null)
        {
            return features.MechanicalLayerName(layerNumber);
        }

        // Same failure as the constructor, so this call can throw even on an instance that was
        // built successfully, if the global features are no longer available.
        throw new AccessViolationException("SystemFeatures initialization failed");
    }

    public bool UseShelving()
    {
        return useShelving;
    }

    public IPCBClassMemberKinds ClassMemberKinds()
    {
        return classMemberKinds;
    }

    public bool WaivedViolations()
    {
        return waivedViolations;
    }

    public bool Coordinates()
    {
        return coordinates;
    }

    public bool SolderMaskExpansionFromHoleEdge()
    {
        return solderMaskExpansionFromHoleEdge;
    }

    public bool Managed3DModels()
    {
        return managed3DModels;
    }

    public bool PolygonManager()
    {
        return polygonManager;
    }

    public bool ExtendedHoleTypes()
    {
        return extendedHoleTypes;
    }

    /// <summary>
    /// Returns an enum mode rather than an on/off flag.
    /// </summary>
    public THealthCheckMonitor_Mode HealthCheckMonitor()
    {
        return healthCheckMonitor;
    }

    public bool ModernBoardStackGenerator()
    {
        return modernBoardStackGenerator;
    }

    public bool ImprovedMergePanel()
    {
        return improvedMergePanel;
    }

    public bool CollaborativeEditingConnections()
    {
        return collaborativeEditingConnections;
    }

    public bool QRCodes()
    {
        return qRCodes;
    }

    public bool ZAxisClearanceRule()
    {
        return zAxisClearanceRule;
    }

    public bool FootprintParameters()
    {
        return footprintParameters;
    }

    /// <summary>
    /// Returns whatever number the feature set reported; no range check is made here.
    /// </summary>
    public int SimbeorVersion()
    {
        return simbeorVersion;
    }

    public bool Pad_PasteMask_OutputForVariants()
    {
        return padPasteMaskOutputForVariants;
    }

    /// <summary>
    /// Last of the cached getters; each one returns the value captured by the constructor.
    /// </summary>
    public bool UseOpenCascade790()
    {
        return useOpenCascade790;
    }
}
