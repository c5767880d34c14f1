// A namespace that part 186's exporter imports and that holds no type it uses (its board is RT_PCB's
// IPCB_Board); one internal marker class, since an empty namespace does not reach another assembly.
namespace RT_DotNetPCBInterface { internal static class NamespaceMarker { } }
