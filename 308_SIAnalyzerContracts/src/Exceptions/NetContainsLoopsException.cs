using System;

namespace SIAnalyzer.Contracts.Exceptions;

/// <summary>
/// A solved net whose sections close a loop: the delay along it has no single path, so it gets no
/// processed result.
/// </summary>
public class NetContainsLoopsException : Exception
{
    public NetContainsLoopsException(string netName) : base("Net \"" + netName + "\" contains loops")
    {
    }
}
