using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// Compares two STEP files statement by statement, skipping the header and tolerating small
    /// numeric differences.
    /// </summary>
    class StepComparer
    {
        //Used to compare STEP files, ignoring timestamps inside STEP files
        private const Double EpsilonDirection = 1e-7;
        private const Double EpsilonPoint = 1e-7;
        private const Double Epsilon = 1e-7;
        /// <summary>
        /// Any I/O or parse failure counts as a difference, so a missing file gives false rather
        /// than an exception.
        /// </summary>
        public static bool IsContentEquals(string filename0, string filename1)
        {
            try
            {
                using (var fs0 = new FileStream(filename0, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (var fs1 = new FileStream(filename1, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (var sr0 = new StreamReader(fs0, Encoding.UTF8, true, 128))
                        {
                            using (var sr1 = new StreamReader(fs1, Encoding.UTF8, true, 128))
                            {
                                return !ExtractDifferences(sr0, sr1).Any();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                return false;
            }


        }

        static List<string> LoadFile(string filename)
        {
            var sr = new StreamReader(new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), Encoding.UTF8, true, 128);

            String line;
            List<string> lines = new List<string>();
            while ((line = sr.ReadLine()) != null)
            {
                lines.Add(line);
            }
            return lines;
        }

        static List<Tuple<string, string>> ExtractDifferences(StreamReader file0, StreamReader file1)
        {

            // сравнивать без заголовков до строчки DATA;
            List<Tuple<string, string>> result = new List<Tuple<string, string>>();
            bool find_data = true;

            String line0 = GetLine(file0);
            String line1 = GetLine(file1);
            // Stops at the end of the shorter file; a leftover statement in the other file is
            // caught after the loop.
            while (line0 != null && line1 != null)
            {
                if (find_data)
                {
                    // Only file0 is checked for the DATA marker, so both headers must have the
                    // same number of statements for the data lines to stay aligned.
                    if (line0 == "DATA;") find_data = false;
                    line0 = GetLine(file0);
                    line1 = GetLine(file1);
                }
                else
                {
                    if (line0 != line1 && !ContentEquals(line0, line1)) result.Add(new Tuple<string, string>(line0, line1));
                    line0 = GetLine(file0);
                    line1 = GetLine(file1);
                }
            }
            // After the loop one side is null if the lengths differ, which records one more
            // difference; when both are null nothing is added.
            if (line0 != line1) result.Add(new Tuple<string, string>(line0, line1));
            return result;
        }

        /// <summary>
        /// Joins physical lines until the text ends in ';', so a statement wrapped over several
        /// lines compares as one.
        /// </summary>
        static string GetLine(StreamReader file)
        {
            string statement = file.ReadLine();
            if (statement == null) return null;
            // An empty line throws here, since it has no last character.
            while (statement[statement.Length - 1] != ';')
            {
                var nextLine = file.ReadLine();
                if (nextLine == null) break;
                statement = statement + nextLine;
            }
            return statement;
        }

        static string CutStart(string s)
        {
            int index = s.IndexOf("=");
            // Skips the '=' and the character after it, so "#10= DIRECTION(...)" leaves
            // "DIRECTION(...)"; only the first file's text picks the rule below.
            if (index >= 0 && index + 2 < s.Length)  // пропускать #10= (некоторые)
            {
                return s.Substring(index + 2);
            }
            return s;
        }

        static bool ContentEquals(string s0, string s1)
        {
            string st0 = CutStart(s0);
            string st1 = CutStart(s1);

            if (st0.StartsWith("PRODUCT")) return true;  // игнорировать имя экземпляра
            else if (st0.StartsWith("NEXT_ASSEMBLY_USAGE_OCCURRENCE")) return true;  // игнорировать имя экземпляра
            else if (st0.StartsWith("DIRECTION")) return EqualsWordsAndDoubles(s0, s1, EpsilonDirection);
            else if (st0.StartsWith("CARTESIAN_POINT")) return EqualsWordsAndDoubles(s0, s1, EpsilonPoint);

            // Comparison runs on the full lines, so entity ids are still compared word by word.
            return EqualsWordsAndDoubles(s0, s1, Epsilon);
        }

        static void Log(string level, string message)
        {
            Console.WriteLine(level + ": " + message);
        }

        static bool EqualsWordsAndDoubles(string s0, string s1, double epsilon)
        {
            var words0 = BreakToWords(s0);
            var words1 = BreakToWords(s1);
            if (words0.Length != words1.Length) return false;
            int count = words0.Length;
            for (int i = 0; i < count; i++)
            {
                // Words that differ must both parse as numbers within epsilon, e.g. 1.00000001 and
                // 1.0 match at 1e-7.
                if (words0[i] != words1[i])           // if words (letters) are not equal - check if are doubles and can be epsilon-equal in them
                {
                    double d0;
                    bool ok0 = double.TryParse(words0[i], out d0);

                    double d1;
                    bool ok1 = double.TryParse(words1[i], out d1);

                    if (!ok0 || !ok1) return false;
                    if (Math.Abs(d0 - d1) > epsilon) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Empty words from adjacent separators are kept, so both lines must split to the same word
        /// count.
        /// </summary>
        static string[] BreakToWords(string s)
        {
            char[] separators = new char[] { ' ', ',', '(', ')', ':', '\t' };

            return s.Split(separators);
        }

    }
}
