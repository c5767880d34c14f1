using System.Runtime.InteropServices;

namespace RT_Security
{
    /// <summary>
    ///   <para>A struct representing a method. This structure is used to marshal C++ method pointers.</para>
    /// </summary>
    public struct TCheckTechnologySetSupportFuncMethod
    {
      /// <summary>
      /// Code holds the native function pointer. Data is passed back as the first argument on every
      /// call.
      /// </summary>
      public nint Code;
      public nint Data;

      public static readonly TCheckTechnologySetSupportFuncMethod Zero = new(System.IntPtr.Zero, System.IntPtr.Zero);
      /// <summary>
      /// The first parameter receives Data. The string crosses the boundary as a BSTR, so the
      /// native side must use the same signature.
      /// </summary>
      private delegate void MethodDelegate([In] nint self, [In, MarshalAs(UnmanagedType.BStr)] string ATechnologySet);


      /// <summary>
      ///   <para>Creates a structure with the specified code pointer and data.</para>
      /// </summary>
      /// <param name="code">
      ///   <para>The code pointer.</para>
      /// </param>
      /// <param name="data">
      ///   <para>The data pointer.</para>
      /// </param>
      public TCheckTechnologySetSupportFuncMethod(nint code, nint data)
      {
        Code = code;
        Data = data;
      }

      /// <summary>
      ///   <para>Creates a structure with a specified managed method reference.</para>
      /// </summary>
      /// <param name="method">
      ///   <para>A delegate with a signature matching the method to be specified for this structure.</para>
      /// </param>
      public TCheckTechnologySetSupportFuncMethod(TCheckTechnologySetSupportFunc method)
      {
        Code = Marshal.GetFunctionPointerForDelegate(CreateMethodDelegate(method));
        // Data stays zero because the managed wrapper ignores its first argument.
        Data = System.IntPtr.Zero;
      }

      public void Invoke(string ATechnologySet)
      {
        // Call only when Allocated() is true, because a zero Code pointer cannot be turned into a
        // delegate.
        Marshal.GetDelegateForFunctionPointer<MethodDelegate>(Code)(Data, ATechnologySet);
      }

      /// <summary>
      ///   <para>Determines if a method is allocated, i.e. not equal to ‘null’ in C++.</para>
      /// </summary>
      /// <returns>
      ///   <para>
      ///   <para>'True' if the code part of this structure is not zero. Otherwise false</para>
      /// </para>
      /// </returns>
      public bool Allocated()
      {
        // Only Code is tested, since Data is legitimately zero for wrapped managed methods.
        return !(Code == System.IntPtr.Zero);
      }

      // Creates a delegate for a managed method invoker
      private static MethodDelegate CreateMethodDelegate(TCheckTechnologySetSupportFunc method)
      {
        return delegate( nint self, string ATechnologySet) {
          method(ATechnologySet);
        };
      }
    }
}
