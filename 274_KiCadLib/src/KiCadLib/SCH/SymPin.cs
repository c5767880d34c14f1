/*
 * Represents one schematic library symbol pin and builds it from a tokenized V5 pin line, reading
 * fields by fixed position. Private mappers turn that format's letter codes into orientation,
 * shape and electrical type, and public mappers do the same for V6 words and angles. Unknown codes
 * fall back to defaults rather than failing. A new pin starts as a visible, line-shaped pin of
 * unspecified type.
 */
using System.Collections.Generic;
using SDKImporter.Common.Tokenize;

namespace KiCadLib.SCH
{
    internal class SymPin : SymDrawingBase
    {
        public LibSymbol Owner { get; set; }

        public int Length { get; set; }

        public string Name { get; set; }

        public SymPinOrientation Orientation { get; set; }

        public string PinNumber { get; set; }

        public Pt Pos { get; set; }

        public SymPinShape Shape { get; set; }

        public int SizeName { get; set; }

        public int SizeNum { get; set; }

        public SymPinType Type { get; set; }

        public bool Visible { get; set; }

        /// <summary>
        /// These defaults stay when a line omits the optional shape: a visible LINE pin of
        /// unspecified type pointing left, with size 60 for name and number. Pos is a Pt that the
        /// parser later fills in place.
        /// </summary>
        public SymPin(LibSymbol owner)
        {
            Owner = owner;
            Visible = true;
            Pos = new Pt(0, 0);
            Length = 0;
            Type = SymPinType.UNSPECIFIED;
            Shape = SymPinShape.LINE;
            Orientation = SymPinOrientation.PIN_LEFT;
            SizeName = 60;
            SizeNum = 60;
            PinNumber = string.Empty;
            Name = string.Empty;
        }

        // X Pin_Name Pin_Number Pos_X Pos_Y Length Orientation Size_Num Size_Name Unit De_Morgan Electrical_Type [Shape]
        public static SymPin CreateFromTokenList(List<Token> tokens, LibSymbol owner)
        {
            // Needs indices 0 to 11; token 0 is the record letter and is not read. Pos = { ... }
            // sets X and Y on the Pt the constructor made rather than replacing it, and IntValue
            // makes the position integral.
            if (tokens.Count < 12)
            {
                return null;
            }

            var pin = new SymPin(owner)
            {
                Visible = true,
                Name = tokens[1].Value,
                PinNumber = tokens[2].Value,
                Pos = { X = tokens[3].IntValue, Y = tokens[4].IntValue },
                Length = tokens[5].IntValue,
                Orientation = PinOrientFromV5Token(tokens[6].Value),
                SizeNum = tokens[7].IntValue,
                SizeName = tokens[8].IntValue,
                UnitNumber = tokens[9].IntValue,
                AlternateNumber = tokens[10].IntValue,
                Type = PinTypeFromV5Token(tokens[11].Value)
            };

            // The shape field is optional; without it the constructor's LINE shape stays.
            if (tokens.Count < 13)
            {
                return pin;
            }

            pin.Shape = PinShapeFromV5Token(tokens[12].Value);
            // A leading N marks a hidden pin. The whole token is still matched as a shape, so a
            // lone "N" yields a hidden LINE pin.
            if (tokens[12].Value.StartsWith("N"))
            {
                pin.Visible = false;
            }

            return pin;
        }

        /// <summary>
        /// Exact, case-sensitive match; any other token, including null, stays PIN_LEFT.
        /// </summary>
        private static SymPinOrientation PinOrientFromV5Token(string token)
        {
            var value = SymPinOrientation.PIN_LEFT;
            switch (token)
            {
                case "U":
                    value = SymPinOrientation.PIN_UP;
                    break;
                case "D":
                    value = SymPinOrientation.PIN_DOWN;
                    break;
                case "R":
                    value = SymPinOrientation.PIN_RIGHT;
                    break;
                case "L":
                    value = SymPinOrientation.PIN_LEFT;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Only 0, 90, 180 and 270 are recognised; any other angle, such as 45 or 360, gives
        /// PIN_LEFT.
        /// </summary>
        public static SymPinOrientation PinOrientFromV6IntToken(int angle)
        {
            var value = SymPinOrientation.PIN_LEFT;
            switch (angle)
            {
                case 0:
                    value = SymPinOrientation.PIN_RIGHT;
                    break;
                case 90:
                    value = SymPinOrientation.PIN_UP;
                    break;
                case 270:
                    value = SymPinOrientation.PIN_DOWN;
                    break;
                case 180:
                    value = SymPinOrientation.PIN_LEFT;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Two-letter combinations are accepted in either order, so "CI" and "IC" both give
        /// INVERTED_CLOCK; unknown or missing codes give LINE.
        /// </summary>
        private static SymPinShape PinShapeFromV5Token(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return SymPinShape.LINE;
            }

            switch (token)
            {
                case "I":
                    return SymPinShape.INVERTED;
                case "C":
                    return SymPinShape.CLOCK;
                case "CI":
                case "IC":
                    return SymPinShape.INVERTED_CLOCK;
                case "L":
                    return SymPinShape.INPUT_LOW;
                case "CL":
                case "LC":
                    return SymPinShape.CLOCK_LOW;
                case "V":
                    return SymPinShape.OUTPUT_LOW;
                case "F":
                    return SymPinShape.FALLING_EDGE_CLOCK;
                case "X":
                    return SymPinShape.NONLOGIC;
                default:
                    return SymPinShape.LINE;
            }
        }

        /// <summary>
        /// Null, empty, "line" and any unrecognised word all give LINE.
        /// </summary>
        public static SymPinShape PinShapeFromV6Token(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return SymPinShape.LINE;
            }

            switch (token)
            {
                case "inverted":
                    return SymPinShape.INVERTED;

                case "clock":
                    return SymPinShape.CLOCK;

                case "inverted_clock":
                    return SymPinShape.INVERTED_CLOCK;

                case "input_low":
                    return SymPinShape.INPUT_LOW;

                case "clock_low":
                    return SymPinShape.CLOCK_LOW;

                case "output_low":
                    return SymPinShape.OUTPUT_LOW;

                case "edge_clock_high":
                    return SymPinShape.FALLING_EDGE_CLOCK;

                case "non_logic":
                    return SymPinShape.NONLOGIC;

                default:
                case "line":
                    return SymPinShape.LINE;
            }
        }

        /// <summary>
        /// Case matters: "W" is POWER_IN while "w" is POWER_OUT. Missing or unknown codes give
        /// UNSPECIFIED.
        /// </summary>
        private static SymPinType PinTypeFromV5Token(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return SymPinType.UNSPECIFIED;
            }

            switch (token)
            {
                case "I":
                    return SymPinType.INPUT;
                case "O":
                    return SymPinType.OUTPUT;
                case "B":
                    return SymPinType.BIDI;
                case "T":
                    return SymPinType.TRISTATE;
                case "P":
                    return SymPinType.PASSIVE;
                case "C":
                    return SymPinType.OPENCOLLECTOR;
                case "E":
                    return SymPinType.OPENEMITTER;
                case "N":
                    return SymPinType.NC;
                case "U":
                    return SymPinType.UNSPECIFIED;
                case "W":
                    return SymPinType.POWER_IN;
                case "w":
                    return SymPinType.POWER_OUT;
                default:
                    return SymPinType.UNSPECIFIED;
            }
        }

        /// <summary>
        /// A missing token gives UNSPECIFIED, but an unrecognised word falls through to INPUT.
        /// </summary>
        public static SymPinType PinTypeFromV6Token(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return SymPinType.UNSPECIFIED;
            }

            switch (token)
            {
                case "input":
                    return SymPinType.INPUT;
                case "output":
                    return SymPinType.OUTPUT;
                case "bidirectional":
                    return SymPinType.BIDI;
                case "tri_state":
                    return SymPinType.TRISTATE;
                case "passive":
                    return SymPinType.PASSIVE;
                case "unspecified":
                    return SymPinType.UNSPECIFIED;
                case "power_in":
                    return SymPinType.POWER_IN;
                case "power_out":
                    return SymPinType.POWER_OUT;
                case "open_collector":
                    return SymPinType.OPENCOLLECTOR;
                case "open_emitter":
                    return SymPinType.OPENEMITTER;
                case "unconnected":
                    return SymPinType.NC;
                default:
                    return SymPinType.INPUT;
            }
        }

        /// <summary>
        /// Each value times 90 equals the angle PinOrientFromV6IntToken maps to it: RIGHT 0, UP 90,
        /// LEFT 180, DOWN 270.
        /// </summary>
        public enum SymPinOrientation
        {
            PIN_RIGHT = 0,

            PIN_UP,

            PIN_LEFT,

            PIN_DOWN
        }

        public enum SymPinShape
        {
            LINE = 0,

            INVERTED,

            CLOCK,

            INVERTED_CLOCK,

            INPUT_LOW,

            CLOCK_LOW,

            OUTPUT_LOW,

            FALLING_EDGE_CLOCK,

            NONLOGIC
        }

        public enum SymPinType
        {
            INPUT = 0,

            OUTPUT,

            BIDI,

            TRISTATE,

            PASSIVE,

            UNSPECIFIED,

            POWER_IN,

            POWER_OUT,

            OPENCOLLECTOR,

            OPENEMITTER,

            NC
        }
    }
}
