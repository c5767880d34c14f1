using System;

namespace Melnotro.Dxp.Interfaces {
    /// <summary>
    /// Marks a type or member as part of the public SDK surface.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public class SdkPublicAttribute : Attribute {
    }
}
