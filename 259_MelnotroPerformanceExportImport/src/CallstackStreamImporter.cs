using System;

namespace Melnotro.Performance.ExportImport
{
	/// <summary>
	/// Base class for stream importer.
	/// </summary>
	public abstract class CallstackStreamImporter : CallstackImporter
	{
		/// <summary>
		/// Binary-only importer, so text input is not supported.
		/// </summary>
		public override void ImportFromText(string value, out ICallstackList callstacks, out IParameters parameters)
		{
			throw new NotSupportedException();
		}
	}
}
