/*
 * Converts the parameter value type enum to the protobuf DTO's nested enum one case at a time, so
 * the result never depends on the numeric order of either enum.
 */
using System;

namespace Melnotro.Performance.ExportImport.Protobuf
{
    /// <summary>
    /// Maps a parameter's value type to its type in the callstack file.
    /// </summary>
    public static class ParameterValueTypeExtensions
    {
        public static ParameterValueDTO.Types.ParameterValueType ToParameterValueTypeDTO(this ParameterValueType valueType)
        {
            switch (valueType)
            {
                case ParameterValueType.String: return ParameterValueDTO.Types.ParameterValueType.TypeString;
                case ParameterValueType.Double: return ParameterValueDTO.Types.ParameterValueType.TypeDouble;
                case ParameterValueType.Integer: return ParameterValueDTO.Types.ParameterValueType.TypeInteger;
                case ParameterValueType.Boolean: return ParameterValueDTO.Types.ParameterValueType.TypeBoolean;
                // Any value without a case, such as an added enum member or a cast integer, throws
                // instead of falling back to a default.
                default: throw new ArgumentOutOfRangeException(nameof(valueType), valueType, null);
            }
        }
    }
}
