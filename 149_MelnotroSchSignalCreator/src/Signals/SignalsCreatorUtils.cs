/*
 * Names nets, buses and harness signals, and gathers the schematic objects that feed that naming.
 * The SignalsCreator supplies project options, hierarchies, schematics and the local-power lookup.
 * ShouldBeNewSignalName and IsBetterOptionAsFullName decide which candidate name wins for a
 * signal. GetSignalFullName builds the displayed full name from the winner, adding channel
 * designators, a sheet number, and diff-pair and bus suffixes. CollectObjectsToProcess expands
 * same-named objects across every hierarchy path they should join, filtering power objects by
 * their mapped names. IsConnectedObjectNameCorrect checks that a label fits its connection kind
 * and hands mismatched objects back to the creator.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.ProjectUtils;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Extensions;
using Melnotro.Sch.SignalCreator.Utils;
using RT_Workspace;


namespace Melnotro.Sch.SignalCreator.Signals;

/// <summary>
/// Holds no mutable state of its own. Every instance method reads its options and lookups through
/// the SignalsCreator given at construction.
/// </summary>
public class SignalsCreatorUtils
{
    /// <summary>
    /// Passed to most SignalFullNameInfo results. The pin-sourced branch passes
    /// signalsCreator.Annotations instead.
    /// </summary>
    private readonly Annotations annotations;
    private readonly SignalsCreator signalsCreator;
    /// <summary>
    /// Splits a diff-pair suffix off a name before channel designators are added.
    /// </summary>
    private readonly DifferentialPairNameResolver differentialPairNameResolver;

    public SignalsCreatorUtils(SignalsCreator signalsCreator, DifferentialPairNameResolver differentialPairNameResolver, Annotations annotations)
    {
        this.signalsCreator = signalsCreator;
        this.differentialPairNameResolver = differentialPairNameResolver;
        this.annotations = annotations;
    }

    /// <summary>
    /// Seeds a signal with an empty name and the lowest object priority. ShouldBeNewSignalName
    /// treats an empty current name as always replaceable, so the first non-blank candidate wins
    /// over this seed.
    /// </summary>
    public static SignalNameInfo GetDefaultSignalNameInfo(NamingFunctionsProvider namingFunctionsProvider, CoreObject? initSourceObject, HierarchyPath initHierarchyPath)
    {
        var signalName = initSourceObject == null ? SignalName.Empty : SignalName.EmptyWith(initSourceObject);
        var priorities = new SignalNamerPriorities(namingFunctionsProvider.LowestPossibleObjectPriority, initHierarchyPath);
        return new SignalNameInfo(signalName, priorities);
    }

    /// <summary>
    /// Returns true if the passed bus signal index is either in the signal index range or is a special hyphen sign
    /// (used for instance for busses in template): in that case signal index is -1.
    /// </summary>
    public static bool IsSpecialBusIndex(int signalIdx) => signalIdx < 0;

    /// <summary>
    /// Harness takes precedence over bus: when both a bus index and a harness path are given, the
    /// result is eSignalHarness. eNet is returned only when both are null.
    /// </summary>
    public static ConnectionType GetConnectionType(int? busSignalIndex, HarnessEntriesPath? harnessEntriesPath)
    {
        if(busSignalIndex == null && harnessEntriesPath == null)
        {
            return ConnectionType.eNet;
        }

        if(harnessEntriesPath != null)
        {
            return ConnectionType.eSignalHarness;
        }

        return ConnectionType.eBus;
    }

    /// <summary>
    /// Parses the raw name text through BusSignals.Create each call, so the kind reflects the
    /// name's own bus syntax.
    /// </summary>
    public static Rt_Util.TBusKind GetBusSignalKind(SignalName signalName)
    {
        var signals = BusSignals.Create(signalName.Value);
        return signals.BusKind;
    }

    /// <summary>
    /// Returns the part of the full name that precedes the bus bits, keeping any hierarchy or
    /// channel decoration the full name adds. For example, with value "sig[7..0]", prefix part
    /// "sig[" and full name "A_sig[7..0]", the value occurs once at index 2, so the result is
    /// "A_sig[".
    /// </summary>
    public static string GetBusSignalPrefix(SignalsCreatorUtils utils,
                                            SignalNameInfo signalNameInfo, string signalFullName)
    {
        SignalName signalName = signalNameInfo.SignalName;
        if (!signalName.HasSignalNamePrefixPart())
        {
            return string.Empty;
        }

        string signalNamePrefixPart = signalName.GetSignalNamePrefixPart();
        // The search ignores case because the full name may differ from the stored value only in
        // letter case.
        int posInFullName = signalFullName.IndexOf(signalName.Value, StringComparison.OrdinalIgnoreCase);
        if (posInFullName == -1)
        {
            // When the value does not appear in the full name at all, only the name's own prefix
            // part can be returned.
            return signalNamePrefixPart;
        }

        if (posInFullName == signalFullName.LastIndexOf(signalName.Value, StringComparison.OrdinalIgnoreCase))
        {
            // Most commonly there is no suffix in full name i.e. sig[7..0], so prefix is sig[
            return signalFullName.SubstringFromPool(0, posInFullName + signalNamePrefixPart.Length);
        }

        // When all the digits in original signal index are the same, like sig[8..22] the last occurrence of signal-bits group
        // could be not in the signal name, that's why another way is applied: substituting name without the last occurrence to another string
        string anotherString = Guid.NewGuid().ToString();
        var newSignalName = new SignalName(signalNamePrefixPart + anotherString, signalName.SourceObject,
            signalName.SourceConnectionLinkId, false);
        string newSignalFullName = utils.GetSignalFullNameAsString(newSignalName,
            signalNameInfo.SignalNamerPriorities);
        int posInNewSignalFullName = newSignalFullName.IndexOf(anotherString, StringComparison.OrdinalIgnoreCase);
        return newSignalFullName.SubstringFromPool(0, posInNewSignalFullName);
    }

    /// <summary>
    /// Returns true if signal name(additional condition is difference in hierarchy paths) is correct and better than the last one
    /// </summary>
    public bool ShouldBeNewSignalName(SignalName tempSignalName, SignalName currSignalName,
                                      SignalNamerPriorities tempSignalNamerPriorities, SignalNamerPriorities currSignalNamerPriorities,
                                      out int comparisonResult)
    {
        // A blank candidate can never replace anything, even a blank current name.
        if (string.IsNullOrWhiteSpace(tempSignalName.Value))
        {
            comparisonResult = 1;
            return false;
        }

        if (string.IsNullOrWhiteSpace(currSignalName.Value) ||
            tempSignalNamerPriorities.ObjectPriority > currSignalNamerPriorities.ObjectPriority)
        {
            comparisonResult = -1;
            return true;
        }

        if (tempSignalNamerPriorities.ObjectPriority != currSignalNamerPriorities.ObjectPriority)
        {
            comparisonResult = 1;
            return false;
        }

        // Alpha-numeric comparing helps to distinguish the cases like VCC1 < VCCIO and G10 < G9. G < V for standard compare.
        comparisonResult = AlphaNumericComparatorFast.CompareStr(tempSignalName.Value, currSignalName.Value);
        if (comparisonResult == 0)
        {
            // in case of equality of alpha-numeric strings like 'n_1 n_01' we want to retrieve a insensitive case more important than sensitive one
            comparisonResult = -string.CompareOrdinal(tempSignalName.Value, currSignalName.Value);
        }

        // Without the higher-level-names option, hierarchy priority is ignored. Equal names then
        // fall through to the full-name tie-break, which overwrites comparisonResult.
        if (!signalsCreator.ProjectOptions.HigherLevelNamesTakePriority)
        {
            return comparisonResult < 0 ||
                   (comparisonResult == 0 &&
                    IsBetterOptionAsFullName(tempSignalName, currSignalName,
                                             tempSignalNamerPriorities, currSignalNamerPriorities,
                                             out comparisonResult));
        }

        // With the option set, hierarchy priority outranks the name text, but only after object
        // priority was already found equal.
        if (tempSignalNamerPriorities.HierarchyPriority > currSignalNamerPriorities.HierarchyPriority)
        {
            comparisonResult = -1;
            return true;
        }

        if (tempSignalNamerPriorities.HierarchyPriority != currSignalNamerPriorities.HierarchyPriority)
        {
            comparisonResult = 1;
            return false;
        }

        return comparisonResult < 0 ||
               (comparisonResult == 0 &&
                IsBetterOptionAsFullName(tempSignalName, currSignalName,
                                         tempSignalNamerPriorities, currSignalNamerPriorities, out comparisonResult));
    }

    /// <summary>
    /// A tie-break for names with equal text. It prefers the source that is not in a multi-path
    /// schematic, then the shorter multi-channel tail, then the alphanumerically smaller full name.
    /// It sets comparisonResult with the same sign convention as its caller.
    /// </summary>
    private bool IsBetterOptionAsFullName(SignalName tempSignalName, SignalName currSignalName,
                                          SignalNamerPriorities tempSignalNamerPriorities, SignalNamerPriorities currSignalNamerPriorities,
                                          out int comparisonResult)
    {
        var tempSourceSchematic = signalsCreator.GetSchematic(tempSignalName.SourceObject.GetSchematicId());
        var currSourceSchematic = signalsCreator.GetSchematic(currSignalName.SourceObject.GetSchematicId());
        // Same schematic and same hierarchy path means both candidates name the same place, so the
        // current one is kept.
        if (tempSourceSchematic == currSourceSchematic &&
            tempSignalNamerPriorities.HierarchyPath.Equals(currSignalNamerPriorities.HierarchyPath))
        {
            comparisonResult = 1;
            return false;
        }

        var hierarchies = signalsCreator.Hierarchies;
        bool isTempInMultiPath = hierarchies.IsSchematicInMultiPath(tempSourceSchematic.Id);
        // If the current source sits in a schematic with only one path, it is kept regardless of
        // the candidate.
        if (!hierarchies.IsSchematicInMultiPath(currSourceSchematic.Id))
        {
            comparisonResult = 1;
            return false;
        }

        // Here the current source is multi-path but the candidate is not, so the candidate's
        // single-path name is preferred.
        if (!isTempInMultiPath)
        {
            comparisonResult = -1;
            return true;
        }

        var projectOptions = signalsCreator.ProjectOptions;
        // Under these two naming styles the channel tail is not compared. The full decorated names
        // decide alphabetically.
        if (projectOptions.ChannelRoomNamingStyle == TChannelRoomNamingStyle.E_UniqueItemId ||
            projectOptions.ChannelRoomNamingStyle == TChannelRoomNamingStyle.eChannelRoomNamingStyle_FlatNumericWithNames)
        {
            comparisonResult = AlphaNumericComparatorFast.CompareStr(
                GetSignalFullNameAsString(tempSignalName, tempSignalNamerPriorities),
                GetSignalFullNameAsString(currSignalName, currSignalNamerPriorities));
            return comparisonResult < 0;
        }

        var structure = signalsCreator.Structure;
        // Multi-channel tail length is the path length minus the index where the multi-channel
        // part starts. For example, a path of length 3 starting its multi-channel part at 1 gives
        // 2. A path of length 3 starting at 2 gives 1, and that shorter tail wins.
        int tempMulChannelPartLength = tempSignalNamerPriorities.HierarchyPath.Length -
                                       ConnectionSignalUtils.DefineBeginningOfMultiChannelIndex(
                                           tempSignalNamerPriorities.HierarchyPath.GetIdsPath(),
                                           hierarchies, structure);
        int currMulChannelPartLength = currSignalNamerPriorities.HierarchyPath.Length -
                                       ConnectionSignalUtils.DefineBeginningOfMultiChannelIndex(
                                           currSignalNamerPriorities.HierarchyPath.GetIdsPath(),
                                           hierarchies, structure);
        if (tempMulChannelPartLength < currMulChannelPartLength)
        {
            comparisonResult = -1;
            return true;
        }

        if (tempMulChannelPartLength == currMulChannelPartLength)
        {
            comparisonResult = AlphaNumericComparatorFast.CompareStr(
                GetSignalFullNameAsString(tempSignalName, tempSignalNamerPriorities),
                GetSignalFullNameAsString(currSignalName, currSignalNamerPriorities));

            return comparisonResult < 0;
        }

        // A longer multi-channel tail loses.
        comparisonResult = 1;
        return false;
    }

    /// <summary>
    /// Takes signal name and namer priorities and returns full name as a string
    /// </summary>
    public string GetSignalFullNameAsString(SignalName signalName, SignalNamerPriorities signalNamerPriorities)
    {
        var fullNameInfo = GetSignalFullName(signalName, signalNamerPriorities);
        return fullNameInfo.FullName;
    }

    public SignalFullNameInfo GetSignalFullName(SignalNameInfo signalNameInfo)
    {
        return GetSignalFullName(signalNameInfo.SignalName, signalNameInfo.SignalNamerPriorities);
    }

    public SignalFullNameInfo GetSignalFullName(SignalName signalName, SignalNamerPriorities signalNamerPriorities)
    {
        string name = signalName.Value;
        var sourceObject = signalName.SourceObject;
        string channelDesignatorFormat = signalsCreator.ProjectOptions.GetChannelDesignatorFormatOrDefault();

        if (signalName.IsAutogenerated)
        {
            return new SignalFullNameInfo(name, sourceObject, channelDesignatorFormat, annotations,
                                          hasAutogeneratedFullName: true);
        }

        if (string.IsNullOrWhiteSpace(name))
        {
            return GetSignalFullNameWhenNameIsEmpty(sourceObject, channelDesignatorFormat, signalNamerPriorities);
        }

        // Hidden pins skip this branch and are named like ordinary text sources below.
        if (sourceObject is Pin pin && !pin.IsHidden())
        {
            return GetSignalFullNameWhenNameComesFromPin(pin, channelDesignatorFormat, signalNamerPriorities);
        }

        // The bus suffix is removed first, so the diff-pair resolver sees the name without its bus
        // bits.
        string signalSuffix = ObtainBusSignalSuffixFromName(ref name, signalName);
        string diffPairSuffix = ObtainDiffPairSuffixFromName(ref name);

        // In global-ports mode, a power object or hidden pin whose name is not local to its
        // schematic is one net across the design. It therefore gets no channel designator or sheet
        // number. The local lookup uses the unstripped signalName.Value.
        if ((sourceObject.OwnerObject is PowerObject || sourceObject is HiddenPin) &&
            signalsCreator.HierarchyModeForCompile == TFlattenMode.eFlatten_Hierarchical_GlobalPorts &&
            !signalsCreator.LocalPowerObjectsCollector.IsLocal(signalName.Value, sourceObject.GetSchematicId()))
        {
            return new SignalFullNameInfo(name, sourceObject, channelDesignatorFormat, diffPairSuffix, signalSuffix,
                                          annotations, hasAutogeneratedFullName: false);
        }

        var hierarchyPath = signalNamerPriorities.HierarchyPath;
        bool needsMultiChannelName = ConnectionSignalUtils.NeedsMultiChannelName(sourceObject, hierarchyPath,
            signalsCreator.Hierarchies, false, false);

        if (!needsMultiChannelName)
        {
            // Sheet numbers are only considered for names that need no channel designator. When
            // used, the number is appended as "_" plus the number.
            if (!ShouldSheetNumberBeUsed(sourceObject, hierarchyPath, out string sheetNumberToUse))
            {
                return new SignalFullNameInfo(name, sourceObject, channelDesignatorFormat, diffPairSuffix, signalSuffix,
                                              annotations, hasAutogeneratedFullName: false);
            }

            return new SignalFullNameInfo(name, sourceObject, null, channelDesignatorFormat, "_" + sheetNumberToUse,
                                          diffPairSuffix, signalSuffix, string.Empty, annotations, hasAutogeneratedFullName: false,
                                          hasPinSource: false);
        }

        var channelDesignatorKeywords = ConnectionSignalUtils.GetChannelDesignatorKeywords(
            signalSuffix.Length == 0 ? name : name + diffPairSuffix + signalSuffix,
            sourceObject.GetSchematicId(), hierarchyPath, signalsCreator.Hierarchies);

        return new SignalFullNameInfo(name, sourceObject, channelDesignatorKeywords, channelDesignatorFormat,
                                      string.Empty, diffPairSuffix, signalSuffix, string.Empty, annotations,
                                      hasAutogeneratedFullName: false, hasPinSource: false);
    }

    /// <summary>
    /// Even with no name text, a multi-channel source still gets channel designator keywords, so
    /// instances of the same unnamed net stay distinguishable.
    /// </summary>
    private SignalFullNameInfo GetSignalFullNameWhenNameIsEmpty(CoreObject sourceObject, string channelDesignatorFormat, SignalNamerPriorities signalNamerPriorities)
    {
        var hierarchyPath = signalNamerPriorities.HierarchyPath;

        if (!ConnectionSignalUtils.NeedsMultiChannelName(sourceObject, hierarchyPath, signalsCreator.Hierarchies, false, false))
        {
            return new SignalFullNameInfo(string.Empty, sourceObject, channelDesignatorFormat, annotations,
                                          hasAutogeneratedFullName: false);
        }

        var channelDesignatorKeywords = ConnectionSignalUtils.GetChannelDesignatorKeywords(string.Empty,
                                            sourceObject.GetSchematicId(), hierarchyPath, signalsCreator.Hierarchies);
        return new SignalFullNameInfo(string.Empty, sourceObject,
                                      channelDesignatorKeywords, channelDesignatorFormat, string.Empty, string.Empty, string.Empty, string.Empty,
                                      annotations, hasAutogeneratedFullName: false, hasPinSource: false);
    }

    private SignalFullNameInfo GetSignalFullNameWhenNameComesFromPin(Pin pin, string channelDesignatorFormat, SignalNamerPriorities signalNamerPriorities)
    {
        var hierarchyPath = signalNamerPriorities.HierarchyPath;
        // The pin's name is the raw designator of its owning part. The two out flags feed the
        // multi-channel decision, since a designator taken by unique id or as a shared part item
        // id changes whether channel decoration is needed.
        string name = ConnectionSignalUtils.GetRawPhysicalDesignator(
                          pin.OwnerObject, hierarchyPath, signalsCreator.ProjectOptions,
                          signalsCreator.Project, signalsCreator.Hierarchies, signalsCreator.Annotations,
                          signalsCreator.OrigProjectProvider, out bool rawDesignatorByUid, out bool rawAsSharedPartItemId);

        bool needsMultiChannelName = ConnectionSignalUtils.NeedsMultiChannelName(pin, hierarchyPath,
                                         signalsCreator.Hierarchies, rawDesignatorByUid, rawAsSharedPartItemId);
        if (!needsMultiChannelName)
        {
            return new SignalFullNameInfo(name, pin, null, channelDesignatorFormat, string.Empty, string.Empty, string.Empty,
                                          pin.Designator, signalsCreator.Annotations, hasAutogeneratedFullName: false, hasPinSource: true);
        }

        var channelDesignatorKeywords = ConnectionSignalUtils.GetChannelDesignatorKeywords(name,
                                            pin.GetSchematicId(), hierarchyPath, signalsCreator.Hierarchies);
        return new SignalFullNameInfo(name, pin, channelDesignatorKeywords, channelDesignatorFormat, string.Empty, string.Empty, string.Empty,
                                      pin.Designator, signalsCreator.Annotations, hasAutogeneratedFullName: false, hasPinSource: true);
    }

    /// <summary>
    /// If name is actually a bus signal name and it starts with prefix part of the first bus instance name, obtains suffix part and best prefix.
    /// Most commonly prefix is the same as first instance name.
    /// </summary>
    private string ObtainBusSignalSuffixFromName(ref string name, SignalName signalName)
    {
        string busSignalSuffix = string.Empty;
        var specialBusSignals = signalName.Signals;
        // Only applies when the name carries parsed bus signals with a prefix and the name begins
        // with that prefix, ignoring case. For example, with BusPrefix "D[" and name "d[3]", the
        // suffix becomes "3]" and name becomes "d[". In every other case name is left unchanged
        // and an empty suffix is returned.
        if(specialBusSignals?.BusPrefix is { } busPrefix &&
           name.StartsWith(busPrefix, StringComparison.OrdinalIgnoreCase))
        {
            var prefixLength = busPrefix.Length;
            busSignalSuffix = name.SubstringFromPool(prefixLength);
            name = name.SubstringFromPool(startIndex: 0, prefixLength);
        }

        return busSignalSuffix;
    }

    /// <summary>
    /// When the resolver recognises a diff pair, name is replaced by the pair's base name and the
    /// suffix is returned. Otherwise name is untouched and the result is empty.
    /// </summary>
    private string ObtainDiffPairSuffixFromName(ref string name)
    {
        var diffPairInfo = differentialPairNameResolver.TryParseSignalNameAsDiffPair(name, out var diffPair);
        if (diffPairInfo)
        {
            name = diffPair.Name;
            return diffPair.DiffPairSuffix;
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns true if sheet number should be used in net name
    /// </summary>
    private bool ShouldSheetNumberBeUsed(CoreObject sourceObject, HierarchyPath hierarchyPath,
                                         out string sheetNumberToUse)
    {
        // Three conditions must all hold: the project option is on, the sheet number resolved for
        // this hierarchy path is non-empty, and no visited port, power object or sheet entry lies
        // on the source schematic. Such objects connect the net beyond the sheet, so a sheet-local
        // suffix would be misleading.
        if (signalsCreator.ProjectOptions.AppendSheetNumbersToLocalNets)
        {
            var sourceSchematic = signalsCreator.GetSchematic(sourceObject.GetSchematicId());
            sheetNumberToUse = DocumentPropertiesUtils.GetCorrectSheetNumber(sourceSchematic, hierarchyPath,
                                                                             signalsCreator.Annotations);

            if (
                sheetNumberToUse.Length != 0 &&
                !signalsCreator.GetVisitedObjectsManager().Any(
                    obj => obj.Value.GetSchematicId() == sourceSchematic.Id &&
                           obj.Type.OneOf(Rt_Schematic.TObjectId.ePort, Rt_Schematic.TObjectId.ePowerObject,
                                          Rt_Schematic.TObjectId.eSheetEntry)))
            {
                return true;
            }
        }

        // The out value is empty whenever false is returned.
        sheetNumberToUse = string.Empty;
        return false;
    }

    /// <summary>
    /// Returns whether the object's label fits its connection. A bus connection needs a bus label
    /// and an index that is in range or negative. A non-bus connection needs a non-bus label. On a
    /// mismatch the object may also be handed back through RefuseObject.
    /// </summary>
    public bool IsConnectedObjectNameCorrect(BusSignals signals, Layer2Id objectId, ConnectionLink connectionLink,
            int? busSignalIndex,
            Func<IEnumerable<Layer2Id>> connectionsIdsProvider = null,
            IMaskingDataProvider dataProvider = null)
    {
        if (connectionLink.Is(ConnectionType.eBus))
        {
            if (!signals.IsBusSignalsLabel())
            {
                // The object is refused when no connection provider is given, or when every listed
                // connection is a bus. An empty list also satisfies All, so it causes a refusal
                // too. dataProvider must be non-null whenever connectionsIdsProvider is supplied.
                if (connectionsIdsProvider == null ||
                    connectionsIdsProvider.Invoke().Select(connId => dataProvider.GetObject<Connection>(connId))
                                          .All(conn => conn.GetConnectionType() == ConnectionType.eBus))
                {
                    signalsCreator.RefuseObject(objectId);
                }

                return false;
            }

            // A null index fails even for a valid bus label. Negative indexes pass through
            // IsSpecialBusIndex without a range check.
            return busSignalIndex is { } index && (signals.IsIndexInRange(index) || IsSpecialBusIndex(index));
        }
        else
        {
            if (signals.IsBusSignalsLabel())
            {
                if (connectionsIdsProvider == null ||
                    connectionsIdsProvider.Invoke().Select(connId => dataProvider.GetObject<Connection>(connId))
                                          .All(conn => conn.GetConnectionType() != ConnectionType.eBus))
                {
                    // If label doesn't contains a valid signal bit index even in template and this net doesn't connect with other bits
                    // then that objectId was already added (in bit in label) and should be removed from this place
                    // it is added again later.
                    signalsCreator.RefuseObject(objectId);
                }

                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Appends to outputBuffer without clearing it. Each (owner, schematic) pair yields zero or
    /// more (object, schematic, path) entries. The hierarchy paths chosen depend on the compile
    /// mode, the object type and whether the object lives on the current schematic.
    /// </summary>
    public void CollectObjectsToProcess(string objectsName, Rt_Schematic.TObjectId objectsType,
                                        IReadOnlyList<(Layer2Id owner, Layer2Id schematicObj)> originalList,
                                        SchematicData currSchematic, HierarchyPath currHierarchyPath, bool ignoreCurrHierarchy,
                                        bool isOneOfHierarchicalScopes,
                                        List<(CoreObject Object, SchematicData SchematicData, HierarchyPath HierarchyPath)> outputBuffer)
    {
        for (int i = 0, c = originalList.Count; i < c; i++)
        {
            (var ownerId, var schematicObjId) = originalList[i];
            // In global-ports mode, a local power object on the current schematic is skipped
            // entirely. It is not collected here, not even for the current path.
            if (schematicObjId == currSchematic.Id && objectsType == Rt_Schematic.TObjectId.ePowerObject &&
                signalsCreator.HierarchyModeForCompile == TFlattenMode.eFlatten_Hierarchical_GlobalPorts &&
                signalsCreator.LocalPowerObjectsCollector.IsLocal(objectsName, schematicObjId))
            {
                continue;
            }

            var project = currSchematic.GetProject();
            var schematicData = project.GetSchematic(schematicObjId);
            var coreObject = schematicData?.GetCoreObject(ownerId);
            // Pairs whose schematic or object cannot be resolved are silently skipped.
            if (coreObject == null)
            {
                continue;
            }

            // In local mode, and for sheets inside a hierarchical scope, only the current
            // hierarchy path is used.
            if (signalsCreator.IsLocal() || (isOneOfHierarchicalScopes && objectsType == Rt_Schematic.TObjectId.eSheet))
            {
                if (ShouldObjectBeProcessed(objectsName, objectsType, coreObject, schematicData, currHierarchyPath))
                {
                    outputBuffer.Add((coreObject, schematicData, currHierarchyPath));
                }
            }
            else if (ShouldUseAllHierarchy(objectsName, objectsType, currSchematic, schematicData))
            {
                var allHierarchyPaths = signalsCreator.Hierarchies.GetAllHierarchy(schematicData.Id);
                for (int j = 0, hc = allHierarchyPaths.Count; j < hc; j++)
                {
                    var hierarchyPath = allHierarchyPaths[j];
                    // With ignoreCurrHierarchy set, the current path is excluded so the caller can
                    // handle it separately. All other instances are still collected.
                    if (hierarchyPath.Equals(currHierarchyPath) && ignoreCurrHierarchy)
                    {
                        continue;
                    }

                    if (ShouldObjectBeProcessed(objectsName, objectsType, coreObject, schematicData, hierarchyPath))
                    {
                        outputBuffer.Add((coreObject, schematicData, hierarchyPath));
                    }
                }
            }
            else if (!ignoreCurrHierarchy &&
                     ShouldObjectBeProcessed(objectsName, objectsType, coreObject, schematicData, currHierarchyPath))
            {
                outputBuffer.Add((coreObject, schematicData, currHierarchyPath));
            }
        }
    }

    /// <summary>
    /// Every type other than power objects passes. A power object passes only if its name, ignoring
    /// case, matches objectsName. The name mapping for this schematic and hierarchy path is used
    /// when one exists, so a renamed instance matches its mapped name rather than its own.
    /// </summary>
    private bool ShouldObjectBeProcessed(string objectsName, Rt_Schematic.TObjectId objectsType, CoreObject obj,
                                         SchematicData objSchematicData, HierarchyPath objHierarchyPath)
    {
        if (objectsType != Rt_Schematic.TObjectId.ePowerObject)
        {
            return true;
        }

        // The cast relies on objectsType being ePowerObject; the type is not checked again here.
        var powerObject = (PowerObject)obj;
        if (powerObject.TryGetNameMapping(objSchematicData, objHierarchyPath, out string nameMapping))
        {
            return nameMapping.EqualsIgnoreCase(objectsName);
        }

        return powerObject.GetName().EqualsIgnoreCase(objectsName);
    }

    /// <summary>
    /// Objects on another schematic always expand to all of that schematic's hierarchy paths. On
    /// the same schematic, expansion happens only in global-ports mode, for a power object that is
    /// not local, or for a net label that shares its name with a non-local power object on that
    /// schematic.
    /// </summary>
    private bool ShouldUseAllHierarchy(string objectsName, Rt_Schematic.TObjectId objectsType,
                                       SchematicData currSchematic, SchematicData schematicToCheck)
    {
        return currSchematic.Id != schematicToCheck.Id ||
               (signalsCreator.HierarchyModeForCompile == TFlattenMode.eFlatten_Hierarchical_GlobalPorts &&
                ((objectsType == Rt_Schematic.TObjectId.ePowerObject &&
                  !signalsCreator.LocalPowerObjectsCollector.IsLocal(objectsName, currSchematic.Id)) ||
                 (objectsType == Rt_Schematic.TObjectId.eNetLabel &&
                  currSchematic.HasAnyPowerObjectWithGivenName(objectsName) &&
                  !signalsCreator.LocalPowerObjectsCollector.IsLocal(objectsName, currSchematic.Id))));
    }
}
