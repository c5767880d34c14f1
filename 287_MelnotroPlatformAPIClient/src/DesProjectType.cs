using System.CodeDom.Compiler;
using StrawberryShake;

// ReSharper disable ArrangeTypeMemberModifiers
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace Melnotro.PlatformAPIClient
{
    [GeneratedCode("StrawberryShake", "13.8.1.0")]
    public enum DesProjectType
    {
        HarnessDesign,
        None,
        PcbProject,
        SystemDesign,
    }
}
