using System.Runtime.CompilerServices;

// Part 110's implementation adapters turn native callbacks into the managed ones through the
// wrappers' internal converters (ProcPrimitiveWrapper and its kin); the tests join the host
// through the entry point's Initialize, as the native entry point does.
// Part 118's tools hand the host a wrapper's implementation (report jumps, ungrouping); part 117,
// the native entry point, initializes the wrappers' entry point. The host stand-in's PCB server hands
// the tools its boards' implementations and iterates their primitives' as the native editor does.
[assembly: InternalsVisibleTo("Melnotro.Pcb")]
[assembly: InternalsVisibleTo("Melnotro.Pcb.Tools")]
[assembly: InternalsVisibleTo("Melnotro.Pcb.Root")]
[assembly: InternalsVisibleTo("Melnotro.Tests")]
[assembly: InternalsVisibleTo("Host")]
