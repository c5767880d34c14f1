/*
 * Shared base for schematic text items, holding position, size, style, alignment, orientation and
 * pin shape. Its helpers turn KiCad V5 letter codes and V6 keywords or angles into these enums.
 * The V5 helpers are static and return a value, while the V6 setters write to the instance and
 * report whether the input was recognised.
 */
using System.Collections.Generic;

namespace KiCadLib.SCH
{
    class SchTextBase : SchItemBase
    {
        public enum HorizontalAlign
        {
            Left = 0,
            Center = 1,
            Right = 2
        }

        public enum VerticalAlign
        {
            Top = 0,
            Center = 1,
            Bottom = 2
        }

        public enum PinShape
        {
            Input,
            Output,
            Bidirectional,
            TriState,
            Unspecified
        }

        public enum Orientation
        {
            Right,
            Up,
            Left,
            Down
        }

        public string KicadVersion { get; set; }

        public string Value { get; set; }
        public Pt Pos { get; set; }
        public Orientation Orient { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        /// <summary>
        /// Nullable, and not set by the constructor, so null means no thickness was given.
        /// </summary>
        public int? Thickness { get; set; }
        public bool Hide { get; set; }
        public bool Italic { get; set; }
        public bool Bold { get; set; }
        public bool Mirrored { get; set; }
        public HorizontalAlign HorizAlign { get; set; }
        public VerticalAlign VertAlign { get; set; }
        public PinShape Shape { get; set; }
        public bool FieldsAutoplaced { get; set; }
        public List<SymField> Properties { get; set; }

        /// <summary>
        /// Defaults to empty, centered text oriented Left, with an Input shape and no properties.
        /// SymField's constructors override the orientation and height.
        /// </summary>
        public SchTextBase(string version)
        {
            Value = string.Empty;
            Orient = Orientation.Left;
            Height = 0;
            Width = 0;
            Bold = false;
            Italic = false;
            Mirrored = false;
            HorizAlign = HorizontalAlign.Center;
            VertAlign = VerticalAlign.Center;
            Shape = PinShape.Input;
            KicadVersion = version;
            FieldsAutoplaced = false;
            Properties = new List<SymField>();
        }

        /// <summary>
        /// Only the first character is read, so 'L', 'Left' and 'LNN' all give Left. An empty, null
        /// or unknown token falls back to Center.
        /// </summary>
        public static HorizontalAlign HorizontalAlignFromV5Token(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return HorizontalAlign.Center;
            }

            else
            {
                switch (token[0])
                {
                    case 'L':
                        return HorizontalAlign.Left;
                    case 'C':
                        return HorizontalAlign.Center;
                    case 'R':
                        return HorizontalAlign.Right;
                    default:
                        return HorizontalAlign.Center;
                }
            }
        }

        /// <summary>
        /// Follows the same rule as the horizontal helper, using the letters C, B and T; anything
        /// else, including null, yields Center.
        /// </summary>
        public static VerticalAlign VerticalAlignFromV5Token(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return VerticalAlign.Center;
            }

            else
            {
                switch (token[0])
                {
                    case 'C':
                        return VerticalAlign.Center;
                    case 'B':
                        return VerticalAlign.Bottom;
                    case 'T':
                        return VerticalAlign.Top;
                    default:
                        return VerticalAlign.Center;
                }
            }
        }

        /// <summary>
        /// Unlike the alignment helpers, this compares the whole token: 'U' or 'T' mean Up, 'D' or
        /// 'B' mean Down, and any other value, such as 'Up', gives Right.
        /// </summary>
        public static Orientation PinOrienFromV5StringToken(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return Orientation.Right;
            }

            switch (token)
            {
                case "R":
                    return Orientation.Right;
                case "U":
                case "T":
                    return Orientation.Up;
                case "L":
                    return Orientation.Left;
                case "D":
                case "B":
                    return Orientation.Down;
                default:
                    return Orientation.Right;
            }
        }

        /// <summary>
        /// For an unknown, null or empty token it returns false and leaves Shape unchanged.
        /// 'passive' is stored as Unspecified.
        /// </summary>
        public bool SetShapeFromV6Token(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return false;
            }

            switch (token)
            {
                case "input":
                    Shape = PinShape.Input;
                    return true;
                case "output":
                    Shape = PinShape.Output;
                    return true;
                case "bidirectional":
                    Shape = PinShape.Bidirectional;
                    return true;
                case "tri_state":
                    Shape = PinShape.TriState;
                    return true;
                case "passive":
                    Shape = PinShape.Unspecified;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only the exact angles 0, 90, 180 and 270 are recognised. Any other value, such as 45 or
        /// -90, sets Right and returns false. Unlike SetShapeFromV6Token, a failed call here still
        /// changes the property.
        /// </summary>
        public bool SetOrientFromV6Token(int value)
        {
            switch (value)
            {
                case 0:
                    Orient = Orientation.Right;
                    return true;
                case 90:
                    Orient = Orientation.Up;
                    return true;
                case 180:
                    Orient = Orientation.Left;
                    return true;
                case 270:
                    Orient = Orientation.Down;
                    return true;
                default:
                    Orient = Orientation.Right;
                    return false;
            }
        }
    }
}
