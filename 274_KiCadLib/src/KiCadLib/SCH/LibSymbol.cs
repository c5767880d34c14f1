/*
 * Reads one symbol definition from a KiCad V5 library, given as a list of text lines, into a
 * LibSymbol object. Parse walks the lines in a fixed order: leading '#' lines, the header line,
 * the field, alias and footprint-list lines up to DRAW, then the drawing items up to ENDDRAW, and
 * finally an optional ENDDEF. Each line is split by TokenizeUtils.Tokenise. Field lines go to
 * SymField.Parse, and drawing lines go to SymDrawingBase.Parse, which receives this symbol as the
 * owner of its pins. A short header or a badly formed pin line raises ImporterException.
 */
using SDKImporter.Common;
using SDKImporter.Common.Tokenize;
using System.Collections.Generic;
using SDKImporter.Devices.Melnotro.ParseHelpers;

namespace KiCadLib.SCH
{
    /// <summary>
    /// Holds the header flags, the four fixed fields, numbered user fields, aliases, footprint
    /// filters and drawing items of one library symbol.
    /// </summary>
    internal class LibSymbol : SchPrimitive
    {
        public string KicadVersion { get; set; }
        
        public string SymName { get; set; }
        public string Reference { get; set; }
        public bool Visible { get; set; }
        public int Offset { get; set; }
        public bool ShowPinNumber { get; set; }
        public bool ShowPinName { get; set; }
        public int UnitCount { get; set; }
        /// <summary>
        /// Starts at 1 and is raised by Parse to the largest AlternateNumber found among the
        /// drawing items.
        /// </summary>
        public int NumAlternates { get; set; }
        public bool Locked { get; set; }
        public bool PowerSymbol { get; set; }
        public bool IncludeInBom { get; set; }
        public bool IncludeOnBoard { get; set; }
        public SymField RefDes { get; set; }
        public SymField Value { get; set; }
        public SymField PcbFootprint { get; set; }
        public SymField UserDocLink { get; set; }
        public List<SymField> UserFields { get; set; }
        public List<string> Alias { get; set; }
        /// <summary>
        /// Stays null unless Parse meets a $FPLIST block, because the constructor does not create
        /// it.
        /// </summary>
        public List<string> Footprints { get; set; }
        public List<SymDrawingBase> Drawings { get; set; }
        public string Description { get; set; }
        public string Keywords { get; set; }
        public string DataSheetFile{ get; set; }

        /// <summary>
        /// Sets the values used when the text leaves them out: one unit, one alternate, locked, pin
        /// numbers and names shown, included in the BOM and on the board, and empty fields that
        /// carry the given version.
        /// </summary>
        public LibSymbol(string version, int tag) : base(tag)
        {
            KicadVersion = version;
            Alias = new List<string>();
            Drawings = new List<SymDrawingBase>();
            UserFields = new List<SymField>();
            UnitCount = 1;
            NumAlternates = 1;
            Locked = true;
            PowerSymbol = false;
            ShowPinNumber = true;
            ShowPinName = true;
            RefDes = new SymField(version);
            Value = new SymField(version);
            PcbFootprint = new SymField(version);
            UserDocLink = new SymField(version);
            IncludeInBom = true;
            IncludeOnBoard = true;
        }

        /// <summary>
        /// Returns true whenever it finishes, so errors surface only as ImporterException from the
        /// header or a pin line. The local line counter is not passed back, so a caller cannot
        /// learn how many lines were consumed.
        /// </summary>
        public bool Parse(List<string> lines)
        {
            int lineNbr = 0;
            while (lineNbr < lines.Count && lines.SecureGetAt(lineNbr).StartsWith("#"))
            {
                lineNbr++;
            }

            // The header needs at least ten tokens. For example, 'DEF R U 0 40 Y N 2 F N' gives
            // Name R, Reference U, Offset 40, pin numbers shown, pin names hidden, two units, not
            // locked and not a power symbol. Token 3 is never read.
            List<Token> tokens = TokenizeUtils.Tokenise(lines.SecureGetAt(lineNbr));
            if (tokens.Count < 10)
            {
                throw new ImporterException($"Cannot parse symbol at line: {lineNbr}.");
            }

            Name = tokens[1].Value;
            Visible = true;
            // A leading '~' marks the symbol as hidden; the '~' is stripped so that Name holds the
            // bare name.
            if (Name.StartsWith("~"))
            {
                Visible = false;
                Name = Name.Substring(1);
            }

            Reference = tokens[2].Value;
            Offset = tokens[4].IntValue;
            ShowPinNumber = tokens[5].Value == "Y";
            ShowPinName = tokens[6].Value == "Y";
            UnitCount = tokens[7].IntValue;
            Locked = tokens[8].Value == "L";
            PowerSymbol = tokens[9].Value == "P";

            lineNbr++;

            // see F line
            while (lineNbr < lines.Count && lines.SecureGetAt(lineNbr) != "DRAW")
            {
                tokens = TokenizeUtils.Tokenise(lines.SecureGetAt(lineNbr));
                if (tokens.SecureGetAt(0).Value.StartsWith("F"))
                {
                    SymField field = SymField.Parse(KicadVersion, tokens);
                    // F0 to F3 replace the default fixed fields. Any other token starting with 'F'
                    // whose suffix is a number, such as F4 or F12, becomes a user field tagged
                    // with that number. One whose suffix is not numeric is dropped.
                    switch (tokens.SecureGetAt(0).Value)
                    {
                        case "F0":
                            RefDes = field;
                            break;
                        case "F1":
                            Value = field;
                            break;
                        case "F2":
                            PcbFootprint = field;
                            break;
                        case "F3":
                            UserDocLink = field;
                            break;
                        default:
                            if (int.TryParse(tokens.SecureGetAt(0).Value.Substring(1), out int number))
                            {
                                field.Number = number;
                                UserFields.Add(field);
                            }

                            break;
                    }

                    lineNbr++;
                }
                else if (tokens.SecureGetAt(0).Value == "ALIAS")
                {
                    // Every token after the ALIAS keyword is added, so one line can name several
                    // aliases.
                    for (int i = 1; i < tokens.Count; i++)
                    {
                        Alias.Add(tokens[i].Value);
                    }

                    lineNbr++;
                }
                else if (tokens.SecureGetAt(0).Value == "$FPLIST")
                {
                    lineNbr++;
                    Footprints = new List<string>();
                    // Footprint filter lines are taken whole and trimmed rather than tokenized, up
                    // to $ENDFPLIST or the end of the list.
                    while (lineNbr < lines.Count && lines.SecureGetAt(lineNbr) != "$ENDFPLIST")
                    {
                        Footprints.Add(lines.SecureGetAt(lineNbr).Trim());
                        lineNbr++;
                    }

                    // The end marker is consumed only if it is present, so a list cut off at the
                    // end of the input keeps what was read.
                    if (lineNbr < lines.Count && lines.SecureGetAt(lineNbr) == "$ENDFPLIST")
                    {
                        lineNbr++;
                    }
                }
                else
                {
                    lineNbr++;
                }
            }

            // The drawing section is optional; without DRAW the symbol keeps an empty Drawings
            // list.
            if (lineNbr < lines.Count && lines.SecureGetAt(lineNbr) == "DRAW")
            {
                lineNbr++;
                while (lineNbr < lines.Count && lines.SecureGetAt(lineNbr) != "ENDDRAW")
                {
                    tokens = TokenizeUtils.Tokenise(lines.SecureGetAt(lineNbr));
                    /*
                        X PinName PinNumber Px Py PinLength Orientation PinNameSize PinNumberSize Unit Alternate PinElectricalType PinShape
                     */
                    if ((tokens.SecureGetAt(0).Value == "X") && (tokens.Count != 12))
                    {
                        if (tokens.Count == 13 && tokens.SecureGetAt(11).Type == TokenType.Name)
                        {
                            SymDrawingBase drawing = SymDrawingBase.Parse(KicadVersion, tokens, this);

                            // Items the factory cannot build come back null and are skipped, so an
                            // unknown or short drawing line does not stop the parse.
                            if (drawing != null)
                            {
                                if (drawing.AlternateNumber > NumAlternates)
                                {
                                    NumAlternates = drawing.AlternateNumber;
                                }

                                Drawings.Add(drawing);
                            }
                        }
                        else
                        {
                            throw new ImporterException($"{Name} invalid pin def {lineNbr}:{lines.SecureGetAt(lineNbr)}");
                        }
                    }
                    else
                    {
                        SymDrawingBase drawing = SymDrawingBase.Parse(KicadVersion, tokens, this);

                        if (drawing != null)
                        {
                            if (drawing.AlternateNumber > NumAlternates)
                            {
                                NumAlternates = drawing.AlternateNumber;
                            }

                            Drawings.Add(drawing);
                        }
                    }

                    lineNbr++;
                }

                if (lineNbr < lines.Count && lines.SecureGetAt(lineNbr) == "ENDDRAW")
                {
                    lineNbr++;
                }
            }

            // ENDDEF is consumed if present, and its absence is not an error.
            if (lineNbr < lines.Count && lines.SecureGetAt(lineNbr) == "ENDDEF")
            {
                lineNbr++;
            }

            return true;
        }
    }
}
