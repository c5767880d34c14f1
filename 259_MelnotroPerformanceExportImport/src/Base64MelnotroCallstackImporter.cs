/*
 * Reads callstacks from text in which Base64 data of the native binary format sits between the
 * begin and end boundary lines, possibly with other text around it. TryGetBase64Indexes finds both
 * boundaries, TryGetBase64Text cuts out that span, RemoveBoundary strips the boundaries and line
 * breaks, and the decoded bytes go to MelnotroCallstackImporter.
 */
using System;
using System.IO;
using System.Text;

namespace Melnotro.Performance.ExportImport
{
	/// <summary>
	/// Callstack importer for text Base64 representation of Melnotro native callstack format.
	/// Utilizes MelnotroCallstackImporter for parsing callstacks.
	/// </summary>
	public sealed class Base64MelnotroCallstackImporter : CallstackTextImporter
	{
		private const int MaxFileSize = 1024 * 1024;

		public static bool IsBase64Callstack(Stream stream)
		{
			// Checks at most the first 1 MiB of the stream and then puts the position back so the
			// caller can still read from where it was; the reader is opened with leaveOpen, so
			// disposing it does not close the stream.
			using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
			{
				long pos = stream.Position;
				var buffer = reader.ReadBytes(Math.Min((int)stream.Length, MaxFileSize));
				stream.Position = pos;

				return IsBase64Callstack(Encoding.UTF8.GetString(buffer));
			}
		}

		public static bool IsBase64Callstack(string value)
		{
			return TryGetBase64Indexes(value, out int _, out int _);
		}

		public override void ImportFromText(string value, out ICallstackList callstacks, out IParameters parameters)
		{
			if (String.IsNullOrEmpty(value))
				throw new ArgumentNullException();

			if (!TryGetBase64Text(value, out string base64Text))
				throw new InvalidDataException();

			ImportFromBase64Text(base64Text, out callstacks, out parameters);
		}

		private static bool TryGetBase64Indexes(string value, out int startIndex, out int endIndex)
		{
			startIndex = value.IndexOf(ExportImport.Consts.CallstackBase64Prefix, StringComparison.OrdinalIgnoreCase);
			if (startIndex == -1)
			{
				endIndex = -1;
				return false;
			}

			// The end boundary is searched only after the begin boundary, ignoring case, and on a
			// match endIndex moves past it so the span covers both boundaries.
			endIndex = value.IndexOf(ExportImport.Consts.CallstackBase64Suffix, startIndex + ExportImport.Consts.CallstackBase64Prefix.Length, StringComparison.OrdinalIgnoreCase);
			if (endIndex > 0)
				endIndex += ExportImport.Consts.CallstackBase64Suffix.Length;

			return endIndex != -1;
		}

		private static bool TryGetBase64Text(string value, out string base64Text)
		{
			if (!TryGetBase64Indexes(value, out int startIndex, out int endIndex))
			{
				base64Text = null;
				return false;
			}

			base64Text = value.Substring(startIndex, endIndex - startIndex);
			return true;
		}

		private static string RemoveBoundary(string valueWithBoundary)
		{
			// Relies on the span from TryGetBase64Text starting with the prefix and ending with
			// the suffix, so fixed lengths can be cut from both ends; the exporter's line breaks
			// are then removed before decoding.
			string withoutPrefix = valueWithBoundary.Trim().Remove(0, ExportImport.Consts.CallstackBase64Prefix.Length);
			string base64Data = withoutPrefix.Remove(withoutPrefix.Length - ExportImport.Consts.CallstackBase64Suffix.Length)
				.Replace("\r", "")
				.Replace("\n", "");
			return base64Data;
		}

		private static byte[] Base64Decode(string base64EncodedData)
		{
			return Convert.FromBase64String(base64EncodedData);
		}

		private void ImportFromBase64Text(string base64Text, out ICallstackList callstacks, out IParameters parameters)
		{
			var consoleExporter = new MelnotroCallstackImporter();
			consoleExporter.ImportFromBytes(Base64Decode(RemoveBoundary(base64Text)), out callstacks, out parameters);
		}
	}
}
