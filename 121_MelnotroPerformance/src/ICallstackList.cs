/*
 * Declares an indexed, clearable collection of call stacks, where the indexer and GetCallstack
 * both take a position.
 */
namespace Melnotro.Performance;

public interface ICallstackList {
    int Count { get; }

    ICallstack this[int index] { get; }

    void AddCallstack (ICallstack value);
    ICallstack GetCallstack (int index);
    void Clear ();

    bool IsEqualTo (ICallstackList other);
}
