using System;

namespace Melnotro.Dxp.Interfaces {
    /// <summary>
    /// Keeps a member of an SDK-public type out of the public SDK surface.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public class SdkHiddenAttribute : Attribute {
    }
}
