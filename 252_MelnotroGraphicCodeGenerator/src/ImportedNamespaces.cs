// A namespace the generator imports and that holds no type it uses (the interface it implements is
// the host's RT_PCB.IPCB_GraphicCodeGenerator of part 065); declared here so the using resolves.
namespace Melnotro.RT_PCB { internal static class NamespaceMarker { } }
