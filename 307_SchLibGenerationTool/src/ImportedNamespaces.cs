// Names that the symbol wizard's files import and that no file of the tree declares: the SDK's EDP
// type that the pin's file imports statically (the pin's electrical types are the host's,
// RT_Workspace), and the DevExpress MVVM namespace for XPF that the preview imports.
namespace Melnotro.SDK.Domain.Interfaces
{
    public static class EDP
    {
    }
}

namespace DevExpress.Mvvm.Xpf { }
