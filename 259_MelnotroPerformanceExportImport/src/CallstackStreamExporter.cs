/*
 * Base for exporters that write only binary streams: text export throws NotSupportedException, and
 * the parameterless constructor keeps empty frames.
 */
using System;

namespace Melnotro.Performance.ExportImport
{
	public abstract class CallstackStreamExporter : CallstackExporter
	{
		protected CallstackStreamExporter()
			: base(false)
		{
		}

		protected CallstackStreamExporter(bool skipEmptyFrames)
			: base(skipEmptyFrames)
		{
		}

		public override string ExportToText(ICallstackList callstacks, IParameters parameters)
		{
			throw new NotSupportedException();
		}
	}
}
