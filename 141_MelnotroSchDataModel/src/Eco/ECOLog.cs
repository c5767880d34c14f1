/*
 * Buffers log text in a temporary file and copies it to the path given to Init only when Finish
 * runs. Calls go Init, then WriteLine any number of times, then Finish; Dispose without Finish
 * removes the temporary file instead.
 */
using Melnotro.Sch.DataModel.Eco;
using System;
using System.IO;

namespace Melnotro.Sch.DataModel.Eco
{
    public sealed class ECOLog : IECOLog
    {
        private string finalPath;
        private string tempPath;
        private StreamWriter writer;
        private bool finished;

        public void Init(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                throw new ArgumentException("Path cannot be null or empty.", nameof(path));

            finalPath = path;
            tempPath = Path.GetTempFileName();
            writer = new StreamWriter(tempPath);
            finished = false;
        }

        public void WriteLine(string text)
        {
            // Before Init, or after Finish or Dispose, the writer is null and the text is silently
            // dropped.
            writer?.WriteLine(text);
        }

        public void Finish()
        {
            // A second Finish also lands here, because the first Finish sets the writer to null.
            if (writer == null)
                throw new InvalidOperationException("Log not initialized.");

            writer.Flush();
            writer.Dispose();
            writer = null;

            try
            {
                var dir = Path.GetDirectoryName(finalPath);
                if (!string.IsNullOrEmpty(dir))
                    Directory.CreateDirectory(dir);

                // Any existing destination file is overwritten. If creating the directory, copying
                // or deleting fails, the catch only tries to remove the temporary file, and Finish
                // still completes without an exception.
                File.Copy(tempPath, finalPath, true);
                File.Delete(tempPath);
            }
            catch
            {
                try { File.Delete(tempPath); } catch { }
            }

            finished = true;
        }

        public void Dispose()
        {
            if (finished)
                return;

            finished = true;
            writer?.Dispose();
            writer = null;

            if (string.IsNullOrEmpty(tempPath) || !File.Exists(tempPath))
                return;

            try
            {
                File.Delete(tempPath);
            }
            catch
            {
            }
        }
    }
}
