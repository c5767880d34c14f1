using System.IO;

namespace Melnotro.Performance.ExportImport
{
	/// <summary>
	/// Base class for importing callstacks of Melnotro internal format.
	/// Melnotro internal format is common name for all internal representations of callstacks.
	/// </summary>
	public abstract class CallstackImporter : ICallstackImporter
	{
		/// <summary>
		/// Imports callstacks from stream.
		/// </summary>
		/// <param name="stream">Stream</param>
		/// <param name="callstacks">Callstacks</param>
		/// <param name="parameters">Callstack parameters</param>
		public abstract void ImportFromStream(Stream stream, out ICallstackList callstacks, out IParameters parameters);

		/// <summary>
		/// Imports callstacks from text representation.
		/// </summary>
		/// <param name="value">Text representation of callstacks</param>
		/// <param name="callstacks">Callstacks</param>
		/// <param name="parameters">Callstack parameters</param>
		public abstract void ImportFromText(string value, out ICallstackList callstacks, out IParameters parameters);

		public void ImportFromFile(string fileName, out ICallstackList callstacks, out IParameters parameters)
		{
			using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				ImportFromStream(fs, out callstacks, out parameters);
			}
		}

		/// <summary>
		/// Copies the bytes into a new stream at position 0 so the stream importer reads from the
		/// start.
		/// </summary>
		public void ImportFromBytes(byte[] bytes, out ICallstackList callstacks, out IParameters parameters)
		{
			using (var ms = new MemoryStream())
			using (var br = new BinaryWriter(ms))
			{
				br.Write(bytes);
				ms.Position = 0;

				ImportFromStream(ms, out callstacks, out parameters);
			}
		}
	}
}
