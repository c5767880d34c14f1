/*
 * Collects the differences a comparison reports into the manager's differences list and serves
 * them back by count and index. Every CreateDifferenceObject_ callback builds one EcoDifference
 * from the two compared objects and a TDifferenceKind fixed for that callback, then passes it to
 * AddDifference. GetDifferenceCount and GetDifference read that same list. The documents passed
 * with each call are never stored, and only ExtraMember also keeps the two parent objects.
 */
using Differences.Interfaces;
using RT_CommonInterfaces;
using RT_Workspace;

namespace TeldeZa.Contracts.Comparison.Differences;

/// <summary>
/// The comparison runner's callbacks: each difference it reports for an object pair is recorded,
/// in the order reported, with its kind (extra objects and members under the undefined kind, as
/// the call does not name it). The ECO actions, reports and hierarchical differences are not
/// taken on by this manager, as in the logical-changes report's manager.
/// </summary>
public partial class EcoDifferenceManager
{
    IntPtr IDifferenceManager.ObjectAdress()
    {
        throw new NotImplementedException("ObjectAdress");
    }

    string IDifferenceManager.GetConnective1Description()
    {
        throw new NotImplementedException("GetConnective1Description");
    }

    string IDifferenceManager.GetConnective2Description()
    {
        throw new NotImplementedException("GetConnective2Description");
    }

    /// <summary>
    /// Counts the same list that GetDifference indexes, so valid indexes run from zero to this
    /// count minus one.
    /// </summary>
    int IDifferenceManager.GetDifferenceCount()
    {
        return differences.Count;
    }

    /// <summary>
    /// The index goes straight to the list with no check here; for example, with three differences
    /// recorded, only 0, 1 and 2 are valid.
    /// </summary>
    IDifference IDifferenceManager.GetDifference(int index)
    {
        return differences[index];
    }

    bool IDifferenceManager.GetShowDifferences()
    {
        throw new NotImplementedException("GetShowDifferences");
    }

    void IDifferenceManager.SetShowDifferences(bool value)
    {
        throw new NotImplementedException("SetShowDifferences");
    }

    int IDifferenceManager.GetActionCount()
    {
        throw new NotImplementedException("GetActionCount");
    }

    void IDifferenceManager.SetActionTo(TSynchronizeDecision synchronizeDecision)
    {
        throw new NotImplementedException("SetActionTo");
    }

    bool IDifferenceManager.Action_CreateECOs()
    {
        throw new NotImplementedException("Action_CreateECOs");
    }

    bool IDifferenceManager.Action_PerformECOs(bool quiet)
    {
        throw new NotImplementedException("Action_PerformECOs");
    }

    string IDifferenceManager.GetState_TreeDescriptorString()
    {
        throw new NotImplementedException("GetState_TreeDescriptorString");
    }

    bool IDifferenceManager.DoEditProperties()
    {
        throw new NotImplementedException("DoEditProperties");
    }

    void IDifferenceManager.Action_ExploreDifferences()
    {
        throw new NotImplementedException("Action_ExploreDifferences");
    }

    void IDifferenceManager.GetDifferencesReport(IStrings strings)
    {
        throw new NotImplementedException("GetDifferencesReport");
    }

    /// <summary>
    /// Each property callback below records exactly one EcoDifference from the object pair.
    /// document1 and document2 are not stored, so the recorded difference holds only its kind and
    /// the two objects, and nothing in these callbacks checks for duplicates.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_NetName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_NetName, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Net colour is a separate kind from net name, so a net whose name and colour both differ
    /// yields two entries.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_NetColor(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_NetColor, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// The component callbacks from here to the library link each map to a kind of the same name,
    /// one kind per property; a component whose comment and footprint both differ yields two
    /// separate entries.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ComponentComment(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ComponentComment, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_ComponentLocation(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ComponentLocation, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_ComponentDesignator(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ComponentDesignator, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_ComponentFootprint(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ComponentFootprint, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_ComponentKind(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ComponentKind, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Design item ID differences keep their own kind and are not merged with the vault, item or
    /// revision GUID kinds below.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ComponentDesignItemID(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ComponentDesignItemID, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Recorded under eDifference_ConfigurableParameters, a kind whose name has no footprint part,
    /// so a filter on eDifference_ComponentFootprint alone does not catch it.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ConfigurableFootprintParameters(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ConfigurableParameters, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_ComponentDescription(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ComponentDescription, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// The vault, item and revision GUID callbacks each have their own kind, so a component whose
    /// item and revision GUIDs both differ yields two entries.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ComponentVaultGUID(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ComponentVaultGUID, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_ComponentItemGUID(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ComponentItemGUID, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_ComponentRevisionGUID(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ComponentRevisionGUID, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Library and managed library link differences are also kept apart by kind.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ComponentLibrary(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ComponentLibrary, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_ManagedComponentLibraryLink(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ManagedComponentLibraryLink, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Room definitions are recorded in the same shape as component differences, with the room
    /// objects stored as passed in.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_RoomDefinition(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_RoomDefinition, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Component, net, differential pair and channel class names each have their own kind, so the
    /// kind alone tells which sort of class differs.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ComponentClassName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ComponentClassName, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_NetClassName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_NetClassName, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_DifferentialPairClassName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_DifferentialPairClassName, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// The positive and negative nets of a differential pair are separate kinds, so a pair whose
    /// two nets both changed yields two entries.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_DifferentialPairPositiveNet(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_DifferentialPairPositiveNet, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_DifferentialPairNegativeNet(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_DifferentialPairNegativeNet, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_ChannelClassName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ChannelClassName, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_Rule(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_Rule, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Recorded under eDifference_ChangedSchematicObject, a kind name that differs from this
    /// callback's name.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_SchematicObject(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ChangedSchematicObject, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Recorded in the same way under eDifference_ChangedPcbObject.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_PcbObject(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ChangedPcbObject, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Recorded under eDifference_ChangedPinPackageLength.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_PinPackageLength(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ChangedPinPackageLength, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Recorded under eDifference_ClassClusterClassName.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ClassClusterName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ClassClusterClassName, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// The owner document and both documents are ignored. This is the only callback that passes the
    /// two parent objects on with the pair.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ExtraMember(IDocument ownerDocument, IDocument document1, IDocument document2, IDMObject objectInDocument1, IDMObject objectInDocument2, IDMObject parentOfObject1, IDMObject parentOfObject2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_Undefined, objectInDocument1, objectInDocument2, parentOfObject1, parentOfObject2));
    }

    /// <summary>
    /// Parameter value and parameter type are separate kinds, so a parameter whose value and type
    /// both changed yields two entries.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ParameterValue(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ParameterValue, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_ParameterType(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ParameterType, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// The system design module, pin and pin net name callbacks map to kinds prefixed with Changed;
    /// for example, module properties map to eDifference_ChangedSystemDesignModuleProperties.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_SystemDesignModuleProperties(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ChangedSystemDesignModuleProperties, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_SystemDesignModuleFileName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ChangedSystemDesignModuleFileName, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_SystemDesignPin(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ChangedSystemDesignPin, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Pin swaps keep the kind without the Changed prefix, eDifference_SystemDesignPinSwap.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_SystemDesignPinSwap(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_SystemDesignPinSwap, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// An extra pin in a net has its own kind rather than eDifference_Undefined, which the extra
    /// object callbacks use.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ExtraSystemDesignPinInNet(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ExtraSystemDesignPinInNet, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_SystemDesignPinNetName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ChangedSystemDesignPinNetName, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// The owner document is not used; only the pair is recorded, under the Changed functional
    /// block kind.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_SystemDesignFunctionalBlock(IDocument ownerDocument, IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ChangedSystemDesignFunctionalBlock, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Parent objects are received here, as they are for ExtraMember, but are not passed on: the
    /// entry holds only the pair, under the Extra functional block kind.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ExtraSystemDesignFunctionalBlock(IDocument ownerDocument, IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2, IDMObject parentOfObject1, IDMObject parentOfObject2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ExtraSystemDesignFunctionalBlock, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Connection properties map to eDifference_ChangedSystemDesignConnection; physical connection
    /// properties, next, map to eDifference_ChangedSystemDesignPhysicalConnection.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_SystemDesignConnectionProperties(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ChangedSystemDesignConnection, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_SystemDesignPhysicalConnectionProperties(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ChangedSystemDesignPhysicalConnection, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// The owner document is not kept, and no parent objects are recorded with the pair.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ExtraObject(IDocument ownerDocument, IDocument document1, IDocument document2, IDMObject objectInDocument1, IDMObject objectInDocument2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_Undefined, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// The owning hierarchical difference is not used, so this entry is stored flat beside the
    /// others, in the same way as ExtraObject.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ExtraObject_2(IDifference_HierarchicalObject ownerDifference, IDocument ownerDocument, IDocument document1, IDocument document2, IDMObject objectInDocument1, IDMObject objectInDocument2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_Undefined, objectInDocument1, objectInDocument2));
    }

    IDifference_HierarchicalPCBObject IDifferenceManager.CreateDifferenceObject_HierarchicalPCBObject(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        throw new NotImplementedException("CreateDifferenceObject_HierarchicalPCBObject");
    }

    IDifference_HierarchicalPCBObject IDifferenceManager.CreateDifferenceObject_HierarchicalPCBObject_2(IDifference_HierarchicalObject ownerDifference, IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        throw new NotImplementedException("CreateDifferenceObject_HierarchicalPCBObject_2");
    }

    IDifference_HierarchicalSCHObject IDifferenceManager.CreateDifferenceObject_HierarchicalSCHObject(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        throw new NotImplementedException("CreateDifferenceObject_HierarchicalSCHObject");
    }

    IDifference_HierarchicalSCHObject IDifferenceManager.CreateDifferenceObject_HierarchicalSCHObject_2(IDifference_HierarchicalObject ownerDifference, IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        throw new NotImplementedException("CreateDifferenceObject_HierarchicalSCHObject_2");
    }

    /// <summary>
    /// The changes collection is not read, so one entry stands for all of a component's changed
    /// parameters; for example, three changed parameters still give one
    /// eDifference_ComponentParameters entry.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ComponentParameters(IInterfaces changes, IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ComponentParameters, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Recorded under eDifference_ChangedPinPropagationDelay.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_PinPropagationDelay(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ChangedPinPropagationDelay, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// The clearance matrix yields one entry for each reported pair.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ClearancesMatrix(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ClearancesMatrix, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_PinPairName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_PinPairName, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// The x-prefixed signal class, net name and net class callbacks keep the x in their kinds, so
    /// they stay separate from eDifference_NetName and eDifference_NetClassName.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_xSignalClassName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_xSignalClassName, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_xNetName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_xNetName, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_xNetClassName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_xNetClassName, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_PinFunctions(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_PinFunctions, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// A dissolved reuse block and a changed reuse block item revision ID are separate kinds.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ReuseBlockDissolved(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ReuseBlockDissolved, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_ReuseBlockItemRevisionId(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ReuseBlockItemRevisionId, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_ComponentSimulationModel(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ComponentSimulationModel, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Recorded under eDifference_ChangeConstraintManagerData, whose name says Change rather than
    /// Changed.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ConstraintManagerData(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ChangeConstraintManagerData, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Extra constraint manager data has its own kind rather than eDifference_Undefined, and the
    /// owner document is not kept.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ExtraConstraintManagerData(IDocument ownerDocument, IDocument document1, IDocument document2, IDMObject objectInDocument1, IDMObject objectInDocument2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ExtraConstraintManagerData, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// The system design definition callbacks take an owner document that is not kept. Components
    /// and connections each have a changed kind and an Extra kind, while entries have only one
    /// kind.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_SystemDesignDefinitionComponent(IDocument ownerDocument, IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_SystemDesignDefinitionComponent, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_ExtraSystemDesignDefinitionComponent(IDocument ownerDocument, IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ExtraSystemDesignDefinitionComponent, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_SystemDesignDefinitionConnection(IDocument ownerDocument, IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_SystemDesignDefinitionConnection, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_ExtraSystemDesignDefinitionConnection(IDocument ownerDocument, IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_ExtraSystemDesignDefinitionConnection, objectInDocument1, objectInDocument2));
    }

    void IDifferenceManager.CreateDifferenceObject_SystemDesignDefinitionEntry(IDocument ownerDocument, IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_SystemDesignDefinitionEntry, objectInDocument1, objectInDocument2));
    }

    /// <summary>
    /// Recorded in the same way as the definition callbacks: the owner document is dropped and only
    /// the pair is kept.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_HarnessComponent(IDocument ownerDocument, IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        AddDifference(new EcoDifference(TDifferenceKind.eDifference_HarnessComponent, objectInDocument1, objectInDocument2));
    }
}
