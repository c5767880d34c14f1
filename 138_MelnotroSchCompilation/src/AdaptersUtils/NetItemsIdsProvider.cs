/*
 * Builds string ids for net items (pins, trace objects and harness entries) from their signal
 * names, with an optional multi-channel form. The constructor binds two INetItemIdProvider
 * instances to private methods, so callers pass a BaseObjectInfo to GetId and get back either the
 * plain id or the channel-qualified id. The plain id comes from the object's bus signals in one of
 * three ways: joined with a harness-entry path, picked by a bus signal index, or split as a
 * differential pair into name and suffix. The channel-qualified id reuses that name and suffix and
 * rewrites only the name part, and only when the hierarchy calls for a multi-channel name.
 */
#nullable disable
using System;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.ProjectUtils;
using Melnotro.Sch.SignalCreator.Signals;
using Melnotro.Sch.SignalCreator.Utils;
using RT_Workspace;
using Project = Melnotro.Sch.Data.Project.Project;

#nullable enable
namespace Melnotro.Sch.Compilation.AdaptersUtils
{
  public class NetItemsIdsProvider
  {
    private readonly ProjectHierarchies hierarchies;
    private readonly TFlattenMode hierarchyMode;
    /// <summary>
    /// Answers whether a power object's name is local to a schematic; it is consulted only under
    /// strict hierarchical flattening in GetFullNamePart.
    /// </summary>
    private readonly LocalPowerObjectsCollector localPowerObjectsCollector;
    /// <summary>
    /// Read once from the project options and passed to GetMultiChannelName for every
    /// channel-qualified id.
    /// </summary>
    private readonly string channelDesignatorFormat;
    private readonly DifferentialPairNameResolver differentialPairNameResolver;
    /// <summary>
    /// Both providers are bound to this instance's methods, so they share its hierarchies, flatten
    /// mode and differential-pair resolver.
    /// </summary>
    private readonly NetItemsIdsProvider.NetItemIdProvider idWithoutMultiChannelPartProvider;
    private readonly NetItemsIdsProvider.NetItemIdProvider idWithMultiChannelPartProvider;

    public NetItemsIdsProvider(
      ProjectData projectData,
      ProjectHierarchies hierarchies,
      Data.Project.Project.ProjectOptions projectOptions,
      DifferentialPairNameResolver differentialPairNameResolver,
      TFlattenMode hierarchyMode)
    {
      this.hierarchies = hierarchies;
      this.hierarchyMode = hierarchyMode;
      this.differentialPairNameResolver = differentialPairNameResolver;
      this.localPowerObjectsCollector = new LocalPowerObjectsCollector(projectData.Schematics, hierarchies, projectData.ObjectsCollector);
      this.channelDesignatorFormat = projectOptions.GetChannelDesignatorFormatOrDefault();
      this.idWithoutMultiChannelPartProvider = new NetItemsIdsProvider.NetItemIdProvider(new Func<BaseObjectInfo, string>(this.GetIdWithoutMultiChannelPart));
      this.idWithMultiChannelPartProvider = new NetItemsIdsProvider.NetItemIdProvider(new Func<BaseObjectInfo, string>(this.GetIdWithMultiChannelPart));
    }

    /// <summary>
    /// Returns an empty string for any input and holds no project state, so one static instance
    /// serves all callers.
    /// </summary>
    public static INetItemIdProvider EmptyIdProvider { get; } = new NetItemsIdsProvider.NetItemIdProvider(_ => "");

    public INetItemIdProvider IdWithoutMultiChannelPartProvider => this.idWithoutMultiChannelPartProvider;

    public INetItemIdProvider IdWithMultiChannelPartProvider => this.idWithMultiChannelPartProvider;

    /// <summary>
    /// Discards the name part and suffix and keeps only their concatenation.
    /// </summary>
    private string GetIdWithoutMultiChannelPart(BaseObjectInfo baseObjectInfo) => this.GetIdWithoutMultiChannelPart(baseObjectInfo, out string _, out string _);

    private string GetIdWithMultiChannelPart(BaseObjectInfo baseObjectInfo)
    {
      // The id is split here because the channel designator applies to the name part only, and the
      // diff-pair suffix is appended after the expanded name.
      string id = this.GetIdWithoutMultiChannelPart(baseObjectInfo, out string namePart, out string diffPairSuffix);
      // Pins and any other non-ObjectInfo input keep the plain id unchanged.
      return baseObjectInfo is ObjectInfo objectInfo ? this.GetIdWithMultiChannelPart(objectInfo, namePart, diffPairSuffix) : id;
    }

    private string GetIdWithoutMultiChannelPart(
      BaseObjectInfo baseObjectInfo,
      out string namePart,
      out string diffPairSuffix)
    {
      string id = string.Empty;
      // A pin's id is its pin name, and it never carries a diff-pair suffix.
      PinInfo pinInfo = baseObjectInfo as PinInfo;
      ObjectInfo objectInfo;
      if (pinInfo != null)
      {
        id = pinInfo.PinName;
        namePart = id;
        diffPairSuffix = string.Empty;
      }
      else if ((objectInfo = baseObjectInfo as ObjectInfo) != null)
        id = this.GetIdWithoutMultiChannelPart(objectInfo, out namePart, out diffPairSuffix);
      else
      {
        // When the input is neither a pin nor an ObjectInfo, the id and both parts are empty.
        namePart = string.Empty;
        diffPairSuffix = string.Empty;
      }
      return id;
    }

    private string GetIdWithoutMultiChannelPart(
      ObjectInfo objectInfo,
      out string namePart,
      out string diffPairSuffix)
    {
      object value = ((BaseObjectInfo) objectInfo).Value;
      // Only trace objects and harness entries get ids. Everything else falls through to empty
      // strings, as does a null result from GetBusSignalsInAppropriateForm.
      if (value is ITraceObject || value is HarnessEntry)
      {
        BusSignals inAppropriateForm = this.GetBusSignalsInAppropriateForm(objectInfo);
        if (inAppropriateForm != null)
        {
          // With a harness-entries path, the path-derived part is joined to the raw bus text with
          // a dot, so raw text "BUS" and part "A" give "BUS.A", while an empty part leaves "BUS".
          // No diff-pair parsing happens on this branch.
          if (objectInfo.HarnessEntriesPath != null)
          {
            string signalOfHarnessEntries = ConnectionSignalUtils.GetHarnessEntriesPartOfSignalName(objectInfo.HarnessEntriesPath, objectInfo.BusSignalIndex, 0);
            namePart = signalOfHarnessEntries.Length != 0 ? inAppropriateForm.RawText + "." + signalOfHarnessEntries : inAppropriateForm.RawText;
            diffPairSuffix = string.Empty;
          }
          else
          {
            int? busSignalIndex = objectInfo.BusSignalIndex;
            // An index that is not the wide/bus creation index selects a single signal name from
            // the bus.
            if (busSignalIndex.HasValue && !ConnectionSignalUtils.IsWideOrBusSignalCreationIndex(busSignalIndex.Value))
            {
              BusSignals busSignals = inAppropriateForm;
              busSignalIndex = objectInfo.BusSignalIndex;
              namePart = busSignals.GetSignalName(busSignalIndex.Value);
              diffPairSuffix = string.Empty;
            }
            else if (this.differentialPairNameResolver.TryParseSignalNameAsDiffPair(inAppropriateForm.RawText, out DifferentialPairNameInfo diffPairNameInfo))
            {
              namePart = diffPairNameInfo.Name;
              diffPairSuffix = diffPairNameInfo.DiffPairSuffix;
            }
            else
            {
              namePart = inAppropriateForm.RawText;
              diffPairSuffix = string.Empty;
            }
          }
          // In every branch that reaches this line, the id is namePart followed by diffPairSuffix.
          return PooledStringsExtensions.ConcatWithFromPool(namePart, diffPairSuffix);
        }
      }
      namePart = string.Empty;
      diffPairSuffix = string.Empty;
      return string.Empty;
    }

    private BusSignals GetBusSignalsInAppropriateForm(ObjectInfo objectInfo)
    {
      object value = ((BaseObjectInfo) objectInfo).Value;
      switch (value)
      {
        case NetLabel netLabel:
          // A net label with a repeat value becomes a new single-signal label built from its text
          // concatenated with that value.
          if (!objectInfo.RepeatValue.HasValue)
            return netLabel.Signals.Value;
          return BusSignals.CreateFromNonBusLabel(PooledStringsExtensions.ConcatWithFromPool(netLabel.Text, objectInfo.RepeatValue.Value));
        case CrossSheetConnector crossSheetConnector:
          return crossSheetConnector.GetPin().Signals.Value;
        case Port port:
          return port.Signals.Value;
        case PowerObject _:
          // Relies on any ObjectInfo holding a PowerObject being a PowerObjectInfo, which carries
          // the signals.
          return ((PowerObjectInfo) objectInfo).Signals;
        case SheetEntry sheetEntry:
          string result;
          // A sheet entry uses its repeat name only when a repeat value exists and
          // TryGetRepeatName succeeds; otherwise it uses the entry's own signals.
          if (objectInfo.RepeatValue.HasValue && sheetEntry.TryGetRepeatName(out result))
            return BusSignals.CreateFromNonBusLabel(result);
          return sheetEntry.Signals.Value;
        case HarnessEntry harnessEntry:
          return harnessEntry.Signals.Value;
        // A null result makes the caller return an empty id.
        default:
          return null;
      }
    }

    private string GetIdWithMultiChannelPart(
      ObjectInfo objectInfo,
      string namePart,
      string diffPairSuffix)
    {
      // The local function reads objectInfo and namePart, and the suffix is appended to whichever
      // name it returns.
      return PooledStringsExtensions.ConcatWithFromPool(GetFullNamePart(), diffPairSuffix);

      string GetFullNamePart()
      {
        CoreObject componentPart = ((BaseObjectInfo) objectInfo).Value;
        // Uses the same type gate as the plain id, so any other object keeps its name part.
        if (!(componentPart is ITraceObject) && !(componentPart is HarnessEntry))
          return namePart;
        Layer2Id schematicId = componentPart.GetSchematicId();
        // Under strict hierarchical flattening, a power object that is not local to its schematic
        // keeps the plain name.
        if (this.hierarchyMode == TFlattenMode.eFlatten_Hierarchical_Strict && componentPart is PowerObject powerObject && !this.localPowerObjectsCollector.IsLocal(powerObject.GetName(), schematicId))
          return namePart;
        HierarchyPath hierarchyPath = ((BaseObjectInfo) objectInfo).HierarchyPath;
        // NeedsMultiChannelName decides from the object, its hierarchy path and the project
        // hierarchies; a false result keeps the plain name.
        if (!ConnectionSignalUtils.NeedsMultiChannelName(componentPart, hierarchyPath, this.hierarchies, false, false))
          return namePart;
        // Keywords built from the name part, schematic id and path are formatted with the
        // project's channel designator format.
        ChannelDesignatorKeywords forConnectionSignal = ConnectionSignalUtils.GetChannelDesignatorKeywords(namePart, schematicId, hierarchyPath, this.hierarchies);
        return ConnectionSignalUtils.GetMultiChannelName(this.channelDesignatorFormat, forConnectionSignal, false);
      }
    }

    /// <summary>
    /// Wraps a delegate so that private methods can be exposed as INetItemIdProvider.
    /// </summary>
    private class NetItemIdProvider : INetItemIdProvider
    {
      private readonly Func<BaseObjectInfo, string> idProvider;

      public NetItemIdProvider(Func<BaseObjectInfo, string> idProvider) => this.idProvider = idProvider;

      public string GetId(BaseObjectInfo objectInfo) => this.idProvider(objectInfo);
    }
  }
}
