/*
 * Text primitive with an optional font number; its extent comes from the Text object, and it
 * prints its string, or empty quotes when no text is set.
 */
using System;

namespace CRLib.PCB
{
    class PCBText : PCBPrimitive
    {
        public PCBText(PCBLayer layer, int tag)
            : base(layer, tag)
        {}

        public Text Text { get; set; }

        public int? Font { get; set; } // 'Text_font' attribute

        //
        // abstraction realization
        //

        public override CoordRect Rect()
        {
            return Text.Rect();
        }

        public override string ToString()
        {
            return $"Text '{((Text != null) ? Text.String : "")}'";
        }
    }
}
