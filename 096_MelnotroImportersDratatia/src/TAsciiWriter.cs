/*
 * Writes lines of text to an ASCII file, indenting each non-empty line by four spaces per tab
 * level. OpenForWriting replaces any file already open and resets the indent. WriteLine throws
 * until a file is open, and Close or Dispose releases the stream.
 */
using System.IO;
using System.Text;
using Melnotro.Importers.Common.Utils;

namespace Melnotro.Importers.Dratatia
{
    public static class AsciiWriter
    {
        public class TAsciiWriter : DisposableObject
        {
            private int fTabIndent;
            private bool fFileOpen;
            private StreamWriter streamWriter = null;

            public TAsciiWriter()
            {
                fTabIndent = 0;
                fFileOpen = false;
            }

            /// <summary>
            /// The stream is disposed only on the disposing path, but the reference is dropped in
            /// both cases.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    streamWriter?.Dispose();
                }

                streamWriter = null;
            }

            /// <summary>
            /// The returned value is true on every path that returns; an open failure surfaces as
            /// an exception from the StreamWriter constructor.
            /// </summary>
            public bool /* error */ OpenForWriting(string fileName)
            {
                bool fError = true;

                /*  close the current file if any  */
                if (fFileOpen)
                {
                    // Releases the previous stream before the field is overwritten.
                    Close();
                }

                /*  open the new file  */
                streamWriter = new StreamWriter(fileName, false, Encoding.ASCII);
                fFileOpen = true;
                // Each new file starts at indent zero, whatever the previous file used.
                fTabIndent = 0;
                return fError;
            }

            public void Close()
            {
                if (fFileOpen)
                {
                    streamWriter?.Dispose();
                    streamWriter = null;
                    fFileOpen = false;
                }
            }

            public void WriteLine(string str)
            {
                // Calls before OpenForWriting or after Close fail here.
                if (streamWriter == null)
                {
                    throw new IOException("File is not opened");
                }

                // Empty lines get no padding, so they carry no trailing spaces.
                if (str.Length > 0)
                {
                    if (fTabIndent > 0)
                    {
                        // If we are on a new line we need to tab out to the correct position.
                        int n = fTabIndent * 4;
                        for (int i = 1; i <= n; i++)
                        {
                            streamWriter.Write(' ');
                        }
                    }
                }

                streamWriter.WriteLine(str);
            }

            public void IncrementTab()
            {
                fTabIndent++;
            }

            public void DecrementTab()
            {
                // Unbounded; a zero or negative level writes no padding.
                fTabIndent--;
            }

            public int GetTabIndent()
            {
                return fTabIndent;
            }

            public void SetTabIndent(int n)
            {
                fTabIndent = n;
            }
        }
    }
}
