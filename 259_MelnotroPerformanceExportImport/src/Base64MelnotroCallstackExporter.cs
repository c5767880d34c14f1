/*
 * Produces a text form of the native binary callstack export. The bytes from
 * MelnotroCallstackExporter are Base64-encoded, wrapped at 80 characters per line, and placed
 * between the begin and end boundary lines that the Base64 importer searches for.
 */
using System;
using System.Text;

namespace Melnotro.Performance.ExportImport
{
	/// <summary>
	/// Callstack exporter which exports callstacks to Base64 text representation of native Melnotro callstack format.
	/// </summary>
	public sealed class Base64MelnotroCallstackExporter : CallstackTextExporter
	{
		private const int MaxLineLength = 80;

		public override string ExportToText(ICallstackList callstacks, IParameters parameters)
		{
			var exporter = new MelnotroCallstackExporter();
			byte[] data = exporter.ExportToBytes(callstacks, parameters);

			string base64Encoded = Base64Encode(data);

			return AddBoundary(base64Encoded);
		}

		private static string AddBoundary(string value)
		{
			return $"{ExportImport.Consts.CallstackBase64Prefix}\r\n{value}\r\n{ExportImport.Consts.CallstackBase64Suffix}";
		}

		private static string Base64Encode(byte[] bytes)
		{
			string base64 = Convert.ToBase64String(bytes);
			var sb = new StringBuilder();
			while (!String.IsNullOrEmpty(base64))
			{
				// Takes full 80-character chunks until the remainder is shorter, so 200 characters
				// become lines of 80, 80 and 40, and Trim then drops the newline after the last
				// one.
				var length = base64.Length > MaxLineLength ? MaxLineLength : base64.Length;
				sb.AppendLine(base64.Substring(0, length));
				base64 = base64.Remove(0, length);
			}

			return sb.ToString().Trim();
		}
	}
}
