/*
 * Turns the difference callbacks of IDifferenceManager into entries in a ChangesReport and into
 * debug log lines. Added and removed objects, extra members, component property changes, net and
 * class name changes, parameter changes and schematic object changes each go to their own report
 * call. Six component property callbacks first check a case-insensitive ignore set, filled once
 * from ComparisonConfig when the object is built. Parameter value changes are compared for the
 * main value and then variant by variant. The project and connective pairs are only stored here
 * for callers to read back, and recording never uses them.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Report;
using TeldeZa.Helpers;
using TeldeZa.LogicalChangesReport;
using Differences.Interfaces;
using DMObjectInteraction.Interfaces;
using RT_CommonInterfaces;
using RT_Workspace;

namespace TeldeZa.Comparer;

/// <summary>
/// Each recording callback writes straight into the shared report and keeps no list of its own, so
/// the report given to the constructor is the only place results collect.
/// </summary>
internal class DifferenceManager : IDifferenceManager
{
    /// <summary>
    /// Every callback that records something writes here. The instance comes from the constructor
    /// and is never replaced, so each difference from this manager ends up in that one report.
    /// </summary>
    private readonly ChangesReport report;

    /// <summary>
    /// The two projects and two connectives are plain slots behind the getters and setters. No
    /// recording callback reads them, so setting them has no effect on what enters the report.
    /// </summary>
    private IProject project1;
    private IProject project2;
    private IDMObject connective1;
    private IDMObject connective2;

    /// <summary>
    /// Property names to skip, compared with StringComparer.OrdinalIgnoreCase, so a configured
    /// "designator" matches nameof(DmObjectProperty.Designator). Only the Comment, Description,
    /// Designator, DesignItemId, LibraryLink and Footprint callbacks check it. Net name and class
    /// name callbacks record regardless of its contents.
    /// </summary>
    private readonly HashSet<string> componentPropertiesToIgnore = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// A null config, or a config whose ComponentPropertiesToIgnore is null, leaves the ignore set
    /// empty, so every component property change is recorded.
    /// </summary>
    public DifferenceManager(ChangesReport report, ComparisonConfig config)
    {
        this.report = report;
        if (config?.ComponentPropertiesToIgnore is not null)
        {
            componentPropertiesToIgnore.AddRange(
                config.ComponentPropertiesToIgnore);
        }
    }

    /// <summary>
    /// The body is empty, so calling Clear leaves both the report entries and the stored projects
    /// and connectives unchanged.
    /// </summary>
    void IDifferenceManager.Clear()
    {
    }

    public IProject GetProject1()
    {
        return project1;
    }

    public IProject GetProject2()
    {
        return project2;
    }

    public void SetProject1(IProject value)
    {
        project1 = value;
    }

    public void SetProject2(IProject value)
    {
        project2 = value;
    }

    public IDMObject GetConnective1()
    {
        return connective1;
    }

    public IDMObject GetConnective2()
    {
        return connective2;
    }

    public void SetConnective1(IDMObject value)
    {
        connective1 = value;
    }

    public void SetConnective2(IDMObject value)
    {
        connective2 = value;
    }

    /// <summary>
    /// Handles an object found on only one side. When the object exists only in document 1, it is
    /// recorded as removed. When it exists only in document 2, it is recorded as added. When both
    /// are given, the first branch wins and it is recorded as removed. When both are null, the
    /// method throws before touching the report.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ExtraObject(IDocument ownerDocument, IDocument document1, IDocument document2, IDMObject objectInDocument1, IDMObject objectInDocument2)
    {
        if (objectInDocument1 is null && objectInDocument2 is null)
        {
            // The string argument is the exception's parameter name, so the message names this
            // method rather than either object argument.
            throw new ArgumentNullException("CreateDifferenceObject_ExtraObject");
        }

        if (objectInDocument1 is not null)
        {
            var removedObject = objectInDocument1;
            report.AddRemovedObject(removedObject);
            SystemLogger.Debug(
                $"RemovedObject: {removedObject.DM_ObjectKind()}, {removedObject.DM_LongDescriptorString()}, {removedObject.DM_OwnerDocumentName()}");
        }
        else
        {
            var addedObject = objectInDocument2;
            report.AddAddedObject(addedObject);
            SystemLogger.Debug(
                $"AddedObject: {addedObject.DM_ObjectKind()}, {addedObject.DM_LongDescriptorString()}, {addedObject.DM_OwnerDocumentName()}");
        }
    }

    /// <summary>
    /// The ignore check comes before any report call, so an ignored property leaves neither a
    /// report entry nor a log line. The log takes its kind and descriptor from the document 2
    /// object.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ComponentComment(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        if (componentPropertiesToIgnore.Contains(nameof(DmObjectProperty.Comment)))
        {
            return;
        }
        
        report.AddPropertyDifference(objectInDocument1, objectInDocument2, DmObjectProperty.Comment);
        var changedObject = objectInDocument2;
        SystemLogger.Debug($"ComponentCommentChanged: {changedObject.DM_ObjectKind()}, {changedObject.DM_LongDescriptorString()}");
    }

    void IDifferenceManager.CreateDifferenceObject_ComponentDescription(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        if (componentPropertiesToIgnore.Contains(nameof(DmObjectProperty.Description)))
        {
            return;
        }
        
        report.AddPropertyDifference(objectInDocument1, objectInDocument2, DmObjectProperty.Description);
        var changedObject = objectInDocument2;
        SystemLogger.Debug($"ComponentDescriptionChanged: {changedObject.DM_ObjectKind()}, {changedObject.DM_LongDescriptorString()}");
    }

    void IDifferenceManager.CreateDifferenceObject_ComponentDesignator(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        if (componentPropertiesToIgnore.Contains(nameof(DmObjectProperty.Designator)))
        {
            return;
        }
        
        report.AddPropertyDifference(objectInDocument1, objectInDocument2, DmObjectProperty.Designator);
        var changedObject = objectInDocument2;
        SystemLogger.Debug($"ComponentDesignatorChanged: {changedObject.DM_ObjectKind()}, {changedObject.DM_LongDescriptorString()}");
    }

    /// <summary>
    /// Same filter as the other component properties. Here the log line reads the design item id
    /// through IPartProperties rather than the generic descriptor.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ComponentDesignItemID(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        if (componentPropertiesToIgnore.Contains(nameof(DmObjectProperty.DesignItemId)))
        {
            return;
        }
        
        report.AddPropertyDifference(objectInDocument1, objectInDocument2, DmObjectProperty.DesignItemId);
        // The report entry is already added when this cast runs. If objectInDocument2 does not
        // implement IPartProperties, the InvalidCastException comes after the difference has been
        // recorded.
        var pp = (IPartProperties)objectInDocument2;
        SystemLogger.Debug($"ComponentDesignItemIdChanged: {pp.DM_DesignItemID()} [{pp.DM_ShortDescriptorString()}]");
    }

    void IDifferenceManager.CreateDifferenceObject_ManagedComponentLibraryLink(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        if (componentPropertiesToIgnore.Contains(nameof(DmObjectProperty.LibraryLink)))
        {
            return;
        }
        
        report.AddPropertyDifference(objectInDocument1, objectInDocument2, DmObjectProperty.LibraryLink);
        var pp = (IPartProperties)objectInDocument2;
        // The logged value is the document 2 side's library link, read through the same DiffHelper
        // lookup used for parameter values.
        SystemLogger.Debug("ManagedComponentLibraryLinkChanged: " + DiffHelper.GetPropertyValue(pp, DmObjectProperty.LibraryLink));
    }

    void IDifferenceManager.CreateDifferenceObject_ComponentFootprint(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        if (componentPropertiesToIgnore.Contains(nameof(DmObjectProperty.Footprint)))
        {
            return;
        }
        
        report.AddPropertyDifference(objectInDocument1, objectInDocument2, DmObjectProperty.Footprint);
        // This callback casts to IPart rather than IPartProperties, so the document 2 object must
        // implement IPart for the log line to be written.
        var pp = (IPart)objectInDocument2;
        SystemLogger.Debug("ComponentFootprintChanged: " + DiffHelper.GetPropertyValue(pp, DmObjectProperty.Footprint));
    }

    /// <summary>
    /// Each item in changes describes one reference/target parameter pair. A value change is
    /// checked twice: once on the main value and once per varied value. Any other modification kind
    /// is added as an item to the object pair's change entry.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ComponentParameters(IInterfaces changes, IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        // Fetched once before the loop and shared by every non-value change of this component. It
        // is not consulted for value changes, which go through AddPropertyDifference with both
        // parameters and both owning objects instead.
        var pairChanges = report.GetOrAddObjectChanges(objectInDocument1, objectInDocument2);
        for (int i = 0, max = changes.GetCount(); i < max; i++)
        {
            // The cast assumes every item in the list is an IComponentParametersChange. Any other
            // item type throws InvalidCastException partway through, leaving the earlier items
            // already recorded.
            var paramChanges = (IComponentParametersChange)changes.GetItem(i);
            var p1 = paramChanges.GetReferenceParameter();
            var p2 = paramChanges.GetTargetParameter();
            var modificationKind = paramChanges.GetModificationKind();
            if (modificationKind == TModificationKind.eModification_ChangeParameterValue)
            {
                // The main value is recorded only when the two sides differ by SameText. The
                // variant loop below still runs when the main values match, so a change confined
                // to one variant is still reported.
                if (!DiffHelper.GetPropertyValue(p1, DmObjectProperty.Value)
                        .SameText(DiffHelper.GetPropertyValue(p2, DmObjectProperty.Value)))
                {
                    report.AddPropertyDifference(p1, p2, objectInDocument1, objectInDocument2, DmObjectProperty.Value);

                    SystemLogger.Debug($"ComponentParameterValueChanged: {DiffHelper.GetDisplayText(objectInDocument2)} - {p1.DM_LongDescriptorString()}, {p2.DM_LongDescriptorString()}");
                }

                // The varied value lists are copied to arrays so they can be indexed by position.
                // Variants are paired by index, not by variant name.
                var variableValues1 = p1.GetVariedValueItems().ToArray();
                var variableValues2 = p2.GetVariedValueItems().ToArray();
                // The loop runs to the longer list, so surplus items on either side are compared
                // against null. Example: p1 has 2 varied values and p2 has 3, so length is 3. At j
                // = 2, valueItem1 is null, value1 is null, and value2 is the third item's value.
                // If SameText treats them as different, that variant is recorded.
                for (int j = 0, length = Math.Max(variableValues1.Length, variableValues2.Length); j < length; j++)
                {
                    var valueItem1 = variableValues1.Length > j ? variableValues1[j] : null;
                    var valueItem2 = variableValues2.Length > j ? variableValues2[j] : null;
                    var value1 = valueItem1?.DM_VariedValue();
                    var value2 = valueItem2?.DM_VariedValue();
                    if (!value1.SameText(value2))
                    {
                        // Prefers the target side's item for the variant name and falls back to
                        // the reference side. Since j is below the longer length, at least one of
                        // the two items exists here, so valueItem is never null.
                        var valueItem = valueItem2 ?? valueItem1;
                        // This overload carries the variant name and both raw values, so each
                        // differing variant becomes its own property difference on the parameter
                        // pair.
                        report.AddPropertyDifference(p1, p2, objectInDocument1, objectInDocument2, DmObjectProperty.Value,
                            valueItem.DM_VariantName(), value1, value2);

                        SystemLogger.Debug($"ComponentParameterValueChanged: {DiffHelper.GetDisplayText(objectInDocument2)} - {p1.DM_LongDescriptorString()}, {p2.DM_LongDescriptorString()};"
                            + $" VariantName={valueItem.DM_VariantName()}");
                    }
                }
            }
            else if (pairChanges != null)
            {
                // No entry when the object has no handle in its document: nothing is recorded.
                // The returned tuple carries the display text and the kind of change that the
                // report derived for this parameter pair.
                var tuple = pairChanges.AddItem(p1, p2);
                SystemLogger.Debug($"ComponentParametersChanged: {tuple.AnyObject.DM_ObjectKind()}, {tuple.DisplayText}, {tuple.ChangesKind}");
            }
        }
    }

    /// <summary>
    /// Not filtered by the ignore set: every net name change that reaches this callback is recorded
    /// under DmObjectProperty.NetName.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_NetName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        report.AddPropertyDifference(objectInDocument1, objectInDocument2, DmObjectProperty.NetName);
        var changedObject = objectInDocument2;
        SystemLogger.Debug($"NetNameChanged: {changedObject.DM_ObjectKind()}, {changedObject.DM_LongDescriptorString()}");
    }

    /// <summary>
    /// Records a member present under a parent on one side only. The report receives both parents
    /// and both members, either of which may be null. The log prefers the document 2 parent and
    /// member and falls back to document 1, so it shows whichever side exists.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ExtraMember(IDocument ownerDocument, IDocument document1, IDocument document2, IDMObject objectInDocument1, IDMObject objectInDocument2, IDMObject parentOfObject1, IDMObject parentOfObject2)
    {
        report.AddExtraMember(parentOfObject1, parentOfObject2, objectInDocument1, objectInDocument2);
        var parent = parentOfObject2 ?? parentOfObject1;
        var member = objectInDocument2 ?? objectInDocument1;
        SystemLogger.Debug($"ExtraMember: Parent - {parent.DM_ObjectKind()}, {parent.DM_LongDescriptorString()};"
            + $" Member - {member.DM_ObjectKind()}, {member.DM_LongDescriptorString()}");
    }

    /// <summary>
    /// The item GUID, kind, library, location, revision GUID and vault GUID callbacks have empty
    /// bodies, so these differences reach neither the report nor the log.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ComponentItemGUID(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_ComponentKind(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_ComponentLibrary(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_ComponentLocation(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_ComponentRevisionGUID(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_ComponentVaultGUID(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    /// <summary>
    /// A component class name change is stored as a plain Name property difference. The
    /// differential pair class and net class callbacks below do the same, so in the report these
    /// three differ only by the objects involved. The log prefix is what tells them apart.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ComponentClassName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        report.AddPropertyDifference(objectInDocument1, objectInDocument2, DmObjectProperty.Name);
        var changedObject = objectInDocument2;
        SystemLogger.Debug($"ComponentClassName: {changedObject.DM_ObjectKind()}, {changedObject.DM_LongDescriptorString()}");
    }

    void IDifferenceManager.CreateDifferenceObject_ChannelClassName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_ClassClusterName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_ConfigurableFootprintParameters(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_DifferentialPairClassName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        report.AddPropertyDifference(objectInDocument1, objectInDocument2, DmObjectProperty.Name);
        var changedObject = objectInDocument2;
        SystemLogger.Debug($"DifferentialPairClassName: {changedObject.DM_ObjectKind()}, {changedObject.DM_LongDescriptorString()}");
    }

    void IDifferenceManager.CreateDifferenceObject_DifferentialPairNegativeNet(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_DifferentialPairPositiveNet(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_ExtraObject_2(IDifference_HierarchicalObject ownerDifference, IDocument ownerDocument, IDocument document1, IDocument document2, IDMObject objectInDocument1, IDMObject objectInDocument2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_ExtraSystemDesignFunctionalBlock(IDocument ownerDocument, IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2, IDMObject parentOfObject1, IDMObject parentOfObject2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_ExtraSystemDesignPinInNet(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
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

    void IDifferenceManager.CreateDifferenceObject_NetClassName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        report.AddPropertyDifference(objectInDocument1, objectInDocument2, DmObjectProperty.Name);
        var changedObject = objectInDocument2;
        SystemLogger.Debug($"NetClassName: {changedObject.DM_ObjectKind()}, {changedObject.DM_LongDescriptorString()}");
    }

    void IDifferenceManager.CreateDifferenceObject_NetColor(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_ParameterType(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_ParameterValue(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_PcbObject(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_PinPackageLength(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_PinPropagationDelay(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    /// <summary>
    /// Declared public rather than as an explicit interface member, so it can be called on a
    /// DifferenceManager reference directly. Its body is empty, as are the other public
    /// CreateDifferenceObject members further down.
    /// </summary>
    public void CreateDifferenceObject_ComponentSimulationModel(IDMObject argObjectInDocument1, IDMObject argObjectInDocument2, IDocument argDocument1, IDocument argDocument2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_RoomDefinition(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_Rule(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    /// <summary>
    /// No property is named here. The report is asked for the pair's change entry and the result is
    /// discarded, so what gets recorded is whatever GetOrAddObjectChanges adds for the pair,
    /// followed by a log line taken from the document 2 object.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_SchematicObject(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
        report.GetOrAddObjectChanges(objectInDocument1, objectInDocument2);
        var changedObject = objectInDocument2;
        SystemLogger.Debug($"SchObjectChanged: {changedObject.DM_ObjectKind()}, {changedObject.DM_LongDescriptorString()}");
    }

    /// <summary>
    /// The system design callbacks from here through the pin swap have empty bodies, so connection,
    /// module, pin and functional block differences are neither recorded nor logged.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_SystemDesignConnectionProperties(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_SystemDesignFunctionalBlock(IDocument ownerDocument, IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_SystemDesignModuleFileName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_SystemDesignModuleProperties(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_SystemDesignPhysicalConnectionProperties(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_SystemDesignPin(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_SystemDesignPinNetName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_SystemDesignPinSwap(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    /// <summary>
    /// Clearance matrix, pin pair, x-signal and x-net, pin function and reuse block callbacks also
    /// have empty bodies. The only recording paths in this class are the callbacks above that call
    /// into the report.
    /// </summary>
    void IDifferenceManager.CreateDifferenceObject_ClearancesMatrix(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_PinPairName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_xSignalClassName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_xNetName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_xNetClassName(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_PinFunctions(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_ReuseBlockDissolved(IDMObject objectInDocument1, IDMObject objectInDocument2, IDocument document1, IDocument document2)
    {
    }

    void IDifferenceManager.CreateDifferenceObject_ReuseBlockItemRevisionId(IDMObject argObjectInDocument1, IDMObject argObjectInDocument2, IDocument argDocument1, IDocument argDocument2)
    {
    }

    /// <summary>
    /// Like the earlier public member, this and the following constraint manager, system design
    /// definition and harness callbacks can be called without going through the interface, and none
    /// of them adds to the report or the log.
    /// </summary>
    public void CreateDifferenceObject_ConstraintManagerData(IDMObject argObjectInDocument1, IDMObject argObjectInDocument2, IDocument argDocument1, IDocument argDocument2)
    {
    }

    public void CreateDifferenceObject_ExtraConstraintManagerData(IDocument argOwnerDocument, IDocument argDocument1, IDocument argDocument2, IDMObject argObjectInDocument1, IDMObject argObjectInDocument2)
    {
    }

    public void CreateDifferenceObject_SystemDesignDefinitionEntry(IDocument argOwnerDocument, IDMObject argObjectInDocument1, IDMObject argObjectInDocument2, IDocument argDocument1, IDocument argDocument2)
    {
    }

    public void CreateDifferenceObject_SystemDesignDefinitionComponent(IDocument argOwnerDocument, IDMObject argObjectInDocument1, IDMObject argObjectInDocument2, IDocument argDocument1, IDocument argDocument2)
    {
    }

    public void CreateDifferenceObject_ExtraSystemDesignDefinitionComponent(IDocument argOwnerDocument, IDMObject argObjectInDocument1, IDMObject argObjectInDocument2, IDocument argDocument1, IDocument argDocument2)
    {
    }

    public void CreateDifferenceObject_SystemDesignDefinitionConnection(IDocument argOwnerDocument, IDMObject argObjectInDocument1, IDMObject argObjectInDocument2, IDocument argDocument1, IDocument argDocument2)
    {
    }

    public void CreateDifferenceObject_ExtraSystemDesignDefinitionConnection(IDocument argOwnerDocument, IDMObject argObjectInDocument1, IDMObject argObjectInDocument2, IDocument argDocument1, IDocument argDocument2)
    {
    }

    public void CreateDifferenceObject_HarnessComponent(IDocument argOwnerDocument, IDMObject argObjectInDocument1, IDMObject argObjectInDocument2, IDocument argDocument1, IDocument argDocument2)
    {
    }

    bool IDifferenceManager.Action_CreateECOs()
    {
        throw new NotImplementedException();
    }

    void IDifferenceManager.Action_ExploreDifferences()
    {
        throw new NotImplementedException();
    }

    bool IDifferenceManager.Action_PerformECOs(bool quiet)
    {
        throw new NotImplementedException();
    }

    bool IDifferenceManager.DoEditProperties()
    {
        throw new NotImplementedException();
    }

    int IDifferenceManager.GetActionCount()
    {
        throw new NotImplementedException();
    }

    string IDifferenceManager.GetConnective1Description()
    {
        throw new NotImplementedException();
    }

    string IDifferenceManager.GetConnective2Description()
    {
        throw new NotImplementedException();
    }

    int IDifferenceManager.GetDifferenceCount()
    {
        throw new NotImplementedException();
    }

    IDifference IDifferenceManager.GetDifference(int index)
    {
        throw new NotImplementedException();
    }

    void IDifferenceManager.GetDifferencesReport(IStrings strings)
    {
        throw new NotImplementedException();
    }

    void IDifferenceManager.AddDifference(IDifference difference)
    {
        throw new NotImplementedException();
    }

    bool IDifferenceManager.GetShowDifferences()
    {
        throw new NotImplementedException();
    }

    string IDifferenceManager.GetState_TreeDescriptorString()
    {
        throw new NotImplementedException();
    }

    IntPtr IDifferenceManager.ObjectAdress()
    {
        throw new NotImplementedException();
    }

    void IDifferenceManager.SetActionTo(TSynchronizeDecision synchronizeDecision)
    {
        throw new NotImplementedException();
    }

    void IDifferenceManager.SetShowDifferences(bool value)
    {
        throw new NotImplementedException();
    }
}
