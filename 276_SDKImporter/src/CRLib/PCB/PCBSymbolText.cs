/*
 * Text primitive with an extra symbol text type, printed as "Symbol Text" with its string, or with
 * empty quotes when no text is set.
 */
using System;

namespace CRLib.PCB
{
    class PCBSymbolText : PCBText
    {
        private SymbolTextType symbolTextType;

        //
        public PCBSymbolText(PCBLayer layer, int tag)
            : base(layer, tag)
        {}

        //
        // properties
        //

        public SymbolTextType SymbolTextType
        {
            get
            {
                return symbolTextType;
            }
            set
            {
                symbolTextType = value;
            }
        }

        //
        // abstraction realization
        //

        public override string ToString()
        {
            return $"Symbol Text '{((Text != null) ? Text.String : "")}'";
        }
    }
}
