/*
 * Models schematic text items: plain notes and three kinds of label. It maps V5 and V6 file tokens
 * onto the text type, pin shape and orientation. The V5 helpers are static and only return values.
 * The V6 setter writes Type on the instance and reports whether its token was recognised.
 */
using System;

namespace KiCadLib.SCH
{
    internal class SchText : SchTextBase
    {
        public enum TextType
        {
            Text,           // Notes
            Label,          // Label
            GlobalLabel,    // GLabel
            HierLabel       // HLabel
        }
        public TextType Type { get; set; }
        public SchText(string version) : base(version) 
        {
            // A new item counts as a plain note until a token sets its type.
            Type = TextType.Text;
        }
        public static TextType TextTypeFromV5Token(string token)
        {
            // Null, empty and unknown tokens all yield Text, so an unrecognised V5 record is read
            // as a note.
            if (String.IsNullOrEmpty(token))
            {
                return TextType.Text;
            }
            switch (token)
            {
                case "Notes": return TextType.Text;
                case "Label": return TextType.Label;
                case "GLabel": return TextType.GlobalLabel;
                case "HLabel": return TextType.HierLabel;

                default: return TextType.Text;
            }
        }
        public static PinShape PinShapeFromV5TextToken(string token)
        {
            if (String.IsNullOrEmpty(token))
            {
                return PinShape.Unspecified;
            }
            switch (token)
            {
                case "Input": return PinShape.Input;
                case "Output": return PinShape.Output;
                case "BiDi": return PinShape.Bidirectional;
                case "3State": return PinShape.TriState;
                // Matching is case-sensitive, so "bidi" maps to Unspecified.
                case "UnSpc":
                default: return PinShape.Unspecified;
            }
        }
        public static Orientation PinOrienFromV5IntToken(int value)
        {
            // Only 0 to 3 are mapped; any other value, such as 4 or -1, falls back to Right.
            switch (value)
            {
                case 0: return Orientation.Right;
                case 1: return Orientation.Up;
                case 2: return Orientation.Left;
                case 3: return Orientation.Down;
                default: return Orientation.Right;
            }
        }
        public bool SetTextTypeFromV6Token(string token)
        {
            // An empty token returns false and leaves Type unchanged.
            if (String.IsNullOrEmpty(token))
            {
                return false;
            }
            switch (token)
            {
                case "text": { Type = TextType.Text; return true; }
                case "label": { Type = TextType.Label; return true; }
                case "global_label": { Type = TextType.GlobalLabel; return true; }
                case "hierarchical_label": { Type = TextType.HierLabel; return true; }

                // An unknown token resets Type to Text and still returns false, so the previous
                // type is lost even though the call reports failure.
                default: { Type = TextType.Text; return false; }
            }
        }
    }
}
