/*
 * Declares the toggles and symbols path that control what a stack walk collects.
 */
namespace Melnotro.Performance;

public interface IStackWalkerOptions {
    bool CollectDebugSymbols { get; set; }
    string DebugSymbolsPath { get; set; }
    bool CollectManagedFrames { get; set; }
    bool CollectInternalDebugInfo { get; set; }

    string ToString ();
}
