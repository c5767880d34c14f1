/*
 * Three distinct byte values, 0 to 2, for variable kinds, plus two alias names.
 */
namespace BasicTypes
{
    public enum TVariableType : byte
    {
        eVariableType_General = 0,
        eVariableType_Digital,
        eVariableType_NodeVoltage,
        // The simulation dashboard's (152) names of the same types.
        Digital = eVariableType_Digital,
        /// <summary>
        /// Digital and NodeVoltage reuse values 1 and 2, so each of those values has two names and
        /// Enum.ToString may return either one.
        /// </summary>
        NodeVoltage = eVariableType_NodeVoltage
    }
    
    public static class TVariableTypeConsts
    {
        public const TVariableType First = TVariableType.eVariableType_General;
        /// <summary>
        /// The aliases add no new value, so Last stays at 2.
        /// </summary>
        public const TVariableType Last = TVariableType.eVariableType_NodeVoltage;
    }
}
