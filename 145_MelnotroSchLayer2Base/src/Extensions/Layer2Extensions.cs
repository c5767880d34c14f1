/*
 * Normalizes an optional string: null, or a value for which IsAsterisk returns true, becomes the
 * empty string; anything else passes through unchanged.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using RT_SchDataModel;

namespace Melnotro.Sch.Layer2Base.Extensions
{
    public static class Layer2Extensions
    {

        public static string ToLayer2String(this string? source)
        {
            return source == null || source.IsAsterisk() ? string.Empty : source;
        }
    }
}
