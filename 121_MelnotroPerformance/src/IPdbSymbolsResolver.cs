/*
 * Reads PDB identity from a PE image and writes symbols into a stack list, a single stack or one
 * frame.
 */
namespace Melnotro.Performance;

public interface IPdbSymbolsResolver {
    IPdbSymbolsResolverOptions Options { get; }

    IPdbInfo? ReadPdbInfoFromPEImage (string? dllOrExePath);

    void WriteSymbolsToCallstacks (ICallstackList? callstacks);
    void WriteSymbolsToCallstack (ICallstack? callstack);
    void WriteSymbolToFrame (ICallstackFrame? frame);
}
