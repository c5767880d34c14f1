/*
 * Holds one schematic sheet and, for KiCad 5 files, parses it line by line. LoadFromFile walks the
 * lines after the header, tokenises each one and dispatches on the first token. The block readers
 * for $Descr, $Comp and $Sheet take the index of the opening line, consume lines up to their end
 * marker and return that marker's index, so the outer loop's increment resumes after the block.
 * Wire and Text also consume the line that follows them. Items keeps everything read in file
 * order, while components are also listed in Components and sub-sheets in SubSheets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SDKImporter.Common.Tokenize;

namespace KiCadLib.SCH
{
    /// <summary>
    /// One sheet of a schematic: its file, title block and paper, its items (components, wires,
    /// junctions, no-connects, texts, rectangles), the sub-sheets it places, the symbol instances
    /// and pictures it holds, and the sheet that places it. A KiCad 6 sheet is filled by its
    /// loader; a KiCad 5 sheet (.sch) reads itself (LoadFromFile).
    /// </summary>
    internal class SchSheet
    {
        public SchSheet(KiCadSchematic parentSchematic)
        {
            ParentSchematic = parentSchematic;
            // Size starts at A4; the KiCad 5 reader sets only PaperName and never changes Size.
            Size = PageSize.PageSizeA4;
        }

        public KiCadSchematic ParentSchematic { get; }
        public SchSheet ParentSheet { get; set; }
        public string Filename { get; set; }
        public string FilePath { get; set; }
        public string Version { get; set; }
        public string Host { get; set; }
        public string Uuid { get; set; }
        public PageSize Size { get; set; }
        public string PaperName { get; set; }
        public string Title { get; set; }
        public string Date { get; set; }
        public string Rev { get; set; }
        public string Company { get; set; }
        public List<string> Comment { get; } = new List<string>();
        /// <summary>
        /// Numbering stays "1 of 1" unless a title block gives other values.
        /// </summary>
        public int SheetNumber { get; set; } = 1;
        public int SheetCount { get; set; } = 1;
        public List<SchItemBase> Items { get; } = new List<SchItemBase>();
        public List<SchCmpBase> Components { get; } = new List<SchCmpBase>();
        /// <summary>
        /// Stays null until the first sub-sheet is read, so callers must allow for a sheet with
        /// none.
        /// </summary>
        public List<SchSheetSpec> SubSheets { get; set; }
        public List<SchInstance> Instances { get; } = new List<SchInstance>();
        public List<SchBitmap> Bitmaps { get; } = new List<SchBitmap>();

        /// <summary>
        /// Reads a KiCad 5 sheet: its title block ($Descr), components ($Comp: L name and
        /// reference, U unit, P position, F fields, the orientation matrix), wires and buses,
        /// junctions (Connection), no-connects, texts and labels (Text, its value on the next line)
        /// and sub-sheets ($Sheet: S position and size, F0 name, F1 file). False when the file is
        /// missing or is no KiCad 5 schematic.
        /// </summary>
        public bool LoadFromFile(string filename, string parentPath, bool isV5)
        {
            // Nothing is read when isV5 is false, even if the file is a valid KiCad 5 schematic.
            if (!isV5 || !File.Exists(filename))
                return false;
            var lines = File.ReadAllLines(filename);
            // The first line must start with the header; for example "EESchema Schematic File
            // Version 4" is accepted. Parsing then begins at the second line.
            if (lines.Length == 0 || !lines[0].StartsWith("EESchema Schematic File Version"))
                return false;

            Filename = Path.GetFileName(filename);
            FilePath = filename;
            // Version is the same value for every item built below, since each item constructor
            // receives it.
            Version = SDKImporter.Common.Utils.KicadV5Date();
            for (int i = 1; i < lines.Length; i++)
            {
                var tokens = TokenizeUtils.Tokenise(lines[i].Trim(), true);
                if (tokens.Count == 0)
                    continue;
                switch (tokens[0].Value)
                {
                    case "$Descr":
                        i = ReadDescription(lines, i, tokens);
                        break;
                    case "$Comp":
                        i = ReadComponent(lines, i);
                        break;
                    case "$Sheet":
                        i = ReadSubSheet(lines, i);
                        break;
                    case "Wire":
                        // The coordinates are on the next line, which is consumed even when it has
                        // fewer than four tokens; in that case the wire is dropped. For example,
                        // "Wire Wire Line" followed by "2000 1500 2500 1500" gives Type "Wire",
                        // Type2 "Line", Start (2000,1500) and End (2500,1500).
                        var points = i + 1 < lines.Length ? TokenizeUtils.Tokenise(lines[++i].Trim(), true) : new List<Token>();
                        if (points.Count >= 4)
                            Items.Add(new SchWire
                            {
                                Name = tokens[0].Value,
                                Type = tokens.ElementAtOrDefault(1)?.Value,
                                Type2 = tokens.ElementAtOrDefault(2)?.Value,
                                Start = new Pt(points[0].IntValue, points[1].IntValue),
                                End = new Pt(points[2].IntValue, points[3].IntValue)
                            });
                        break;
                    // The position sits in the third and fourth tokens; for example "Connection ~
                    // 2000 1500" places a junction at (2000,1500).
                    case "Connection" when tokens.Count >= 4:
                        Items.Add(new SchJunction(new Pt(tokens[2].IntValue, tokens[3].IntValue)));
                        break;
                    case "NoConn" when tokens.Count >= 4:
                        Items.Add(new SchNoConnect { Pos = new Pt(tokens[2].IntValue, tokens[3].IntValue) });
                        break;
                    // Needs at least six tokens, as in "Text Label 2000 1500 0 50"; an optional
                    // seventh token gives the shape. The text itself is the next line, with each
                    // literal "\n" turned into a line break.
                    case "Text" when tokens.Count >= 6:
                        var text = new SchText(Version)
                        {
                            Type = SchText.TextTypeFromV5Token(tokens[1].Value),
                            Pos = new Pt(tokens[2].IntValue, tokens[3].IntValue),
                            Orient = SchText.PinOrienFromV5IntToken(tokens[4].IntValue),
                            Height = tokens[5].IntValue,
                            Value = i + 1 < lines.Length ? lines[++i].Replace("\\n", "\n") : string.Empty
                        };
                        if (tokens.Count > 6)
                            text.Shape = SchText.PinShapeFromV5TextToken(tokens[6].Value);
                        Items.Add(text);
                        break;
                }
            }
            return true;
        }

        private int ReadDescription(string[] lines, int i, List<Token> tokens)
        {
            PaperName = tokens.ElementAtOrDefault(1)?.Value;
            // Stops at "$EndDescr" and returns its index. Without that marker it returns
            // lines.Length, which also ends the outer loop.
            for (i++; i < lines.Length && !lines[i].StartsWith("$EndDescr"); i++)
            {
                var fields = TokenizeUtils.Tokenise(lines[i].Trim());
                string value = fields.ElementAtOrDefault(1)?.Value ?? string.Empty;
                switch (fields.FirstOrDefault()?.Value)
                {
                    case "Sheet":
                        // For example, "Sheet 2 3" sets sheet 2 of 3, while "Sheet 2" keeps the
                        // current count.
                        SheetNumber = fields[1].IntValue;
                        SheetCount = fields.ElementAtOrDefault(2)?.IntValue ?? SheetCount;
                        break;
                    case "Title": Title = value; break;
                    case "Date": Date = value; break;
                    case "Rev": Rev = value; break;
                    case "Comp": Company = value; break;
                    // Only non-empty Comment lines are kept, in file order, so a blank comment
                    // does not hold a place in the list.
                    case string name when name.StartsWith("Comment") && value.Length > 0:
                        Comment.Add(value);
                        break;
                }
            }
            return i;
        }

        private int ReadComponent(string[] lines, int i)
        {
            var comp = new SchCmpInstance(Version);
            bool position = false;
            for (i++; i < lines.Length && !lines[i].StartsWith("$EndComp"); i++)
            {
                var tokens = TokenizeUtils.Tokenise(lines[i].Trim());
                if (tokens.Count == 0)
                    continue;
                switch (tokens[0].Value)
                {
                    // Sets the symbol and the reference text; a later field 0 line replaces the
                    // whole reference field.
                    case "L" when tokens.Count >= 3:
                        comp.Symbol = new SchPartSpecifier(tokens[1].Value);
                        comp.ReferenceField.Value = tokens[2].Value;
                        break;
                    case "U" when tokens.Count >= 4:
                        comp.UnitNumber = tokens[1].IntValue;
                        comp.AlternateNumber = tokens[2].IntValue;
                        comp.Uuid = tokens[3].Value;
                        break;
                    case "P" when tokens.Count >= 3:
                        comp.Position = new Pt(tokens[1].IntValue, tokens[2].IntValue);
                        break;
                    // Visibility comes from a four-character flags token whose last character is
                    // '1'; for example "0001" hides the field and "0000" shows it. Orientation is
                    // Right only for "H" and Up for anything else.
                    case "F" when tokens.Count >= 9:
                        // F n "text" orientation x y size flags hjustify vjustify+style ["name"]
                        var field = new SymField(Version, tokens[1].IntValue)
                        {
                            Value = tokens[2].Value,
                            Orient = tokens[3].Value == "H" ? SchTextBase.Orientation.Right : SchTextBase.Orientation.Up,
                            Pos = new Pt(tokens[4].IntValue, tokens[5].IntValue),
                            Height = tokens[6].IntValue,
                            Hide = tokens[7].Value.Length == 4 && tokens[7].Value[3] == '1',
                            HorizAlign = SchTextBase.HorizontalAlignFromV5Token(tokens[8].Value),
                            VertAlign = SchTextBase.VerticalAlignFromV5Token(tokens.ElementAtOrDefault(9)?.Value)
                        };
                        if (tokens.Count > 10)
                            field.UserName = tokens[10].Value;
                        // Numbers matching the four standard field constants fill their slots;
                        // every other number becomes a user field.
                        switch (field.Number)
                        {
                            case SymField.FieldReference: comp.ReferenceField = field; break;
                            case SymField.FieldValue: comp.ValueField = field; break;
                            case SymField.FieldPcbFootprint: comp.PcbFootprintField = field; break;
                            case SymField.FieldUserDocLink: comp.UserDocLinkField = field; break;
                            default: comp.UserFields.Add(field); break;
                        }
                        break;
                    // The first line of three tokens led by an integer sets the flag. After that,
                    // any line of four integers is taken as the orientation matrix; for example "1
                    // 2000 1500" followed by "1 0 0 -1" calls SetOrientation(1, 0, 0, -1). The
                    // flag is never reset, so a later four-integer line would set the orientation
                    // again.
                    default:
                        // The unit line repeats the position; the line after it is the orientation.
                        if (!position && tokens.Count == 3 && tokens[0].Type == TokenType.IntegerVal)
                            position = true;
                        else if (position && tokens.Count == 4 && tokens.All(t => t.Type == TokenType.IntegerVal))
                            comp.SetOrientation(tokens[0].IntValue, tokens[1].IntValue, tokens[2].IntValue, tokens[3].IntValue);
                        break;
                }
            }
            // The component is added even when no "$EndComp" was found before the end of the file.
            Components.Add(comp);
            Items.Add(comp);
            return i;
        }

        private int ReadSubSheet(string[] lines, int i)
        {
            var spec = new SchSheetSpec();
            for (i++; i < lines.Length && !lines[i].StartsWith("$EndSheet"); i++)
            {
                var tokens = TokenizeUtils.Tokenise(lines[i].Trim());
                switch (tokens.FirstOrDefault()?.Value)
                {
                    // The "S" line gives the position and then the size; for example "S 2000 1500
                    // 800 600" yields position (2000,1500) and size (800,600).
                    case "S" when tokens.Count >= 5:
                        spec.Position = new Pt(tokens[1].IntValue, tokens[2].IntValue);
                        spec.Size = new Pt(tokens[3].IntValue, tokens[4].IntValue);
                        break;
                    case "U" when tokens.Count >= 2:
                        spec.Timestamp = tokens[1].Value;
                        break;
                    case "F0" when tokens.Count >= 2:
                        // The text size defaults to 50 when the line has no third token, for both
                        // the sheet name and the file name.
                        spec.Name = new SymField(tokens[1].Value, Version, tokens.ElementAtOrDefault(2)?.IntValue ?? 50);
                        break;
                    case "F1" when tokens.Count >= 2:
                        spec.Filename = new SymField(tokens[1].Value, Version, tokens.ElementAtOrDefault(2)?.IntValue ?? 50);
                        break;
                }
            }
            (SubSheets ??= new List<SchSheetSpec>()).Add(spec);
            return i;
        }
    }
}
