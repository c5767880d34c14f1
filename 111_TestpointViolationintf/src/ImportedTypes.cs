// Types that files of this part import by `using static`, and of which they use nothing; declared
// here, empty, so that those directives resolve.

namespace RT_BAS
{
    // using static RT_BAS.Pascal, PascalTypes, ScannerTypes, Utils (ExpressionScriptVariables_intf.cs,
    // FTreeContainer_intf/FreeTreeContainer_intf.cs)
    internal static class Pascal
    {
    }

    internal static class PascalTypes
    {
    }

    internal static class ScannerTypes
    {
    }

    internal static class Utils
    {
    }
}

namespace RT_Generic
{
    // using static RT_Generic.Generic (the same two files)
    internal static class Generic
    {
    }
}

namespace Dlversioning_intf
{
    // using static Dlversioning_intf.DateTimeSupport (Embedobj_intf/IEmbeddedImplementation.cs)
    internal static class DateTimeSupport
    {
    }
}

namespace Melnotro.Pcb.DataModel.Net.Common
{
    // using static Melnotro.Pcb.DataModel.Net.Common.HelperMethods (TestpointViolation_intf/ITPUViolation_IllegalTentedImplementation.cs)
    internal static class HelperMethods
    {
    }
}
