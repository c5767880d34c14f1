/*
 * Produces Base64 strings of 128-bit MelnotroMD5 digests for files and strings, exported through
 * MEF as IHashingService. For STEP model files it hashes a filtered copy instead of the raw bytes.
 * FindStringInStream locates the FILE_NAME entry and the quoted values after it. The text from
 * there on is copied line by line to a temporary file, with lines that vary between exports
 * blanked, and that file is hashed and then deleted, so exports that differ only in those lines
 * give the same hash.
 */
using System;
using System.Linq;
using System.Text;
using Melnotro.Designer.Mechatronic.Contracts;
using System.ComponentModel.Composition;
using System.IO;

namespace Melnotro.Designer.Mechatronic
{
    [Export(typeof(IHashingService))]
    public class HashingService : IHashingService
    {
        /// <summary>
        /// Hashes the raw bytes of the whole file; the stream and the hasher are disposed even when
        /// reading fails.
        /// </summary>
        public string CalculateFileHash(string fileName)
        {
            using (MelnotroMD5 md5 = new MelnotroMD5())
            {
                using (var fs = File.OpenRead(fileName))
                {
                    return Convert.ToBase64String(md5.ComputeHash(fs));
                }
            }
        }

        public string CalculateStringHash(string str)
        {
            using (MelnotroMD5 md5 = new MelnotroMD5())
            {
                // ASCII encoding turns every character outside 0–127 into '?', so strings that
                // differ only in such characters hash the same.
                var input = Encoding.ASCII.GetBytes(str);
                return Convert.ToBase64String(md5.ComputeHash(input, 0, input.Length));
            }
        }

        /// <summary>
        /// Searches line by line from startIndex, ignoring case; it returns -1 at end of stream or
        /// at the first empty line, even if the text appears later.
        /// </summary>
        int FindStringInStream(Stream stream, string str, int startIndex)
        {
            stream.Seek(startIndex, SeekOrigin.Begin);
            var streamReader = new StreamReader(stream);
            // The returned index counts every character and a CRLF per line, starting from the position the stream was moved to.
            int index = startIndex;
            while (true)
            {
                var line = streamReader.ReadLine();
                if (string.IsNullOrEmpty(line))
                {
                    return -1;
                }

                // idx is the column within the line, added to the running count of characters
                // before that line.
                var idx = line.IndexOf(str, StringComparison.OrdinalIgnoreCase);
                if (idx != -1)
                {
                    return index + idx;
                }

                index += line.Length + 2;
            }                           
        }

        /// <summary>
        /// Each search restarts just past the previous match, so the four apostrophe searches step
        /// over the first two quoted values after FILE_NAME and leave startIndex at the fourth
        /// apostrophe. Any failed search throws FormatException before a temporary file is created.
        /// </summary>
        public string CalculateStableStep3dModelFileHash(string fileName)
        {
            using (MelnotroMD5 md5 = new MelnotroMD5())
            {
                using (var fs = File.OpenRead(fileName))
                {                
                    // the beginning of the stream for our purposes will be the line which contains FILE_NAME
                    int index = FindStringInStream(fs, "FILE_NAME", 0);
                    if (index == -1)
                    {
                        throw new FormatException();
                    }

                    // find the next apostrophe
                    index = FindStringInStream(fs, "'", index + "FILE_NAME".Length);
                    if (index == -1)
                    {
                        throw new FormatException();
                    }                

                    // find the closing apostrophe
                    index = FindStringInStream(fs, "'", index + "'".Length);
                    if (index == -1)
                    {
                        throw new FormatException();
                    }

                    // find the next apostrophe
                    index = FindStringInStream(fs, "'", index + "'".Length);
                    if (index == -1)
                    {
                        throw new FormatException();
                    }

                    // find the closing apostrophe
                    index = FindStringInStream(fs, "'", index + "'".Length);
                    if (index == -1)
                    {
                        throw new FormatException();
                    }

                    var startIndex = index;

                    // create a temporary file discarding the lines which doesn't influence the geometry
                    var tempFileName = Path.GetTempFileName();
                    // The finally block deletes the temporary file whether hashing succeeds or
                    // throws, and a failed delete is ignored so it can't replace the result or the
                    // first exception.
                    try
                    {
                        using (var tempFs = new FileStream(tempFileName, FileMode.Create))
                        {
                            using (var tempStreamWriter = new StreamWriter(tempFs))
                            {

                                // Copying starts at startIndex, so nothing before the fourth
                                // apostrophe, including the first two quoted values after
                                // FILE_NAME, reaches the hash.
                                fs.Seek(startIndex, SeekOrigin.Begin);
                                var fsReader = new StreamReader(fs);
                                while (true)
                                {
                                    var line = fsReader.ReadLine();
                                    // Copying ends at end of file or at the first empty line.
                                    if (string.IsNullOrEmpty(line))
                                    {
                                        break;
                                    }

                                    // NEXT_ASSEMBLY_USAGE_OCCURRENCE holds a random digit for each step import
                                    // Solution is to ignore lines containing NEXT_ASSEMBLY_USAGE_OCCURRENCE
                                    if (line.Contains("NEXT_ASSEMBLY_USAGE_OCCURRENCE"))
                                    {
                                        // Lines are blanked rather than dropped, so the copy keeps
                                        // one line for each line read.
                                        line = string.Empty;
                                    }

                                    // MECHANICAL_DESIGN_GEOMETRIC_PRESENTATION_REPRESENTATION (AP214) would change the hash
                                    // Solution is to ignore MECHANICAL_DESIGN_GEOMETRIC_PRESENTATION_REPRESENTATION as we actually don't care
                                    index = line.IndexOf("MECHANICAL_DESIGN_GEOMETRIC_PRESENTATION_REPRESENTATION");
                                    if (index != -1)
                                    {
                                        // The entity can span several lines: reading goes on until
                                        // a line containing ';', an empty line or end of file, and
                                        // every line read is left out of the copy.
                                        do
                                        {
                                            if (line.Contains(";"))
                                            {
                                                // line can be empty so go to the next line
                                                break;
                                            }

                                            line = fsReader.ReadLine();
                                        } while (!string.IsNullOrEmpty(line));
                                        line = string.Empty;
                                    }

                                    // Colors (AP214) would change the hash
                                    // Solution is to ignore colors as we don't use them anyway
                                    if (line.Contains("STYLED_ITEM('color',"))
                                    {
                                        line = string.Empty;
                                    }

                                    // WriteLine adds the platform line terminator, so the hash
                                    // depends on the rewritten text and not on the source file's
                                    // line endings.
                                    tempStreamWriter.WriteLine(line);
                                }

                                // The writer buffers text, so flushing before rewinding makes the
                                // hash cover everything written.
                                tempStreamWriter.Flush();
                                tempFs.Seek(0, SeekOrigin.Begin);
                                return Convert.ToBase64String(md5.ComputeHash(tempFs));
                            }
                        }
                    }
                    finally
                    {
                        try
                        {
                            File.Delete(tempFileName);
                        }
                        catch
                        { }
                    }
                }
            }
        }
    }
}
