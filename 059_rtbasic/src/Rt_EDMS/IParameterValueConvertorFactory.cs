using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Converts parameter values between the text a user sees and the number stored, by the
    /// parameter type's GUID; the stored number is in the type's default unit.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IParameterValueConvertorFactory
    {
        bool IsValidateDisplayValue(string argDisplayValue, string argParameterTypeGUID);

        bool TryParseDisplayValue(string argDisplayValue, string argParameterTypeGUID, ref double argRealValue);

        bool TryParseRealValue(double argRealValue, string argParameterTypeGUID, ref string argDisplayValue);

        bool IsSupportedParameterType(string argParameterTypeGUID);
    }
}
