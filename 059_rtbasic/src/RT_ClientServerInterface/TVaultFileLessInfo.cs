/*
 * Holds vault and revision identifiers and a display name for an item, plus a lock flag kept as a
 * byte and exposed as a bool by reference.
 */
namespace RT_ClientServerInterface
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential)]
    public struct TVaultFileLessInfo
    {
        public string DoNotUse_VaultGuid;
        public string DoNotUse_VaultHRID;

        public string DoNotUse_RevisionGUID;
        public string DoNotUse_RevisionHRID;
        public string DoNotUse_DisplayName;

        /// <summary>
        /// Reinterprets lockedByteValue in place, so writes through the returned ref change that
        /// byte; UnscopedRef lets the field reference leave the getter.
        /// </summary>
        public ref bool Locked
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [UnscopedRef]
            get => ref System.Runtime.CompilerServices.Unsafe.As<byte, bool>(ref lockedByteValue);
        }

        byte lockedByteValue;
    }
}
