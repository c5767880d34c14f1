/*
 * Maps the SourceType enum to the serialized SourceTypeData enum and back, with one case for Local
 * and one for Managed. Any other value, in either direction, throws NotImplementedException. A new
 * enum member must therefore be added to both switches before it can be saved or loaded.
 */
using System;
using SourceType = Rt_SystemDesign.SourceType;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1
{
    internal static class SourceTypeDataConverter
    {
        internal static SourceTypeData FromObject(SourceType obj)
        {
            return obj switch
            {
                SourceType.Local => SourceTypeData.Local,
                SourceType.Managed => SourceTypeData.Managed,
                _ => throw new NotImplementedException(nameof(FromObject))
            };
        }

        internal static SourceType ToObject(SourceTypeData data)
        {
            return data switch
            {
                SourceTypeData.Local => SourceType.Local,
                SourceTypeData.Managed => SourceType.Managed,
                _ => throw new NotImplementedException(nameof(ToObject))
            };
        }
    }
}
