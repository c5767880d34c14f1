using System;

namespace Melnotro.Alnevio
{
    /// <summary>
    /// The address of the parts data service a client is made for.
    /// </summary>
    public interface IAlnevioAddress
    {
        Uri Url { get; }
    }
}
