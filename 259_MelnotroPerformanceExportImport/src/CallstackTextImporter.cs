/*
 * Turns stream import into text import: the whole stream is read as one string for ImportFromText,
 * and disposing the reader also closes the stream.
 */
using System.IO;

namespace Melnotro.Performance.ExportImport
{
	/// <summary>
	/// Base class for text importer
	/// </summary>
	public abstract class CallstackTextImporter : CallstackImporter
	{
		public override void ImportFromStream(Stream stream, out ICallstackList callstacks, out IParameters parameters)
		{
			using (var reader = new StreamReader(stream))
			{
				string value = reader.ReadToEnd();

				ImportFromText(value, out callstacks, out parameters);
			}
		}
	}
}
