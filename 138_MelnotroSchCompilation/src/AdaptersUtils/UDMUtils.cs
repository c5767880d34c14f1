#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.Compiler.Settings;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Constraints;
using Melnotro.Sch.Core.Context;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Project.Annotation;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Interfaces;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.ProjectUtils;
using Melnotro.Sch.SignalCreator.Utils;
using RT_Workspace;
using Rt_Util;
using Tasks.Schematic.Interfaces;
using Melnotro.Sch.Base.Interfaces;

using static RT_Workspace.IComponentImplementation;

namespace Melnotro.Sch.Compilation.AdaptersUtils;

/// <summary>
/// This is UDM specific utilities. These utilities uses SchDataModel related data.
/// </summary>
public static class UDMUtils
{
    public static IEnumerable<T> GetObjects<T>(int objectCount, Func<int, T> objects) where T : IDMObject
    {
        for (int i = 0; i < objectCount; i++)
        {
            // The delegate runs lazily on every enumeration of the sequence, not when this method
            // is called.
            yield return objects(i);
        }
    }

    public static IEnumerable<T> GetObjectAdapters<T>(this int objectCount, Func<int, IDMObject?> objects) where T : BaseAdapter
    {
        for (int i = 0; i < objectCount; i++)
        {
            // The delegate is called once per index. Null results and objects of other types are
            // skipped.
            if (objects(i) is T adapter)
                yield return adapter;
        }
    }

    /// <summary>
    /// Return value to be used in DM based API.
    /// </summary>
    /// <param name="originalValue">Original value to check</param>
    /// <returns>Return item original value when it's not empty and not an * value. Otherwise
    /// null is returned</returns>
    public static string? GetValueToReturn(this string originalValue)
    {
        // A "*" value is treated as having no value.
        if (string.IsNullOrEmpty(originalValue) || originalValue.IsAsterisk())
            return null;
        else
            return originalValue;
    }

    /// <summary>
    /// Helper method to check if the current Bus notation i.e. the `A[0..15]` of a <paramref name="busWire"/> falls
    /// within the notation range of a <paramref name="busSection"/> i.e. the `A[8..23]`.
    /// </summary>
    /// <returns>True if <paramref name="busWire"/> belongs to <paramref name="busSection"/>.</returns>
    public static bool DoesBusWireBelongToBusSection(this INet busWire, INet busSection)
    {
        // Prefixes are compared case-insensitively, so "a" and "A" count as the same bus.
        if (busWire.DM_IsBusElement() && busSection.DM_IsBusSection() &&
            string.Equals(busWire.DM_BusPrefix(), busSection.DM_BusPrefix(), StringComparison.OrdinalIgnoreCase))
        {
            int value = busWire.DM_BusIndex();
            int lower, upper;

            // The two range values are put into lower/upper order by bus kind, and both bounds are
            // inclusive. With section A[8..23], wire A16 belongs and A7 does not.
            if (busSection.DM_BusKind() == TBusKind.eBusKindHighValueFirst)
            {
                lower = busSection.DM_BusRangeValue2();
                upper = busSection.DM_BusRangeValue1();
            }
            else
            {
                lower = busSection.DM_BusRangeValue1();
                upper = busSection.DM_BusRangeValue2();
            }

            return (value >= lower && value <= upper);
        }

        return false;
    }

    public static bool IsCurrentOrPowerProbe(this NetItemDirectiveAdapter directiveObject)
    {
        if (directiveObject.DM_GetParameterByName("SimulationProbe") is ParameterAdapter parameter)
        {
            string probeType = parameter.DM_Value();
            // Only "I" and "P" count, in either case. A missing parameter gives false.
            if ("I".Equals(probeType, StringComparison.OrdinalIgnoreCase) || "P".Equals(probeType, StringComparison.OrdinalIgnoreCase))
                return true;
        }

        return false;
    }

    public static IEnumerable<string> GetMappedPinDesignators(this NetItemPinAdapter pin, string documentKind)
    {
        // Pin designator is the pin number, falling back to the pin name when the number is empty
        var pinDesignator = pin.DM_PinNumber();
        if (string.IsNullOrEmpty(pinDesignator))
            pinDesignator = pin.DM_PinName() ?? string.Empty;

        var impl = pin.Part.DM_CurrentImplementation(documentKind);
        // Without a current implementation there is no port map, so the designator is returned
        // unmapped.
        if (impl == null)
            return pinDesignator.ToSingleItemSequence();

        var portMap = impl.DM_PortMap();
        return MapPinDesignator(pinDesignator, portMap);
    }

    /// <summary>
    /// The map is a run of "(pin:mapped)" entries. With pin "1" and map "(1:A1, A2)(2:B)" this
    /// yields "A1" and "A2". An unmatched pin or an empty designator yields a single empty string.
    /// An empty map passes the designator through unchanged.
    /// </summary>
    public static IEnumerable<string> MapPinDesignator(string pinDesignator, string? mapToUse)
    {
        string tmpPinDesig = string.Empty;
        pinDesignator ??= string.Empty;

        if (string.IsNullOrEmpty(mapToUse))
        {
            tmpPinDesig = pinDesignator;
        }
        else
        {
            // First identify the start & end of the PinDesignator map
            var start = mapToUse.IndexOf('(');
            var separator = mapToUse.IndexOf(':', start + 1);
            var end = mapToUse.IndexOf(')', separator + 1);

            // Now compare the design
            while (start != -1 && separator != -1 && end != -1)
            {
                // First compare the length of the PinDesignator
                // ( smaller strings will result in false positive )
                if (pinDesignator.Length == (separator - start - 1))
                {
                    // If the length of the strings match then compare internal characters by characters
                    if (string.Compare(pinDesignator, 0, mapToUse, start + 1, pinDesignator.Length, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // The mapped text may list several designators separated by commas. They
                        // are split, empty entries are dropped and each one is trimmed below.
                        tmpPinDesig = mapToUse.Substring(separator + 1, end - separator - 1);
                        break;
                    }
                }

                // If it does not match then go back to the start and go check the remaining part of the string
                start = mapToUse.IndexOf('(', end + 1);
                separator = mapToUse.IndexOf(':', start + 1);
                end = mapToUse.IndexOf(')', separator + 1);
            }
        }

        // Return the PinDesignator back
        if (tmpPinDesig.Length == 0)
        {
            yield return string.Empty;
        }
        else
        {
            var splitDesigs = tmpPinDesig.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var splitDesignator in splitDesigs)
            {
                yield return splitDesignator.Trim();
            }
        }
    }

    /// <summary>
    /// Retrieves the <see cref="Layer2Id"/> of the connection a <see cref="CoreObject"/> is associated with.
    /// </summary>
    public static Layer2Id GetConnectionId(CoreObject coreObject)
    {
        switch (coreObject)
        {
            case NetLabel netLabel:
                // A net label attached to several connections reports only the first one.
                return netLabel.GetConnectionsIds().FirstOrDefault();
            case PartBase part:
                // A part is represented by the connection of its pin with the smallest designator.
                // A part with no pins gives Layer2Id.Empty.
                var minPin = part.GetPinsBase(false).MinBy(p => p.Designator);
                return minPin?.GetConnectionId() ?? Layer2Id.Empty;
            case PinBase pin:
                return pin.GetConnectionId();
        }

        return Layer2Id.Empty;
    }

    public static string DetermineDocumentPathFromSignal(SignalInfo signalInfo)
    {
        return DetermineDocumentPathFromSignal(signalInfo, out _);
    }

    private static string DetermineDocumentPathFromSignal(SignalInfo signalInfo, out int hierarchyPriority)
    {
        if (signalInfo is GlobalSignalInfo g)
        {
            return DetermineDocumentPathFromSignals(g.LocalSignals, out hierarchyPriority);
        }

        if (signalInfo is LocalSignalInfo l)
        {
            var s = l.SchematicData;
            // Priority is the negated hierarchy depth, so shallower signals rank higher. Depth 1
            // gives -1, which beats depth 3 at -3.
            hierarchyPriority = -l.HierarchyPath.Length;
            return s.GetFilePath();
        }

        // Unknown signal kinds give an empty path, which the caller skips.
        hierarchyPriority = int.MinValue;
        return string.Empty;
    }

    public static string DetermineDocumentPathFromSignals(IEnumerable<SignalInfo> signalInfos)
    {
        return DetermineDocumentPathFromSignals(signalInfos, out _);
    }

    private static string DetermineDocumentPathFromSignals(IEnumerable<SignalInfo> signalInfos, out int hierarchyPriority)
    {
        // First is going to return the file path with the highest hierarchical priority.
        // If two signals have the same documentPath priority, then take the one with the lowest filepath value.

        string minFilePath = string.Empty;
        int minHierarchyPriority = int.MinValue;

        foreach (var signalInfo in signalInfos)
        {
            string filepath = DetermineDocumentPathFromSignal(signalInfo, out var hPriority);
            if (filepath.Length == 0)
            {
                continue;
            }

            // The first non-empty path is always accepted. After that, only a strictly higher
            // priority replaces it.
            if (minFilePath.Length == 0 || hPriority > minHierarchyPriority)
            {
                minFilePath = filepath;
                minHierarchyPriority = hPriority;
            }
            else if (hPriority == minHierarchyPriority &&
                     AlphaNumericComparatorFast.CompareStr(PathHelper.GetFileNameWithoutExtension(filepath),
                                  PathHelper.GetFileNameWithoutExtension(minFilePath)) < 0
                      )
            {
                minFilePath = filepath;
            }
        }

        // With no usable signals the path stays empty and the priority stays int.MinValue.
        hierarchyPriority = minHierarchyPriority;
        return minFilePath;
    }

    public static bool IsInferredSignal(this SignalInfo signalInfo)
    {
        // All returns true for an empty object list, so a sub-signal context with no objects
        // counts as inferred.
        return signalInfo.Context is SubSignalContext && signalInfo.Objects.All(obj => obj.BusSignalIndex != null);
    }

    public static bool IsInferredObject(this ObjectInfo objectInfo)
    {
        return objectInfo.BusSignalIndex is { } busSignalIndex && !ConnectionSignalUtils.IsWideOrBusSignalCreationIndex(busSignalIndex);
    }

    public static bool IsInferredFromHarness(this ObjectInfo objectInfo)
    {
        return objectInfo.HarnessEntriesPath is not null && !objectInfo.HarnessEntriesPath.IsEmpty();
    }

    public static bool IsJumperPin(PinInfo pinInfo)
    {
        return IsJumperPin(((ISchDataComponentKindOwner)pinInfo.Value.OwnerObject.SchData).GetComponentKind());
    }

    public static bool IsJumperPin(TComponentKind componentKind)
    {
        return componentKind == TComponentKind.eComponentKind_Jumper;
    }

    public static string PhysicalInstancePath(this DocumentPhysicalAdapter physicalDocument, string channelRoomLevelSeparator = "\\")
    {
        var sb = new global::System.Text.StringBuilder();
        sb.Append(physicalDocument.DM_PhysicalInstanceName());

        var parent = physicalDocument.DM_PhysicalDocumentParent();

        while (parent is not null)
        {
            // Each parent is prepended, giving "Root\Child\Leaf" with the default separator.
            sb.Insert(0, parent.DM_PhysicalInstanceName() + channelRoomLevelSeparator);
            parent = parent.DM_PhysicalDocumentParent();
        }

        return sb.ToString();
    }

    public static string PhysicalDesignatorPath(this IDocument physicalDocument, string channelRoomLevelSeparator = "\\")
    {
        var strList = new List<string>();
        // The loop body runs before any null check, so physicalDocument must not be null on entry.
        do
        {
            var logicalDocument = physicalDocument.DM_LogicalDocument();
            // Only levels whose logical document has more than one physical instance add a name,
            // so single-instance levels are left out of the path.
            if (logicalDocument != null && logicalDocument.DM_PhysicalDocumentCount() > 1)
            {
                strList.Add(physicalDocument.DM_PhysicalInstanceName());
            }

            physicalDocument = physicalDocument.DM_PhysicalDocumentParent();
        }
        while (physicalDocument != null);
        // Names were collected from leaf to root, so they are reversed to read root first.
        strList.Reverse();

        return string.Join(channelRoomLevelSeparator, strList);
    }

    /// <summary>
    /// Creates a free <see cref="DocumentLogicalAdapter"/>.
    /// </summary>
    public static DocumentLogicalAdapter CreateFreeDocumentLogicalAdapter(SchematicData schematicData, ProjectData projectData, IProjectContainer projectContainer)
    {
        var projectDataLogical = new ProjectDataLogical(schematicData, projectData);

        var projectOptions = projectContainer.ProjectOptions;
        var projStructure = new ProjectStructureBuilder(projectDataLogical.Schematics, projectOptions)
                               .Build();
        // Annotations start from an empty container rather than the project's own data.
        Annotations annotations = new Annotations(new AnnotationDataContainer());
        var hierarchyData = HierarchyBuilder.Build(projectDataLogical, projStructure, projectOptions, annotations);
        ConstraintsData cd = projectContainer.ConstraintsData.Clone();
        var settings = new CompilationSettings(IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings);

        var projectAdapter = new FreeProjectAdapter(
            new CompiledData(projectDataLogical, projStructure, hierarchyData, projectOptions, [], annotations, cd, default(ProjectStructuresDifferences), projectContainer,
                    projectContainer, settings));

        // Each call creates a new document id, so two free documents built from the same schematic
        // get different ids.
        var docId = Layer3Id.Create();
        DocumentLogicalAdapter docAdapter = new(docId, projectAdapter, schematicData);

        // The context can only be set once the document adapter exists, and that adapter in turn
        // needs the project adapter, so this step must come last.
        projectAdapter.SetContext(docAdapter);

        return docAdapter;

    }

    /// <summary>
    /// Gets connection link of where the <paramref name="signalInfo"/> object starts.
    /// </summary>
    public static ConnectionLink? GetConnectionLink(SignalInfo signalInfo, ISchematicsCollection schematics)
    {
        return GetConnectionLink(signalInfo.FullNameInfo.SourceObject, schematics, signalInfo.Objects.AsReadOnlyList());
    }

    /// <summary>
    /// Gets connection link of where the <paramref name="signalSrcObject"/> starts.
    /// </summary>
    public static ConnectionLink? GetConnectionLink(CoreObject signalSrcObject, ISchematicsCollection schematics, IEnumerable<ObjectInfo> signalObjectInfos)
    {
        // Channels does not have a Src connection, they can get it from Designator wire, in the free document case,
        // this will be used.
        // ( Free documents does not have a channel path, they also does not have a src connection object )

        var connId = GetConnectionId(signalSrcObject);
        if (connId != Layer2Id.Empty)
        {
            return schematics.Get(signalSrcObject.GetSchematicId()).GetConnectionLink(connId);
        }
        else
        {
            // take the one with min id
            return signalObjectInfos.Where(info => info.Value is ConnectionLink).MinBy(info => info.Value.Id)?.Value as ConnectionLink;
        }
    }

}
