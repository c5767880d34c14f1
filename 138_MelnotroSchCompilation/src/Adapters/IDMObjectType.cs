namespace Melnotro.Sch.Compilation.Adapters;

/// <summary>
/// Defines names for objects that are going to be stored in Integrated Data Model (IDM).
/// Item eLast serves as fence since it allows introducing new items by adding names between last and eLast items.
/// </summary>
public enum IDMObjectType
{
    /// <summary>
    /// Values are implicit ordinals counted from 0: eBlanket is 0, eSystemPin is 59 and eLast is
    /// 60.
    /// </summary>
    eBlanket,
    eBus,
    eChannelClass,
    eClassCluster,
    eClearancesMatrix,
    eClearancesMatrixRule,
    eClearancesMatrixScope,
    eComponentClass,
    eCrossSheet,
    eDifferentialPair,
    eDifferentialPairClass,
    eDirective,
    eDocument,
    eFunction,
    eHarnessConnector,
    eHarnessEntry,
    eImplementation,
    eInterface,
    eLabel,
    eLine,
    eNet,
    eNetClass,
    eNote,
    eParameter,
    ePart,
    ePin,
    ePinPair,
    ePort,
    ePowerObject,
    eReuseBlock,
    eReuseBlocks,
    eReuseComponent,
    eReuseNet,
    eRoom,
    eRule,
    eSheetEntry,
    eSheetSymbol,
    eSignal,
    eSignalLink,
    eSignalManager,
    eSignalNodeCrossSheet,
    eSignalNodeDirective,
    eSignalNodeHarnessEntry,
    eSignalNodeLabel,
    eSignalNodePin,
    eSignalNodePort,
    eSignalNodePowerObject,
    eSignalNodeSheetEntry,
    eSubNet,
    eTextFrame,
    eViolation,
    exNet,
    exNetClass,
    exSignalClass,
    /// <summary>
    /// Add new names just before eLast, because inserting one earlier renumbers every member after
    /// it.
    /// </summary>
    eConstraintManagerData,
    eSystemFunction,
    eSystemHardwareComponent,
    eSystemSoftwareComponent,
    eSystemPort,
    eSystemPin,
    /// <summary>
    /// eLast is not an object kind; its value equals the number of kinds before it.
    /// </summary>
    eLast,
}
