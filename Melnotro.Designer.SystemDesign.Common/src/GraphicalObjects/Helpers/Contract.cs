using System;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers
{
    /// <summary>
    /// Argument contracts: a condition that does not hold throws the named exception.
    /// </summary>
    public static class Contract
    {
        public static void Requires<TException>(bool condition) where TException : Exception, new()
        {
            if (!condition)
                throw new TException();
        }
    }
}
