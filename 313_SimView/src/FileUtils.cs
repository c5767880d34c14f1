using System;
using System.IO;
using rt_basic;

namespace SimView
{
	/// <summary>
	/// FileUtils, a collection of file helper functions.
	/// </summary>
	public static class FileUtils
	{
		/// <summary>
		/// Size of buffer used when reading and writing strings.
		/// </summary>
		private const int BufferSize = 256 * 8; 

		/// <summary>
		/// Create a file for writing.
		/// </summary>
		/// <param name="path">File path</param>
		/// <returns>Binary Writer</returns>
		public static BinaryWriter OpenBinaryFileForWriting(string path)
		{
			return new BinaryWriter(OpenForWriting(path));
		}

		/// <summary>
		/// Open a file for reading.
		/// </summary>
		/// <param name="path">File path</param>
		/// <returns>Binary Reader</returns>
		public static BinaryReader OpenBinaryFileForReading(string path)
		{
			return new BinaryReader(OpenForReading(path));
		}

		/// <summary>
		/// Create a text file for writing.
		/// </summary>
		/// <param name="path">File path</param>
		/// <returns>Stream Writer</returns>
		public static StreamWriter OpenTextFileForWriting(string path)
		{
			return new StreamWriter(OpenForWriting(path));
		}

		/// <summary>
		/// Open a text file for reading.
		/// </summary>
		/// <param name="path">File path</param>
		/// <returns>Stream Reader</returns>
		public static StreamReader OpenTextFileForReading(string path)
		{
			return new StreamReader(OpenForReading(path));
		}

		/// <summary>
		/// Close a file previously opened for reading or writing.
		/// </summary>
		/// <param name="file">File identifier</param>
		public static void CloseFile(System.IDisposable file)
		{
			file.Dispose();			
		}

		/// <summary>
		/// Write legacy data value to a binary file.
		/// </summary>
		/// <param name="writer">Binary writer to write to</param>
		/// <param name="dataValue">Data value to write</param>
		public static void WriteOldDataValue(BinaryWriter writer, TDataValue dataValue)
		{
			// The value is narrowed to a 4 byte float for the legacy layout, so precision beyond
			// float is lost on write.
			writer.Write((float)(double)dataValue);
		}

		/// <summary>
		/// Write data value to a binary file.
		/// </summary>
		/// <param name="writer">Binary writer to write to</param>
		/// <param name="dataValue">Data value to write</param>
		public static void WriteDataValue(BinaryWriter writer, TDataValue dataValue )
		{
			writer.Write((double)dataValue);
		}

		/// <summary>
		/// Read raw data from a binary file that was written with release 5.2 or earlier.
		/// </summary>
		/// <param name="reader">Binary reader</param>
		/// <param name="dataValue">Where to place data values</param>
		public static void ReadOldDataValue(BinaryReader reader, out TDataValue dataValue)
		{
			// Legacy files store 4 bytes per value; reading them with ReadDataValue would take 8
			// bytes and misalign every later value.
			dataValue = (double)reader.ReadSingle ();			
		}

		/// <summary>
		/// Read raw data from a binary file that was created in
		/// release 5.3 or later.
		/// </summary>
		/// <param name="reader">Binary reader</param>
		/// <param name="dataValue">Where to place data values</param>
		public static void ReadDataValue( BinaryReader reader, out TDataValue dataValue )
		{
			dataValue = reader.ReadDouble ();
		}

		/// <summary>
		/// Skip data to the next point to be read.
		/// </summary>
		/// <param name="reader">Binary reader</param>
		/// <param name="byteCount">Number of bytes per skipped point</param>
		public static void SkipData(BinaryReader reader, int byteCount)
		{
			// The seek is relative to the current position, so byteCount must match the size of
			// one stored value, 4 for legacy files and 8 otherwise.
			reader.BaseStream.Seek(byteCount, SeekOrigin.Current);
		}
		
		/// <summary>
		/// Write LF terminated string to a binary file.
		/// </summary>
		/// <param name="writer">Binary writer</param>
		/// <param name="str">String to write</param>
		public static void WriteLine(BinaryWriter writer, string str)
		{
			// The buffer is a fixed BufferSize, so a string longer than BufferSize - 1 characters
			// is cut short to leave room for the LF. For example, a 3000 character string writes
			// 2047 characters plus the LF, 2048 bytes in all.
			byte[] buffer = new byte[BufferSize];
			int count = Math.Min(BufferSize, str.Length + 1);
			FileUtils.CopyStringToByteArray(str, buffer, count - 1);
			// The LF always goes in the last written byte, so even an empty string writes one
			// byte, the single LF.
			buffer[count - 1] = 10;
			writer.Write(buffer, 0, count);
		}

		/// <summary>
		/// Read LF terminated string from a binary file. Strings longer
		/// than BufferSize will stop at BufferSize characters.
		/// Cannot use BinaryReader.ReadLine because it reads _Unicode_ strings
		/// and we need ASCII!
		/// </summary>
		/// <param name="reader">Binary reader</param>
		/// <param name="str">String reference</param>
		/// <returns>False if end of file was reached without reading anything</returns>
		public static bool ReadLine(BinaryReader reader, out string str)
		{
			Stream stream = reader.BaseStream;
			byte[] buffer = new byte[BufferSize];
			int c = 0;
			int count = 0;
			// Reading stops after BufferSize bytes even with no LF, so the rest of a long line is
			// returned by the next call.
			for (; count < BufferSize; count++)
			{
				c = stream.ReadByte();
				// EOF
				if (c == -1) 
				{
					break;
				}
					// LF
				else if (c == 10)
				{
					break;
				}
				// The LF itself is never stored, so the returned string has no terminator.
				buffer[count] = (byte) c;
			}
			// Bytes above 127 are not ASCII and come back as the ASCII replacement character.
			str = System.Text.Encoding.ASCII.GetString(buffer, 0, count);
			// A last line with no LF before end of file still returns true; only end of file with
			// nothing read returns false.
			return ((c != -1) || (count > 0));
		}

		/// <summary>
		/// Write string as a line of text to the text file writer.
		/// </summary>
		/// <param name="writer">Stream writer</param>
		/// <param name="str">String to write</param>
		public static void WriteTextLine(StreamWriter writer, string str)
		{
			writer.WriteLine(str);
		}

		/// <summary>
		/// Read a line of text from the stream reader.
		/// </summary>
		/// <param name="reader">Stream reader</param>
		/// <param name="str">String reference</param>
		/// <returns>False if end of file was reached without reading anything</returns>
		public static bool ReadTextLine(StreamReader reader, out string str)
		{
			// An empty line before end of file returns true with an empty string, so callers must
			// use the return value, not the string, to detect the end.
			if (reader.EndOfStream)
			{
				str = String.Empty;
				return false;
			}
			else
			{
				str = reader.ReadLine();
				return true;
			}
		}

		/// <summary>
		/// Create a file for writing.
		/// </summary>
		/// <param name="path">File path</param>
		/// <returns>Opened file identifier</returns>
		private static FileStream OpenForWriting(string path)
		{
			// FileMode.Create truncates an existing file.
			return System.IO.File.Open(path, FileMode.Create, FileAccess.Write);
		}

		/// <summary>
		/// Open a file for reading.
		/// </summary>
		/// <param name="path">File path</param>
		/// <returns>Opened file identifier</returns>
		private static FileStream OpenForReading(string path)
		{
			// OpenOrCreate makes an empty file when the path does not exist, so reading a missing
			// file gives an immediate end of file instead of an exception.
			return System.IO.File.Open(path, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read);
		}

		/// <summary>
		/// Copy a C# string to a byte array.
		/// </summary>
		/// <param name="source">String</param>
		/// <param name="dest">Byte array</param>
		/// <param name="maxLength">Maximum string length</param>
		private static void CopyStringToByteArray(string source, byte[] dest, int maxLength)
		{
			// Non-ASCII characters become the ASCII replacement character, one byte each.
			byte[] stringBytes = System.Text.Encoding.ASCII.GetBytes (source);
			int length = Math.Min(stringBytes.Length, maxLength);
			System.Buffer.BlockCopy (stringBytes, 0, dest, 0, length);
		}

	}
}
