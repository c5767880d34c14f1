namespace Melnotro.Performance.ExportImport
{
	/// <summary>
	/// Consts and default values
	/// </summary>
	public class Consts
	{
		/// <summary>
		/// File signature of Melnotro callstack file.
		/// </summary>
		public const string MelnotroCallstackFileSignature = "Melnotro Profiler Data";

		/// <summary>
		/// File extension of Melnotro callstack file.
		/// </summary>
		public const string MelnotroCallstackFileExtension = ".PrfRpt";

		/// <summary>
		/// Archive extension
		/// </summary>
		public const string MelnotroCallstackFileZipExtension = ".zip";

		/// <summary>
		/// Archive entry for callstacks
		/// </summary>
		public const string MelnotroCallstackFileZipEntry = "ProfilerData" + MelnotroCallstackFileExtension;

		/// <summary>
		/// File extension of PerfView callstack file.
		/// </summary>
		public const string PerfViewXmlFileExtension = ".PerfView.XML";

		/// <summary>
		/// Callstack boundary begin.
		/// </summary>
		public const string CallstackBase64Prefix = "====== Melnotro Callstack Begin ======";

		/// <summary>
		/// Callstack boundary end.
		/// </summary>
		public const string CallstackBase64Suffix = "====== Melnotro Callstack End ======";

		/// <summary>
		/// Unknown entity
		/// </summary>
		public const string UnknownEntity = @"<unknown>";

		/// <summary>
		/// Unresolved symbol
		/// </summary>
		public const string UnresolvedSymbol = "<unresolved>";

		/// <summary>
		/// Default parameter value separator character.
		/// </summary>
		public const char DefaultParameterSeparator = '|';

		/// <summary>
		/// Format string for signalling start of exception callstack.
		/// </summary>
		public const string InnerExceptionCallstack = "==================== <<<<< Inner exception callstack : {0} >>>>> ====================";

		/// <summary>
		/// Exception callstack parameters separator
		/// </summary>
		public const string ExceptionParametersSeparator = "--------------------------------------------------";
	}
}
