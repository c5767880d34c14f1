/*
 * Declares read-only COM access to one sensitivity result. It returns a parameter name as a BSTR,
 * absolute and relative sensitivities and deviations as doubles, and a one-byte flag from
 * IsRelativeDeviationPercent that tells whether the relative deviation is a percentage.
 */
using BasicTypes;
using Rt_SimView;
using RT_VCLCallerInterface;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0FAB5EED-669E-4630-8EE3-A069042F6507")]
    public interface ISensitivityRecord
    {
        // Functions
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterName();
        double GetAbsoluteSensitivity();
        double GetAbsoluteSensitivityPercentage();
        double GetRelativeSensitivity();
        double GetRelativeDeviation();
        double GetNormalizedRelativeDeviation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRelativeDeviationPercent();
    }
}
