/*
 * Thin MultipleNames subtype: Create forwards the name, id and child schematic entry to the base
 * CreateInternal. CreateInstance is passed as the factory that calls the private constructor.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Model
{
    public sealed class ChannelsNames : MultipleNames
    {
        private ChannelsNames(string designator, int[] values) : base(designator, values)
        {
        }

        public static ChannelsNames Create(string name, Layer2Id id, SchematicEntry childSchematicEntry)
        {
            return CreateInternal(name, id, childSchematicEntry, CreateInstance);
        }

        private static ChannelsNames CreateInstance(string designator, int[] values)
        {
            return new ChannelsNames(designator, values);
        }
    }
}
