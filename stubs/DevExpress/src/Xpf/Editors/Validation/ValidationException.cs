// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;

namespace DevExpress.Xpf.Editors.Validation {
    /// <summary>An editor's value that failed its validation.</summary>
    public class ValidationException : Exception {
        public ValidationException(string message) : base(message) {
        }
    }
}
