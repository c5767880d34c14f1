/*
 * Maps the entry type between the Rt_SystemDesign enum and its serialized form, covering male and
 * female only.
 */
using System;


namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;

using Interfaces = Rt_SystemDesign;

internal static class EntryTypeDataConverter
{
    internal static EntryTypeData FromObject(Interfaces.EntryType obj)
    {
        // Any other value throws NotImplementedException, which stops saving the entry.
        return obj switch
        {
            Interfaces.EntryType.Male => EntryTypeData.Male,
            Interfaces.EntryType.Female => EntryTypeData.Female,
            _ => throw new NotImplementedException(nameof(FromObject)),
        };
    }

    internal static Interfaces.EntryType ToObject(EntryTypeData data)
    {
        // Likewise, an unrecognized stored value aborts loading with NotImplementedException.
        return data switch
        {
            EntryTypeData.Male => Interfaces.EntryType.Male,
            EntryTypeData.Female => Interfaces.EntryType.Female,
            _ => throw new NotImplementedException(nameof(ToObject)),
        };
    }
}
