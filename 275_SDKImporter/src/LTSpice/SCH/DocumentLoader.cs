/*
 * Turns LTSpice text files into lists of parsed SCHObject items. The schematic loader reads one
 * file as UTF-16 or Windows-1252 and walks its lines as a small state machine. A SHEET line opens
 * a sheet, drawing lines go to that sheet, a SYMBOL line opens an instance for the SYMATTR and
 * WINDOW lines that follow, and a FLAG may take one IOPIN. The library loader walks each source
 * file, where SymbolType opens a symbol and PINATTR attaches to the latest pin. Both loaders log
 * an ImporterException with the file name and return false.
 */
using SDKImporter.Common;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SDKImporter.LTSpice.SCH
{
    class SchematicDocumentLoader : DocumentLoader
    {
        SCHDocument Document
        {
            get
            {
                return (SCHDocument)base.Document;
            }
        }

        public SchematicDocumentLoader(SCHDocument document)
            : base(document)
        {
        }

        /// <summary>
        /// Returns the file's lines, or null when the ReadAllLines call throws; Load treats null as
        /// a failed load.
        /// </summary>
        public static string[] ReadFile(string fileName)
        {
            string[] lines;

            byte[] arr = File.ReadAllBytes(fileName);
            try
            {
                // Zero bytes at offsets 1 and 3 are taken as little-endian UTF-16 text, for
                // example "SH" stored as 53 00 48 00; the length check keeps both indexes in
                // range.
                if ((arr.Length >= 4) && (arr[1] == 0) && (arr[3] == 0))
                    // UTF-16 (Unicode)
                    lines = File.ReadAllLines(fileName, Encoding.Unicode);
                else
                    // ANSI (Windows-1252)
                    lines = File.ReadAllLines(fileName, Encoding.GetEncoding(1252));
            }
            catch
            {
                lines = null;
            }

            return lines;
        }

        public override bool Load(List<SCHObject> schList)
        {
            try
            {
                string[] lines = ReadFile(Document.SrcFileName);
                if (lines != null)
                {
                    SCHInstance currentInst = null;
                    SCHSheet currentSheet = null;
                    SCHFlag currentFlag = null;

                    foreach (string line in lines)
                    {
                        // Blank lines are skipped, which also guarantees that the split below
                        // yields at least one token.
                        if (string.IsNullOrEmpty(line.Trim()))
                            continue;

                        string token = line.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries)[0];

                        if (token == Tokens.SHEET)
                        {
                            // A new SHEET line flushes the previous sheet; lines before the first
                            // SHEET match no branch and are dropped.
                            if (currentSheet != null)
                                schList.Add(currentSheet);

                            currentSheet = new SCHSheet(line);
                        }
                        else if (currentSheet != null)
                        {
                            if (token == Tokens.WIRE)
                                currentSheet.AddWire(line);
                            else if (token == Tokens.ARC)
                                currentSheet.AddArc(line);
                            else if (token == "RECTANGLE")
                                currentSheet.AddRect(line);
                            else if (token == "CIRCLE")
                                currentSheet.AddCircle(line);
                            else if (token == Tokens.TEXT)
                                currentSheet.AddText(line);
                            else if (token == "FLAG")
                            {
                                // Clearing the instance stops SYMATTR and WINDOW lines after a
                                // FLAG from landing on the previous symbol, and lets the IOPIN
                                // branch below be reached.
                                currentFlag = currentSheet.AddFlag(line);
                                currentInst = null;
                            }
                            else if (token == Tokens.SYMBOL)
                                currentInst = currentSheet.AddPart(line);
                            else if (currentInst != null)
                            {
                                // Micro signs become u, so a value of 10µ is stored as 10u; other
                                // unmatched tokens are ignored while an instance is open.
                                if (token == Tokens.ATTR)
                                    currentInst.AddAttrib(line.Replace('µ', 'u'));
                                else if (token == Tokens.WINDOW)
                                    currentInst.AddWindow(line);
                            }
                            else if (currentFlag != null)
                            {
                                // The first unmatched line after a FLAG is examined, and the flag
                                // is cleared whether or not it was IOPIN, so at most one IOPIN
                                // attaches to a flag.
                                if (token == "IOPIN")
                                    currentFlag.AddIOPin(line);
                                currentFlag = null;
                            }
                        }
                    }

                    if (currentSheet != null)
                        schList.Add(currentSheet);

                    // Naming assumes schList started empty: one sheet takes the bare file name,
                    // and several get numbered names. For example, amp.asc with sheets 1 and 2
                    // gives "amp - sheet 1" and "amp - sheet 2". A file with no SHEET line names
                    // nothing and still returns true.
                    string schName = Path.GetFileNameWithoutExtension(Document.SrcFileName);
                    if (schList.Count == 1)
                        currentSheet.SheetName = schName;
                    else
                        foreach (SCHSheet sheet in schList)
                        {
                            sheet.SheetName = string.Format("{0} - sheet {1}", schName, sheet.Number);
                        }


                    return true;
                }
                else
                    return false;
            }
            catch (ImporterException ex)
            {// Terminating exception
                string msg = string.Format("Document building critical error\n File : {0}\n {1}",
                    Document.SrcFileName, ex.Message);
                base.LogError(msg);
                return false;
            }
        }
    }

    class SchematicLibraryLoader : DocumentLoader
    {
        SCHLibraryDocument Document
        {
            get
            {
                return (SCHLibraryDocument)base.Document;
            }
        }

        public SchematicLibraryLoader(SCHLibraryDocument document)
            : base(document)
        {
        }

        /// <summary>
        /// Every file in SourceFiles is parsed in turn and its symbols are appended to schList.
        /// Parse state resets per file, so a PINATTR never attaches to a pin from an earlier file.
        /// </summary>
        public override bool Load(List<SCHObject> schList)
        {
            try
            {
                foreach (string srcFileName in Document.SourceFiles)
                {
                    string[] lines = File.ReadAllLines(srcFileName);
                    SCHSymbol currentSym = null;
                    SCHPin currentPin = null;

                    for (int i = 0; i < lines.Length; i++)
                    {
                        // Stripping NUL characters lets UTF-16 text that was decoded byte by byte
                        // still match the ASCII keywords.
                        string line = lines[i].Replace("\0", "");
                        string[] tokens = line.Split(' ');
                        string token = tokens[0];

                        if (token == "SymbolType")
                        {
                            if (currentSym != null)
                                schList.Add(currentSym);

                            currentSym = new SCHSymbol(line);
                            // The symbol is named after its file, so several SymbolType lines in
                            // one file yield symbols with the same name.
                            currentSym.Name = Path.GetFileNameWithoutExtension(srcFileName);
                        }
                        else if (currentSym != null)
                        {
                            if (token == Tokens.LINE)
                                currentSym.AddLine(line);
                            else if (token == "RECTANGLE")
                                currentSym.AddRect(line);
                            else if (token == Tokens.ARC)
                                currentSym.AddArc(line);
                            else if (token == "CIRCLE")
                                currentSym.AddCircle(line);
                            else if (token == Tokens.ATTR)
                                currentSym.AddAttrib(line.Replace('µ', 'u'));
                            else if (token == Tokens.WINDOW)
                                currentSym.AddWindow(line);
                            else if (token == Tokens.PIN)
                                currentPin = currentSym.AddPin(line);
                            else if (currentPin != null && token == Tokens.PATTR)
                                currentSym.AddPinAttrib(currentPin, line.Replace('µ', 'u'));
                        }
                    }

                    if (currentSym != null)
                        schList.Add(currentSym);
                }

                return true;
            }
            catch (ImporterException ex)
            {// Terminating exception
                string msg = string.Format("Document building critical error\n File : {0}\n {1}",
                    Document.SrcFileName, ex.Message);
                base.LogError(msg);
                return false;
            }
        }
    }
}
