/*
 * SchematicEntry records one schematic's links to its parent and child schematics as
 * SchematicEntryInfo objects. Parent links are held three ways: a list, a map keyed by parent
 * sheet symbol and channel index, and a count of links per parent symbol. This makes lookup by
 * symbol and channel, and the check for a given parent symbol, dictionary hits.
 * AddParentSchematicInfo and RemoveParentSchematicInfo keep all three in step. SchematicEntryInfo
 * sorts by instance name using alphanumeric comparison, then by channel index, then by channel
 * value, and SortSchematicsInfos uses that order.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Design;

public class SchematicEntry
{
    public Layer2Id SchematicId { get; }

    private readonly List<SchematicEntryInfo> parentSchematicsInfos = new();

    private readonly List<SchematicEntryInfo> childSchematicsInfos = new();


    /// <summary>
    /// Filled with Dictionary.Add, so adding a second link with the same parent symbol and channel
    /// index throws.
    /// </summary>
    private readonly Dictionary<(Layer2Id ParentSheetSymbolId, int ChannelIndex), SchematicEntryInfo> parentSchematicsInfosMap = new();
    /// <summary>
    /// Counts the parent links per symbol. For example, channels 0, 1 and 2 of one repeated symbol
    /// give a count of 3. The key is removed when the count reaches zero, so ContainsKey means at
    /// least one link remains.
    /// </summary>
    private readonly Dictionary<Layer2Id, int> parentSheetSymbolIdToSchematicsInfosCount = new();

    public SchematicEntry(Layer2Id schematicId)
    {
        SchematicId = schematicId;
    }

    /// <summary>
    /// The lists and maps are new containers, but the SchematicEntryInfo objects are the same
    /// instances as in the source. UpdateChannelDetails on one of them is therefore seen through
    /// both entries.
    /// </summary>
    public SchematicEntry(SchematicEntry schematicEntry)
    {
        SchematicId = schematicEntry.SchematicId;

        parentSchematicsInfos.AddRange(schematicEntry.parentSchematicsInfos);
        childSchematicsInfos.AddRange(schematicEntry.childSchematicsInfos);

        foreach (var kvp in schematicEntry.parentSchematicsInfosMap)
        {
            parentSchematicsInfosMap.Add(kvp.Key, kvp.Value);
        }

        foreach (var kvp in schematicEntry.parentSheetSymbolIdToSchematicsInfosCount)
        {
            parentSheetSymbolIdToSchematicsInfosCount.Add(kvp.Key, kvp.Value);
        }
    }

    public IReadOnlyList<SchematicEntryInfo> GetParentSchematicsInfos()
        => parentSchematicsInfos;

    public IReadOnlyList<SchematicEntryInfo> GetChildSchematicsInfos()
        => childSchematicsInfos;

    public SchematicEntryInfo? GetParentSchematicInfo(Layer2Id parentSheetSymbolId, int channelIndex)
    {
        // When the key is missing, TryGetValue leaves the out value at its default, so the method
        // returns null.
        parentSchematicsInfosMap.TryGetValue((parentSheetSymbolId, channelIndex), out var parentSchematicInfo);
        return parentSchematicInfo;
    }

    public bool IsChildOfGivenSheetSymbol(Layer2Id parentSheetSymbolId)
        => parentSheetSymbolIdToSchematicsInfosCount.ContainsKey(parentSheetSymbolId);

    public void AddParentSchematicInfo(SchematicEntryInfo parentSchematicInfo)
    {
        parentSchematicsInfos.Add(parentSchematicInfo);
        parentSchematicsInfosMap.Add((parentSchematicInfo.ParentSheetSymbolId, parentSchematicInfo.ChannelIndex), parentSchematicInfo);

        if (parentSheetSymbolIdToSchematicsInfosCount.TryGetValue(
                parentSchematicInfo.ParentSheetSymbolId,
                out var currentCount))
        {
            parentSheetSymbolIdToSchematicsInfosCount[parentSchematicInfo.ParentSheetSymbolId] = currentCount + 1;
        }
        else
        {
            parentSheetSymbolIdToSchematicsInfosCount[parentSchematicInfo.ParentSheetSymbolId] = 1;
        }
    }

    public void RemoveParentSchematicInfo(SchematicEntryInfo parentSchematicInfo)
    {
        // List.Remove matches by default equality, which for this class means the same instance,
        // so pass the object that was added.
        parentSchematicsInfos.Remove(parentSchematicInfo);
        parentSchematicsInfosMap.Remove((parentSchematicInfo.ParentSheetSymbolId, parentSchematicInfo.ChannelIndex));

        // The indexer throws KeyNotFoundException if no link with this parent symbol was ever
        // added.
        var currentCount = parentSheetSymbolIdToSchematicsInfosCount[parentSchematicInfo.ParentSheetSymbolId];
        if (currentCount == 1)
        {
            parentSheetSymbolIdToSchematicsInfosCount.Remove(parentSchematicInfo.ParentSheetSymbolId);
        }
        else
        {
            parentSheetSymbolIdToSchematicsInfosCount[parentSchematicInfo.ParentSheetSymbolId] = currentCount - 1;
        }
    }

    public void AddChildSchematicInfo(SchematicEntryInfo childSchematicInfo)
        => childSchematicsInfos.Add(childSchematicInfo);

    public void RemoveChildSchematicInfo(SchematicEntryInfo childSchematicInfo)
        => childSchematicsInfos.Remove(childSchematicInfo);

    public void SortSchematicsInfos()
    {
        parentSchematicsInfos.Sort();
        childSchematicsInfos.Sort();
    }
}


public class SchematicEntryInfo : IComparable<SchematicEntryInfo>
{
    public Layer2Id ParentSchematicId { get; }

    public Layer2Id ChildSchematicId { get; }

    public Layer2Id ParentSheetSymbolId { get; }

    public string InstanceName { get; private set; }

    public int ChannelIndex { get; }

    public int ChannelValue { get; private set; }

    /// <summary>
    /// NoChannel in ChannelIndex marks a link that does not come from a repeated sheet symbol.
    /// </summary>
    public bool ComesFromRepeatSheetSymbol => ChannelIndex != MultipleNames.NoChannel;

    /// <summary>
    /// For a non-repeated parent symbol, both channel index and channel value are set to NoChannel.
    /// </summary>
    public SchematicEntryInfo(
        Layer2Id parentSchematicId,
        Layer2Id childSchematicId,
        Layer2Id parentSheetSymbolId,
        string instanceName)
        : this(
            parentSchematicId,
            childSchematicId,
            parentSheetSymbolId,
            instanceName,
            MultipleNames.NoChannel,
            MultipleNames.NoChannel)
    {
    }

    public SchematicEntryInfo(
        Layer2Id parentSchematicId,
        Layer2Id childSchematicId,
        Layer2Id parentSheetSymbolId,
        string instanceName,
        int channelIndex,
        int channelValue)
    {
        ParentSchematicId = parentSchematicId;
        ChildSchematicId = childSchematicId;
        ParentSheetSymbolId = parentSheetSymbolId;
        InstanceName = instanceName;
        ChannelIndex = channelIndex;
        ChannelValue = channelValue;
    }

    /// <summary>
    /// The new InstanceName is built from the current name, so a second call builds on the result
    /// of the first.
    /// </summary>
    public void UpdateChannelDetails(int newChannelValue)
    {
        InstanceName = InstanceName.ConcatWith(newChannelValue);
        ChannelValue = newChannelValue;
    }

    public int CompareTo(SchematicEntryInfo? other)
    {
        // other must not be null. For example, if both names are "U1" and the channel indexes are
        // 0 and 2, the result is -2, so this entry sorts first. Channel values decide only when
        // names and indexes are equal.
        var result = AlphaNumericComparatorFast.CompareStr(InstanceName, other!.InstanceName);
        if (result != default) return result;
        result = ChannelIndex - other.ChannelIndex;
        return result == default ? ChannelValue - other.ChannelValue : result;
    }
}
