using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Tells which platform flavor is running.
    /// </summary>
    public interface IFlavor
    {
        PlatformFlavor Flavor { get; }
        /// <summary>
        /// if flavor version has a minimal requirement, we can express the requirement here.
        /// </summary>
        /// <param name="f">Function that returns a vesrsion string given a platform flavor.</param>
        /// <returns>bool</returns>
        bool MinimumVersionReq(Func<PlatformFlavor, string> f);
    }

}
