/*
 * Loads a KiCad version 5 symbol library and its companion documentation file into the loader's
 * document. LoadFromFile is the entry point and turns read failures and ImporterException into a
 * logged error and a false result. LoadSymbolsFromFile first rejects the newer s-expression
 * library format, then cuts each DEF…ENDDEF block into its own list of lines for LibSymbol to
 * parse. LoadDocFile runs last, because it can only attach descriptions, keywords and datasheets
 * to symbols that are already in SchLibDocument.Symbols.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SDKImporter.Common;
using SDKImporter.Common.Tokenize;
using KiCadLib.SCH;
using KiCadStringUtil;
using Melnotro.SDK.KicadImporter.Globals;
using System.Windows.Forms;

namespace SDKImporter.KiCad.SCH;

internal class SymbolLibraryV5Loader : DocumentLoader
{
    private SchLibV5Document SchLibDocument => (SchLibV5Document)Document;

    public SymbolLibraryV5Loader(SchLibDocument document) : base(document)
    {
    }

    public override bool LoadFromFile()
    {
        try
        {
            // A false result here means the library file could not be read at all; symbols that
            // fail to parse are skipped without making this false.
            if (!LoadSymbolsFromFile(Document.SrcFileName))
            {
                Document.LogError("Can't read KiCad library file '" + Document.SrcFileName + "'");
                return false;
            }
        }
        catch (ImporterException e)
        {
            LogError(string.Format("Document building critical error: {0}", e.Message));
            return false;
        }

        return true;
    }

    private bool LoadSymbolsFromFile(string filename)
    {
        // A quick pre-scan that skips leading comment and blank lines, so that the format check
        // below looks at the first line with real content.
        using (StreamReader stream = new StreamReader(filename, true))
        {
            string line = stream.ReadLine();
            while (line != null && (line.StartsWith("#") || String.IsNullOrWhiteSpace(line)))
            {
                line = stream.ReadLine();
            }

            if (line != null && line.StartsWith("(kicad_symbol_lib"))
            {
                string message = "The latest KiCAD library format is currently unsupported.\n" +
                    "To import your files, please use library saved in the previous version";
                DXP.Utils.ShowError(message, "");
                ImporterUtils.WriteSupportMessage(filename, true, 2, "", "6.0", message);
                // Throwing, rather than returning false, stops the whole load after the user has
                // already been shown the error.
                throw new KiCadException(message);
            }
        }

        bool result = true;
        string[] lines;
        int index;

        try
        {
            lines = File.ReadAllLines(filename);
            index = 0;
        }
        catch
        {
            return false;
        }

        // The version is always taken from the first line of the file, even if that line is a
        // comment.
        SchLibDocument.VersionV5 = lines.SecureGetAt(index).After(" ");
        index++;

        while (index < lines.Length)
        {
            if (lines.SecureGetAt(index).StartsWith("#"))
            {
                if (lines.SecureGetAt(index).StartsWith("#encoding"))
                    SchLibDocument.Encoding = lines.SecureGetAt(index).After(" ");
                index++;
                continue;
            }

            if (lines.SecureGetAt(index).StartsWith("DEF"))
            {
                List<string> symbolLines = new List<string>();

                // Collects the DEF line and every line up to ENDDEF. If ENDDEF never appears, the
                // block runs to the end of the file and is still parsed.
                while (index < lines.Length && lines.SecureGetAt(index) != "ENDDEF")
                {
                    symbolLines.Add(lines.SecureGetAt(index));
                    index++;
                }

                if (index < lines.Length && lines.SecureGetAt(index) == "ENDDEF")
                {
                    symbolLines.Add(lines.SecureGetAt(index));
                    index++;
                }

                LibSymbol newSymbol = new LibSymbol(SchLibDocument.Version, index);
                if (newSymbol.Parse(symbolLines))
                    SchLibDocument.Symbols.Add(newSymbol);
            }
            else
                index++;
        }

        // The documentation file has the same base name with a .dcm extension and is optional.
        LoadDocFile(Path.ChangeExtension(filename, ".dcm"));
        return result;
    }

    private void LoadDocFile(string filename)
    {
        // A missing file, a failed read or a missing EESchema-DOCLIB header all leave the symbols
        // without documentation and raise no error.
        if (!File.Exists(filename))
            return;

        string[] lines;
        int index;

        try
        {
            lines = File.ReadAllLines(filename);
            index = 0;
        }
        catch
        {
            return;
        }

        if (lines.Length == 0 || !lines.SecureGetAt(0).StartsWith("EESchema-DOCLIB"))
            return;

        index++;
        while (index < lines.Length)
        {
            if (lines.SecureGetAt(index).StartsWith("#"))
            {
                index++;
                continue;
            }

            if (lines.SecureGetAt(index).StartsWith("$CMP"))
            {
                List<Token> tokens = TokenizeUtils.Tokenise(lines.SecureGetAt(index), false);
                // The second token of the $CMP line is the symbol name. A name not found in the
                // library gives null, and that entry's lines are skipped up to $ENDCMP.
                LibSymbol symbol = SchLibDocument.Symbols.FindByName(tokens.SecureGetAt(1).Value);
                while (index < lines.Length && lines.SecureGetAt(index) != "$ENDCMP")
                {
                    if (symbol == null)
                    {
                        index++;
                        continue;
                    }
                    // The $CMP line itself also passes through here, but its first token matches
                    // no case, so it changes nothing.
                    tokens = TokenizeUtils.Tokenise(lines.SecureGetAt(index), false);
                    switch (tokens.SecureGetAt(0).Value)
                    {
                        case "D":
                            symbol.Description = lines.SecureGetAt(index).After(" ");
                            break;
                        case "K":
                            symbol.Keywords = lines.SecureGetAt(index).After(" ");
                            break;
                        case "F":
                            symbol.DataSheetFile = lines.SecureGetAt(index).After(" ");
                            break;
                    }

                    index++;
                }

                // Consumes the closing $ENDCMP so that the outer loop resumes at the next entry.
                if (index < lines.Length && lines.SecureGetAt(index) == "$ENDCMP")
                    index++;
            }
            else
                index++;
        }
    }
}
