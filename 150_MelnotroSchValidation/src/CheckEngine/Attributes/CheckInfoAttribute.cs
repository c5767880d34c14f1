using System;
using RT_Workspace;

namespace Melnotro.Sch.Validation.CheckEngine.Attributes
{
    /// <summary>
    /// The error kinds a check class reports.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class CheckInfoAttribute : Attribute
    {
        public CheckInfoAttribute(params TErrorKind[] errorKinds)
        {
            ErrorKinds = errorKinds;
        }

        public TErrorKind[] ErrorKinds { get; }
    }
}
