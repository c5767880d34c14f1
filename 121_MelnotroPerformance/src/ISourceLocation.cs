/*
 * Declares a file name and line number pair, with an emptiness test.
 */
namespace Melnotro.Performance;

public interface ISourceLocation {
    string FileName { get; }
    uint LineNumber { get; }

    bool IsEmpty { get; }

    string ToString ();
}
