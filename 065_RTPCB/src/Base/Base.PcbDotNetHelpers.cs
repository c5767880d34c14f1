/*
 * Exposes one process-wide helper factory object that is obtained from a native export in
 * AdvPCB.dll. The first read of Factory makes a single P/Invoke call, whose out parameter is
 * marshaled as an interface, and later reads reuse that object.
 */
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using PcbDotNetHelperFactory;

namespace Base
{
    public static class PcbDotNetHelpers
    {
        internal class PcbExports
        {
			private const string PcbName = "AdvPCB.dll";

			[DllImport(PcbName, EntryPoint = "GetPcbDotNetHelperFactory")]
            public static extern void GetPcbDotNetHelperFactory([MarshalAs(UnmanagedType.Interface)] out IPcbDotNetHelperFactory factory);
		}
		/// <summary>
		/// Lazy in its default mode runs GetFactory at most once, even if several threads read
		/// Factory for the first time together.
		/// </summary>
		private static readonly System.Lazy<IPcbDotNetHelperFactory> LazyFactory = new(GetFactory);

		public static IPcbDotNetHelperFactory Factory { get { return LazyFactory.Value; } }

		[SuppressMessage("Style", "IDE0060:Remove unused parameter")]
		private static IPcbDotNetHelperFactory GetFactory()
        {
            PcbExports.GetPcbDotNetHelperFactory(out IPcbDotNetHelperFactory factory);
            return factory;
        }

    }
}
