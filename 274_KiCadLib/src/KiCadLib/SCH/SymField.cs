/*
 * Represents a symbol's text field and reads it from a V5 'F' line. Parse fills the value,
 * position, size, orientation, visibility, alignment and style. It leaves the field number at
 * FieldUndefined; LibSymbol assigns the number only for user fields.
 */
using SDKImporter.Common.Tokenize;
using System;
using System.Collections.Generic;

namespace KiCadLib.SCH
{
    internal class SymField : SchTextBase
    {
        /// <summary>
        /// Field numbers: -1 marks an unassigned field, and 0 to 3 are the four fixed fields that
        /// LibSymbol keeps in RefDes, Value, PcbFootprint and UserDocLink.
        /// </summary>
        public const int FieldUndefined = -1;
        public const int FieldReference = 0;
        public const int FieldValue = 1;
        public const int FieldPcbFootprint = 2;
        public const int FieldUserDocLink = 3;

        public int? Number { get; set; }
        public string UserName { get; set; }

        /// <summary>
        /// Each constructor sets height 50 (or the given size), orientation Right and centered
        /// alignment, overriding the base class's Left orientation and zero height.
        /// </summary>
        public SymField(string version) : base(version)
        {
            Number = FieldUndefined;
            UserName = string.Empty;
            Pos = new Pt(0, 0);
            Height = 50;
            Orient = Orientation.Right;
            HorizAlign = HorizontalAlign.Center;
            VertAlign = VerticalAlign.Center;
            Bold = false;
            Hide = false;
        }

        public SymField(string version, int number) : base(version)
        {
            UserName = string.Empty;
            Number = number;
            Pos = new Pt(0, 0);
            Height = 50;
            Orient = Orientation.Right;
            HorizAlign = HorizontalAlign.Center;
            VertAlign = VerticalAlign.Center;
            Italic = false;
            Bold = false;
            Hide = false;
        }

        public SymField(string name, string version, int size) : base(version)
        {
            UserName = string.Empty;
            Value = name;
            Number = FieldUndefined;
            Pos = new Pt(0, 0);
            Height = size;
            Orient = Orientation.Right;
            HorizAlign = HorizontalAlign.Center;
            VertAlign = VerticalAlign.Center;
            Italic = false;
            Bold = false;
            Hide = false;
        }

        /// <summary>
        /// Returns null when fewer than 9 tokens are given. The tokens are key, text, X, Y, size,
        /// orientation, visibility, horizontal alignment, a style group, and an optional user name.
        /// </summary>
        public static SymField Parse(string version, List<Token> tokens)
        {
            if (tokens.Count < 9)
            {
                return null;
            }

            SymField field = new SymField(version);
            field.Value = tokens.SecureGetAt(1).Value;
            field.Pos = new Pt(tokens.SecureGetAt(2).IntValue, tokens.SecureGetAt(3).IntValue);
            field.Height = tokens.SecureGetAt(4).IntValue;
            // 'H' means horizontal, and any other letter turns the field upright. Only 'V' keeps
            // the field visible.
            field.Orient = tokens.SecureGetAt(5).Value == "H" ? Orientation.Right : Orientation.Up;
            field.Hide = tokens.SecureGetAt(6).Value != "V";

            if (tokens.SecureGetAt(7).Value.Length > 0)
            {
                field.HorizAlign = HorizontalAlignFromV5Token(tokens.SecureGetAt(7).Value);
            }

            // Token 8 packs the vertical alignment, italic and bold letters: 'CNN' gives centered
            // plain text, and 'BIB' gives bottom-aligned, italic, bold text.
            if (tokens.SecureGetAt(8).Value.Length > 0)
            {
                field.VertAlign = VerticalAlignFromV5Token(tokens.SecureGetAt(8).Value);
            }

            if (tokens.SecureGetAt(8).Value.Length > 1)
            {
                field.Italic = tokens.SecureGetAt(8).Value[1] == 'Y' || tokens.SecureGetAt(8).Value[1] == 'I';
            }

            if (tokens.SecureGetAt(8).Value.Length > 2)
            {
                field.Bold = tokens.SecureGetAt(8).Value[2] == 'Y' || tokens.SecureGetAt(8).Value[2] == 'B';
            }

            // A tenth token, when present, gives the field's user name.
            if (tokens.Count > 9)
            {
                field.UserName = tokens[9].Value;
            }

            return field;
        }
    }
}
