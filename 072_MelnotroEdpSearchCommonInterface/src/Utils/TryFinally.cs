namespace Melnotro.Edp.Search.Common.Interfaces.Utils;

/// <summary>
/// Provides 'try {} then {} finally {}' constructs for usage with 'using' statements.
/// Example of usage:
///	using (TryFinally.Nothing())
///	{
///		Console.WriteLine("Inside 'try {}' constructs.");
///	}
/// </summary>
public struct TryFinally : IDisposable
{
    private readonly Action runAfter;

    /// <summary>
    /// runBefore runs right away in the constructor, and runAfter runs when the using block is
    /// disposed. Either one may be null.
    /// </summary>
    public TryFinally(Action runBefore, Action runAfter)
    {
        runBefore?.Invoke();
        this.runAfter = runAfter;
    }

    public static IDisposable Nothing()
    {
        return new TryFinally(null, null);
    }

    /// <summary>
    /// This is an explicit interface member, so disposal happens only through IDisposable. Each
    /// boxed copy runs runAfter once per Dispose call.
    /// </summary>
    void IDisposable.Dispose()
    {
        runAfter?.Invoke();
    }
}
