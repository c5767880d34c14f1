/*
 * Creates MultipleNames from a name alone. With an empty id and no schematic entry, repeat values
 * always follow the from..to range of the name.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Model
{
    public sealed class RepeatsNames : MultipleNames
    {
        private RepeatsNames(string designator, int[] values): base(designator, values)
        {
        }

        public static RepeatsNames Create(string name)
        {
            return CreateInternal(name, Layer2Id.Empty, null, CreateInstance);
        }

        private static RepeatsNames CreateInstance(string designator, int[] values)
        {
            return new RepeatsNames(designator, values);
        }
    }
}
