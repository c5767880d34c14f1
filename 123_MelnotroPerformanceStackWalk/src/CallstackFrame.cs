using System.Linq;
using System.Text;

namespace Melnotro.Performance.StackWalk
{
    /// <summary>
    /// Generic frame for callstack.
    /// </summary>
    public sealed class CallstackFrame : ICallstackFrame
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CallstackFrame" /> class.
        /// </summary>
        /// <param name="instructionPointer">The instruction pointer.</param>
        /// <param name="isManaged">if set to <c>true</c> [is managed].</param>
        public CallstackFrame(long instructionPointer, bool isManaged)
        {
            InstructionPointer = instructionPointer;
            IsManaged = isManaged;
        }

        /// <summary>
        /// Gets the instruction pointer.
        /// </summary>
        /// <value>
        /// The instruction pointer.
        /// </value>
        public long InstructionPointer { get; }

        #region Implementation

        public override string ToString()
        {
            return NameWithSourceLocation;
        }

        string ICallstackFrame.ToString(bool includeMethodName, bool includeSourceLocation)
        {
            var result = new StringBuilder();
            // Output is the 16-digit hex instruction pointer, then " +offset" from the module
            // base, or 18 spaces when the module is unknown so the columns still line up.
            result.Append($"{InstructionPointer.ToString("X16")}");
            var offset = ModuleInfo != null
                             ? " +" + (InstructionPointer - ModuleInfo.ModuleBase).ToString("X16")
                             : new string(' ', 18);
            result.Append(offset);
            if (!IsEmpty)
            {
                var nameText = includeMethodName && includeSourceLocation ? NameWithSourceLocation : Name;
                // Without method names, only the module part before '!' is kept, so "mod!Foo"
                // becomes "mod". Names with no '!' are left whole.
                if (!includeMethodName)
                {
                    var moduleNameIndex = nameText.IndexOf('!');
                    if (moduleNameIndex >= 0)
                        nameText = nameText.Remove(moduleNameIndex);
                }
                result.Append($" {nameText}");
            }
            return result.ToString();
        }

        #region ICallstackFrame Members

        /// <summary>
        /// Gets or sets the module info.
        /// </summary>
        /// <value>
        /// The module info.
        /// </value>
        public IModuleInfo ModuleInfo { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        public string NameWithSourceLocation
        {
            get
            {
                // The source location is added in brackets only when it formats to non-empty text.
                var sourceLocationName = SourceLocation?.ToString();
                return string.IsNullOrEmpty(sourceLocationName) ? Name : Name + " [" + sourceLocationName + "]";
            }
        }

        /// <summary>
        /// A frame with no resolved name is empty, and ToString then prints only the addresses.
        /// </summary>
        public bool IsEmpty => string.IsNullOrEmpty(Name);

        /// <summary>
        /// Gets or sets a value indicating whether this instance is managed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is managed; otherwise, <c>false</c>.
        /// </value>
        public bool IsManaged { get; set; }

        /// <summary>
        /// Gets or sets the managed methodToken.
        /// </summary>
        /// <value>
        /// The managed methodToken.
        /// </value>
        public uint MethodToken { get; set; }

        /// <summary>
        /// Gets or sets the managed IL offset.
        /// </summary>
        /// <value>
        /// The managed IL offset.
        /// </value>
        public uint ILOffset { get; set; }

        /// <summary>
        /// Gets or sets the source location.
        /// </summary>
        /// <value>
        /// The source location.
        /// </value>
        public ISourceLocation SourceLocation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is symbol resolved.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is symbol resolved; otherwise, <c>false</c>.
        /// </value>
        public bool IsSymbolResolved { get; set; }

        /// <inheritdoc />
        public bool IsEqualTo(ICallstackFrame argOther)
        {
            // The module check passes when both modules are null or when they compare equal.
            // SourceLocation, token and IL offset are not compared.
            return argOther != null && InstructionPointer == argOther.InstructionPointer &&
                   Name == argOther.Name &&
                   IsManaged == argOther.IsManaged &&
                   (ModuleInfo == null && argOther.ModuleInfo == null ||
                    ModuleInfo != null && ModuleInfo.IsEqualTo(argOther.ModuleInfo));
        }

        #endregion

        #endregion
    }
}
