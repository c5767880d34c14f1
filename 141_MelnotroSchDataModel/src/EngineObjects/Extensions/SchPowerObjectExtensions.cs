/*
 * Resets a power object's override display string, taking a name from its reuse block's mapping
 * when one applies.
 */
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Extensions
{
    public static class SchPowerObjectExtensions
    {
        public static void SetDefaultOverrideDisplayString(this ISchPowerObject powerObject)
        {
            // Stays empty unless the object is a block object, its container is a reuse block, and
            // the mapping has an entry for its current text.
            string defaultOverrideString = string.Empty;

            if (powerObject.GetState_IsSchematicBlockObject())
            {
                if (powerObject.GetState_Container() is ISchematicReuseBlock reuseBlock &&
                    reuseBlock.PowerObjectsNameMappings.TryGetValue(powerObject.GetState_Text(), out string alternativePowerObjectName))
                {
                    defaultOverrideString = alternativePowerObjectName;
                }
            }
            powerObject.SetState_OverrideDisplayString(defaultOverrideString);
        }
    }
}
