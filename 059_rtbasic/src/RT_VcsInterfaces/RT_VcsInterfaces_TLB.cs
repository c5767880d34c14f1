/*
 * Mirrors native callback and settings records so Delphi code can exchange them with .NET.
 * TAddedFileCallBackMethod is the code/data pointer pair of a Delphi method pointer. When built
 * from a managed TAddedFileCallBack, it wraps the delegate in a MethodDelegate, caches that
 * wrapper in a locked static dictionary and stores the wrapper's native function pointer. Invoke
 * turns the pointer back into a delegate and calls it, passing Data as the self argument.
 * TVCSAddFilesSettings lays out the add-files settings record field by field, embeds such a
 * callback and holds its Booleans as single bytes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

using RT_ClientServerInterface;
using RT_VCSFileNames;

namespace RT_VcsInterfaces
{
    /// <declaration>type DAddedFileCallBack = procedure(AFileName: WideString; AReturn: TAddedFileReturn; out AAbort: Boolean) of object</declaration>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TAddedFileCallBackMethod
    {
        /// <summary>
        /// Code address
        /// </summary>
        public IntPtr Code = default;

        /// <summary>
        /// Data address
        /// </summary>
        public IntPtr Data = default;

        /// <summary>
        /// Stores a raw code/data pair as given; Zero uses this constructor with two null pointers.
        /// </summary>
        public TAddedFileCallBackMethod(IntPtr code, IntPtr data)
        {
            Code = code;
            Data = data;
        }

        /// <summary>
        /// Builds a native entry point for a managed callback; Data stays zero because the wrapper
        /// ignores its self argument.
        /// </summary>
        public TAddedFileCallBackMethod(TAddedFileCallBack method)
        {
            MethodDelegate deleg;
            // The lock guards the shared dictionary against constructors that run at the same time
            // on several threads.
            lock (KeptDelegates)
            {
                // Reusing a cached wrapper gives the same callback the same native pointer.
                // Keeping the wrapper in the dictionary also stops the garbage collector from
                // freeing a delegate that native code still points at.
                if (!KeptDelegates.TryGetValue(method, out deleg))
                {
                    deleg = CreateMethodDelegate(method);
                    KeptDelegates.Add(method, deleg);
                }
            }
            Code = Marshal.GetFunctionPointerForDelegate(deleg);
            Data = IntPtr.Zero;
        }

        /// <summary>
        /// Holds the marshalled delegates so their native entry points stay valid.
        /// </summary>
        private static readonly Dictionary<TAddedFileCallBack, MethodDelegate> KeptDelegates = new Dictionary<TAddedFileCallBack, MethodDelegate>();

        public void Invoke(string AFileName, TAddedFileReturn AReturn, out bool AAbort)
        {
            // Rebuilds a callable delegate from the stored pointer; a zero Code makes
            // GetDelegateForFunctionPointer throw, and Allocated lets a caller test for that case
            // first.
            var deleg = (MethodDelegate)Marshal.GetDelegateForFunctionPointer(Code, typeof(MethodDelegate));
            deleg(Data, AFileName, AReturn, out AAbort);
        }

        /// <summary>
        /// Only Code decides whether a callback is set; Data is zero for wrappers built from
        /// managed callbacks.
        /// </summary>
        public bool Allocated()
        {
            return Code != IntPtr.Zero;
        }

        private static MethodDelegate CreateMethodDelegate(TAddedFileCallBack method)
        {
            // Local function that matches MethodDelegate; it ignores self and passes the abort
            // flag straight back from the callback.
            void MethodDelegate([In] IntPtr self, [In] string AFileName, TAddedFileReturn AReturn, [MarshalAs(UnmanagedType.I1)] out bool AAbort)
            {
                method(AFileName, AReturn, out AAbort);
            }

            return MethodDelegate;
        }

        /// <summary>
        /// Null callback, for which Allocated returns false.
        /// </summary>
        public static readonly TAddedFileCallBackMethod Zero = new TAddedFileCallBackMethod(IntPtr.Zero, IntPtr.Zero);

        /// <summary>
        /// Delegate representing a method as seen by Delphi.
        /// </summary>
        private delegate void MethodDelegate(
            [In] IntPtr self, [In, MarshalAs(UnmanagedType.BStr)] string AFileName,
            TAddedFileReturn AReturn, [MarshalAs(UnmanagedType.I1)] out bool AAbort
        );
    }

    /// <typedef>TVCSAddFilesSettings = RECORD LocalProject: WideString; CommonSourcePath: WideString; RepositoryPath: WideString; ModulePath: WideString; KeepCheckedOut: Boolean; Comment: WideString; FileNames: IVcsFileNames; HaveOtherDrives: Boolean; AddedFileCallBack: TAddedFileCallBack; Project: IDXPProject; END; PVCSAddFilesSettings = ^TVCSAddFilesSettings;</typedef>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TVCSAddFilesSettings
    {
        [MarshalAs(UnmanagedType.BStr)] public string LocalProject;
        [MarshalAs(UnmanagedType.BStr)] public string CommonSourcePath;
        [MarshalAs(UnmanagedType.BStr)] public string RepositoryPath;
        [MarshalAs(UnmanagedType.BStr)] public string ModulePath;
        /// <summary>
        /// The Boolean is stored as one byte so the field keeps a one-byte size in this layout. The
        /// accessor views that byte as bool, and UnscopedRef lets it return a ref into the struct,
        /// so writes through it change this instance.
        /// </summary>
        private byte keepCheckedOutByteValue;
        public ref bool KeepCheckedOut
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [UnscopedRef]
            get => ref Unsafe.As<byte, bool>(ref keepCheckedOutByteValue);
        }
        [MarshalAs(UnmanagedType.BStr)] public string Comment;
        [MarshalAs(UnmanagedType.Interface)] public IVcsFileNames FileNames;
        private byte haveOtherDrivesByteValue;
        public ref bool HaveOtherDrives
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [UnscopedRef]
            get => ref Unsafe.As<byte, bool>(ref haveOtherDrivesByteValue);
        }
        /// <summary>
        /// Embedded code/data pair rather than a managed delegate, so the record keeps its native
        /// layout.
        /// </summary>
        public TAddedFileCallBackMethod AddedFileCallBack;
        [MarshalAs(UnmanagedType.Interface)] public IDXPProject Project;
    }
}
