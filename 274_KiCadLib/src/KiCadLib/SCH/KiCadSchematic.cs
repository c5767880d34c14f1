/*
 * Loads a schematic hierarchy and its component link file. LoadFromFileV5 checks that the first
 * non-comment, non-blank line carries the schematic header. LoadSheet then loads the root and
 * walks its sub-sheets depth first, appending each sheet to Sheets and its components to
 * AllComponents. The first sheet becomes MainSheet, and a same-named .cmp file, if present, is
 * parsed into CompLinks. Nothing here clears these lists, so a second load appends to the first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using KiCadStringUtil;
using SDKImporter.Common.Tokenize;
using SDKImporter.KiCad;

namespace KiCadLib.SCH
{
    class KiCadSchematic
    {
        #region Properties......................................................
        public SchSheet MainSheet { get; set; }
        public List<SchSheet> Sheets { get; }
        public List<SchCmpLink> CompLinks { get; set; }
        public List<SchCmpBase> AllComponents { get; }
        public Dictionary<string, string> Pages { get; }
        #endregion

        public KiCadSchematic()
        {
            Sheets = new List<SchSheet>();
            AllComponents = new List<SchCmpBase>();
            CompLinks = new List<SchCmpLink>();
            Pages = new Dictionary<String, String>();
        }

        public bool LoadFromFileV5(string filename, SchDocument document)
        {
            if (!File.Exists(filename))
            {
                return false;
            }

            // True enables encoding detection from a byte order mark; this reader only checks the
            // header and is closed before LoadSheet gets the path.
            using (StreamReader reader = new StreamReader(filename, true))
            {
                // Look at first line to check for a valid Schematic file
                string line = reader.ReadLine();

                // Skip over any comment lines
                while (line != null && (line.StartsWith("#") || 
                                        string.IsNullOrWhiteSpace(line)))
                {
                    line = reader.ReadLine(); ;
                }

                if (line == null || !line.StartsWith("EESchema Schematic File Version"))
                {
                    return false;
                }
            }

            // The result is unchecked: a failed root load is logged inside LoadSheet, and this
            // method still returns true.
            LoadSheet(filename, document, true);

            if (Sheets.Count > 0)
            {
                // Index 0 is the root because LoadSheet records a sheet before recursing into its
                // children.
                MainSheet = Sheets[0];
            }

            // For example, top.sch becomes top.cmp beside it.
            filename = Path.ChangeExtension(filename, ".cmp");

            if (File.Exists(filename))
            {
                LoadCmpFile(filename);
            }

            return true;
        }

        /// <summary>
        /// Records one sheet and recurses into its sub-sheets, so Sheets ends up in depth-first
        /// pre-order; a failed sub-sheet is logged and its siblings still load.
        /// </summary>
        private bool LoadSheet(String filename, SchDocument document,
            Boolean isV5, SchSheet parent = null)
        {
            // Sub-sheet names resolve against this file's folder: power.sch listed in proj/top.sch
            // loads from proj/power.sch.
            String path = Path.GetDirectoryName(filename);

            SchSheet sheet = new SchSheet(this);
            if (!sheet.LoadFromFile(filename, null, isV5))
            {
                if (parent != null)
                {
                    document.LogError($"Can't read KiCad schematc '{parent.Filename}' sub-sheet file '{filename}'");
                }
                else
                {
                    document.LogError($"Can't read KiCad schematc sheet file '{filename}'");
                }
                return false;
            }

            sheet.ParentSheet = parent;
            Sheets.Add(sheet);

            AllComponents.AddRange(sheet.Components);

            if (sheet.SubSheets != null)
            {
                foreach (SchSheetSpec spec in sheet.SubSheets)
                {
                    filename = Path.Combine(path, spec.Filename.Value);
                    // A spec whose file value equals the Filename of a recorded sheet is not
                    // loaded again.
                    if (Sheets.Find(x => x.Filename == spec.Filename.Value) == null)
                    {
                        LoadSheet(filename, document, isV5, sheet);
                    }
                }
            }

            return true;
        }

        public void LoadCmpFile(string filename)
        {
            string[] lines;
            int line_number;

            // Any read error becomes a KiCadException naming the file.
            try
            {
                lines = File.ReadAllLines(filename);
                line_number = 0;
            }
            catch
            {
                throw new KiCadException($"Can't read cmp file: '{filename}'.");
            }

            // Without the Cmp-Mod V01 first line no links are added; the length test comes first
            // so an empty file is never indexed.
            if (lines.Length == 0 || !lines.SecureGetAt(0).StartsWith("Cmp-Mod V01"))
            {
                return;
            }

            line_number++;

            while (line_number < lines.Length)
            {
                // Skip Comment lines
                if (lines.SecureGetAt(line_number).StartsWith("#"))
                {
                    line_number++;
                    continue;
                }

                if (lines.SecureGetAt(line_number).StartsWith("BeginCmp"))
                {
                    List<Token> tokens = TokenizeUtils.Tokenise(
                       lines.SecureGetAt(line_number), false);
                    SchCmpLink link = new SchCmpLink();
                    // Starts on the BeginCmp line, which matches no case, and runs to EndCmp or
                    // end of file; a block lacking EndCmp takes the rest of the file.
                    for (; line_number < lines.Length &&
                        lines.SecureGetAt(line_number) != "EndCmp";
                        line_number++)
                    {
                        tokens = TokenizeUtils.Tokenise(lines[line_number], false);
                        // The first token picks the field and the third holds the value, cut at
                        // ';' by Before; IdModule fills Footprint.
                        switch (tokens.SecureGetAt(0).Value)
                        {
                            case "TimeStamp":
                                link.TimeStamp = tokens.SecureGetAt(2).Value.Before(";", true);
                                break;
                            case "Reference":
                                link.Reference = tokens.SecureGetAt(2).Value.Before(";", true);
                                break;
                            case "ValeurCmp":
                                link.ValeurCmp = tokens.SecureGetAt(2).Value.Before(";", true);
                                break;
                            case "IdModule":
                                link.Footprint = tokens.SecureGetAt(2).Value.Before(";", true);
                                break;
                            default:
                                break;
                        }
                    }
                    if (line_number < lines.Length &&
                        lines.SecureGetAt(line_number) == "EndCmp")
                    {
                        line_number++;
                    }

                    // Each block yields a link, leaving null any field it did not set.
                    CompLinks.Add(link);
                }
                else
                {
                    // Skip irrelevant lines
                    line_number++;
                }
            }
        }
    }
}
