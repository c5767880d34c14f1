using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace RT_ComponentSearch
{
    /// <summary>
    /// The flag is stored as a byte and exposed as ref bool, so it takes one byte and can be set
    /// through the property.
    /// </summary>
    public struct ManagedComponentSearchDialogResult
    {
        private byte isSuccessByteValue;

        public ManagedComponentIdentifier Component;

        /// <summary>
        /// UnscopedRef lets a struct member return a ref to its own field.
        /// </summary>
        [UnscopedRef]
        public ref bool IsSuccess { [MethodImpl(MethodImplOptions.AggressiveInlining)] get => ref Unsafe.As<byte, bool>(ref isSuccessByteValue); }
    }

    // The result of a search in a user interface.
    public struct ComponentSearchDialogResult
    {
        /// <summary>
        /// Each flag has its own backing byte, and the ref properties write into these bytes in
        /// place.
        /// </summary>
        private byte isSuccessByteValue;
        private byte isManagedByteValue;

        public ManagedComponentIdentifier ManagedComponent;
        public LibraryComponentIdentifier LibraryComponent;

        // UnscopedRef for val to access the value type bool.
        [UnscopedRef]
        public ref bool IsSuccess { [MethodImpl(MethodImplOptions.AggressiveInlining)] get => ref Unsafe.As<byte, bool>(ref isSuccessByteValue); }

        [UnscopedRef]
        public ref bool IsManaged { [MethodImpl(MethodImplOptions.AggressiveInlining)] get => ref Unsafe.As<byte, bool>(ref isManagedByteValue); }
    }

    // The result of a search in a backend.
    public struct TComponentSearchResult
    {
        private byte isManagedByteValue;

        public TManagedComponentRevision ManagedComponent;
        public LibraryComponentIdentifier LibraryComponent;

        /// UnscopedRef for val to access the value type bool.
        [UnscopedRef]
        public ref bool IsManaged { [MethodImpl(MethodImplOptions.AggressiveInlining)] get => ref Unsafe.As<byte, bool>(ref isManagedByteValue); }
    }
}
