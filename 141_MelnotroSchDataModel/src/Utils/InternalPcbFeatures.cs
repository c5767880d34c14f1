/*
 * Fixed IPCBFeatures answers for the schematic data model. Each flag getter returns a readonly
 * field initialised inline to false, and SimbeorVersion returns 0. No constructor or method writes
 * these fields, so every instance reports the same values.
 */
namespace Melnotro.Sch.DataModel.Utils;

using System;
using RT_ProductFeatures.Types;
using RT_ProductFeatureInterfaces;

public class InternalPcbFeatures : IPCBFeatures
{
    /// <summary>
    /// The fields are readonly and set only by their initialisers. To change what a getter reports,
    /// edit the initialiser here, since nothing else in the class can alter it.
    /// </summary>
    private readonly bool rigidFlexAdditionalLayers = false;
    private readonly bool gerberCompositeDialog = false;
    private readonly bool gerberCompositeDialogMirrorColumn = false;
    private readonly bool separateSolderMaskExpansion = false;
    private readonly bool polarGrid = false;
    private readonly bool gridManager = false;
    private readonly bool pcb3dMovie = false;
    private readonly bool padViaTemplates = false;
    private readonly bool polygonAutoNaming = false;
    private readonly bool padPinPkgLength = false;
    private readonly bool padElectricalType = false;
    private readonly bool mechanicalLayerTypes = false;
    private readonly bool objectsTransparencyConfig = false;
    private readonly bool timeBasedLengthTuning = false;
    private readonly bool padViaFullStack = false;
    private readonly bool keepoutRestrictions = false;
    private readonly bool padViaThermalConnection = false;
    private readonly bool rooms = false;
    private readonly bool useShelving = false;
    private readonly bool waivedViolations = false;
    private readonly bool coordinates = false;
    private readonly bool solderMaskExpansionFromHoleEdge = false;
    private readonly bool managed3DModels = false;
    private readonly bool polygonManager = false;
    private readonly bool extendedHoleTypes = false;
    private readonly bool modernBoardStackGenerator = false;
    private readonly bool improvedMergePanel = false;
    private readonly bool collaborativeEditingConnections = false;
    private readonly bool qRCodes = false;
    private readonly bool zAxisClearanceRule = false;
    private readonly bool footprintParameters = false;
    /// <summary>
    /// This is the only non-bool flag, and SimbeorVersion reports this 0.
    /// </summary>
    private readonly int simbeorVersion = 0;
    private readonly bool padPasteMaskOutputForVariants = false;
    private readonly bool useOpenCascade790 = false;

    #region IPCBFeatures Members
    /// <summary>
    /// Each flag getter returns its same-named field with no side effects, so repeated calls always
    /// agree.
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

    public IPCBTextFeatures GetTextFeatures()
    {
        throw new NotImplementedException();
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
        throw new NotImplementedException();
    }

    public bool PadViaThermalConnection()
    {
        return padViaThermalConnection;
    }

    public IPCB_IPP_UIFeatures IPP_UIFeatures()
    {
        throw new NotImplementedException();
    }

    public bool Rooms()
    {
        return rooms;
    }

    public string MechanicalLayerName(int layerNumber)
    {
        throw new NotImplementedException();
    }

    public bool UseShelving()
    {
        return useShelving;
    }

    public IPCBClassMemberKinds ClassMemberKinds()
    {
        throw new NotImplementedException();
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

    public THealthCheckMonitor_Mode HealthCheckMonitor()
    {
        throw new NotImplementedException();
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

    public int SimbeorVersion()
    {
        return simbeorVersion;
    }

    public bool Pad_PasteMask_OutputForVariants()
    {
        return padPasteMaskOutputForVariants;
    }

    public bool UseOpenCascade790()
    {
        return useOpenCascade790;
    }
    #endregion
}
