// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;

namespace DevExpress.Mvvm.DataAnnotations {
    /// <summary>Marks a view-model method that is to be offered as a command.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class CommandAttribute : Attribute {
    }
}
