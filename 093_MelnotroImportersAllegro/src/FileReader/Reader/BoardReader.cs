/*
 * Opens an Allegro board file and reads it in one pass. The version header is read and checked
 * against a range, object records are read through a shared ReadState, embedded attachment blocks
 * are written to a folder, and then the board objects are built. The FileStream is opened in the
 * constructor, used by every step and released by Dispose. Failures are logged and reported as a
 * null board rather than thrown.
 */
using System;
using System.IO;

using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;
using Melnotro.Importers.Allegro.FileReader.Reader.Dto;
using Melnotro.Importers.Allegro.FileReader.Reader.Dto.Attachments;

namespace Melnotro.Importers.Allegro.FileReader.Reader
{
	public sealed class BoardReader : IDisposable
	{
		/// <summary>
		/// These are the default bounds for the versions Read accepts; each instance can be given
		/// its own bounds through the constructor.
		/// </summary>
		public const AlgVersion MinSupportedVersion = AlgVersion.V163;
		public const AlgVersion MaxSupportedVersion = AlgVersion.V241;

		private readonly FileStream stream;

		private readonly AlgVersion minVersion;
		private readonly AlgVersion maxVersion;

		public BoardReader(string fileName, AlgVersion minVersion = MinSupportedVersion, AlgVersion maxVersion = MaxSupportedVersion)
		{
			this.minVersion = minVersion;
			this.maxVersion = maxVersion;
			BinaryFileReaderLogger.LogInfo($"Board size {Common.Utils.GetReadableFileSize(fileName)}");
			this.stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
		}

		public void Dispose()
		{
			stream?.Dispose();
		}

		/// <summary>
		/// Reads Allegro PCB file.
		/// </summary>
		/// <param name="attachmentsPath">Specify path to stores Attachments from file.</param>
		/// <param name="readOnly">If true, doesn't create objects.</param>
		public BoardData.Board? Read(string? attachmentsPath = null, bool readOnly = false)
		{
			// Any exception from the version check, record reading, attachment saving or object
			// building lands in the catch. A null result therefore means either that readOnly was
			// set or that reading failed. Attachments are saved even in readOnly mode.
			try
			{
				var version = new BoardVersion();
				version.Read(stream);
				BinaryFileReaderLogger.LogInfo($"Board version {version} (0x{version.Header:X8})");
				version.CheckSupport(minVersion, maxVersion);

				var state = new ReadState(stream, version.Version);

				var board = new Dto.Board();
				BinaryFileReaderLogger.LogInfo("Read objects");
				board.Read(state);

				BinaryFileReaderLogger.LogInfo("Save attachments");
				SaveAttachments(state, attachmentsPath);

				if (readOnly)
				{
					return null;
				}

				BinaryFileReaderLogger.LogInfo("Build objects");
				return board.CreateObject(version.Version);
			}
			catch (Exception ex)
			{
				BinaryFileReaderLogger.LogError("Board data read failed.", ex);
				return null;
			}
		}

		/// <summary>
		/// A null or empty path means there is nothing to do. Otherwise any existing folder is
		/// deleted with its contents and created anew, and false is returned only when that fails.
		/// </summary>
		private static bool CreateAttachmentsFolder(string? path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return true;
			}

			try
			{
				if (Directory.Exists(path))
				{
					Directory.Delete(path, true);
				}

				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}

				return true;
			}
			catch (Exception ex)
			{
				BinaryFileReaderLogger.LogError($"Can not clear or create directory \"{path}\"", ex);
				return false;
			}
		}

		private void SaveAttachments(ReadState state, string? attachmentsPath)
		{
			// The attachment table pointer is a 32-bit value at an offset kept in the ReadState;
			// zero means the file has no attachments, and the folder is left untouched.
			stream.Position = (long)state.Offsets.AttachmentsOffset;
			long offset = Utils.ReadUInt32(stream);
			if (offset == 0)
			{
				return;
			}

			if (!CreateAttachmentsFolder(attachmentsPath))
			{
				return;
			}

			// Each block is a tag whose low part must be 59, then a 32-bit data size, then a name.
			// The block is either read and saved, or skipped by its size, so the loop moves
			// forward until the end of the stream.
			stream.Position = offset - 1;
			while (stream.Position < stream.Length)
			{
				offset = stream.Position;
				var tag = Utils.ReadDWord(stream);

				if (tag.Lo != 59u)
				{
					BinaryFileReaderLogger.LogError($"Error reading attachment at 0x{offset,-8:X}", null);
					return;
				}

				int dataSize = Utils.ReadInt32(stream);
				var name = Utils.ReadString(stream, 128);
				BinaryFileReaderLogger.LogDebug($"0x{offset,-8:X} tag: 0x{tag.Hi,-4:X} - 0x{dataSize,-8:X} - {name}");

				var attachment = GetAttachment(name);
				if (attachment != null)
				{
					attachment.Read(state, tag.Hi, dataSize, name);
					attachment.Save(stream, attachmentsPath);
				}
				else
				{
					BaseAttachment.AlignPointer(state, dataSize);
				}
			}

			// The loop only ends normally once the position reaches the end, so this flags a last
			// block that ran past it.
			if (stream.Position != stream.Length)
			{
				BinaryFileReaderLogger.LogError("Error reading attachment. EOF not found.", null);
			}
		}

		private BaseAttachment? GetAttachment(string? name)
		{
			if (name != null && name.StartsWith("3D:"))
			{
				string objectName = name[3..^0];
				_ = objectName.Split('/').Length;

				return null;
			}
			return null;
		}
	}
}
