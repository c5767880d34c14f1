/*
 * Writes tree entries into a new zip archive for LibGit2Sharp's archiving. Regular and executable
 * files are copied as entries at their path. Directories, symbolic links and submodule links are
 * skipped, and any other mode throws.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using LibGit2Sharp;

namespace Melnotro.Vcs.Git.Implementation.LibGit2;

internal class ZipArchiver : ArchiverBase, IDisposable
{
    private readonly ZipArchive zipArchive;

    public ZipArchiver(FileStream output)
    {
        // The archive is completed when Dispose is called, and the output stream is closed with it
        // since leaveOpen is not set.
        zipArchive = new ZipArchive(output, ZipArchiveMode.Create);
    }

    protected override void AddTreeEntry(string path, TreeEntry entry, DateTimeOffset modificationTime)
    {
        switch (entry.Mode)
        {
            case Mode.NonExecutableFile:
            case Mode.NonExecutableGroupWritableFile:
            case Mode.ExecutableFile:
                var blob = (Blob)entry.Target;

                // Each entry stream is closed before the next entry is created, as ZipArchive in
                // Create mode allows only one open entry at a time.
                using (var outstream = zipArchive.CreateEntry(path).Open())
                using (var instream = blob.GetContentStream())
                {
                    instream.CopyTo(outstream);
                }

                break;

            case Mode.Directory:
            case Mode.SymbolicLink:
            case Mode.GitLink:
                break;

            default:
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture,
                    "Unsupported file mode: {0} (sha1: {1}).",
                    entry.Mode,
                    entry.Target.Sha));
        }
    }

    public void Dispose()
    {
        zipArchive.Dispose();
    }
}
