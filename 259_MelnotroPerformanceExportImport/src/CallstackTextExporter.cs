using System;
using System.IO;

namespace Melnotro.Performance.ExportImport
{
	/// <summary>
	/// Base class for text exporter. It allows include separators between callstacks and callstack parameters.
	/// </summary>
	public abstract class CallstackTextExporter : CallstackExporter
	{
		/// <summary>
		/// Separator line to be included between callstacks
		/// </summary>
		protected string CallstacksSeparatorLine { get; }

		/// <summary>
		/// Separator line to be included between callstacks and callstack parameters
		/// </summary>
		protected string CallstackParametersSeparatorLine { get; }

		/// <summary>
		/// Initializes this exporter
		/// </summary>
		protected CallstackTextExporter()
			: this(false, null, null)
		{
		}

		/// <summary>
		/// Initializes this exporter
		/// </summary>
		/// <param name="skipEmptyFrames">Skip empty frames</param>
		protected CallstackTextExporter(bool skipEmptyFrames)
			: this(skipEmptyFrames, null, null)
		{
		}

		/// <summary>
		/// Initializes this exporter
		/// </summary>
		/// <param name="callstacksSeparatorLine">Separator line to be included between callstacks</param>
		protected CallstackTextExporter(string callstacksSeparatorLine)
			: this(false, callstacksSeparatorLine, null)
		{
		}

		/// <summary>
		/// Initializes this exporter
		/// </summary>
		/// <param name="callstacksSeparatorLine">Separator line to be included between callstacks</param>
		/// <param name="callstackParametersSeparatorLine">Separator line to be included between callstacks and callstack parameters</param>
		protected CallstackTextExporter(string callstacksSeparatorLine, string callstackParametersSeparatorLine)
			: this(false, callstacksSeparatorLine, callstackParametersSeparatorLine)
		{
		}

		/// <summary>
		/// Initializes this exporter
		/// </summary>
		/// <param name="skipEmptyFrames">Skip empty frames</param>
		/// <param name="callstacksSeparatorLine">Separator line to be included between callstacks</param>
		/// <param name="callstackParametersSeparatorLine">Separator line to be included between callstacks and callstack parameters</param>
		protected CallstackTextExporter(bool skipEmptyFrames, string callstacksSeparatorLine, string callstackParametersSeparatorLine)
			: base(skipEmptyFrames)
		{
			CallstacksSeparatorLine = callstacksSeparatorLine;
			// A null callstack separator later means "none", while this one becomes empty, so it
			// is never null.
			CallstackParametersSeparatorLine = callstackParametersSeparatorLine ?? String.Empty;
		}

		public override void ExportToStream(Stream stream, ICallstackList callstacks, IParameters parameters)
		{
			// Disposing the writer also closes the caller's stream.
			using (var writer = new StreamWriter(stream))
			{
				writer.Write(ExportToText(callstacks, parameters));
			}
		}

		protected string CallstackSeparatorLine(int callstackIndex)
		{
			if (CallstacksSeparatorLine == null)
				return String.Empty;

			// The separator is a format string. {0} receives the callstack index, and stray braces
			// throw FormatException.
			return String.Format(CallstacksSeparatorLine, callstackIndex);
		}
	}
}
