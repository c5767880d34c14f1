/*
 * Holds a font's name and its bold and italic flags; the name setter cuts the text at the first
 * NUL character, so "Arial" followed by padding NULs is stored as "Arial".
 */
using System;

namespace Melnotro.Dxf.Fonts
{
    public class FontProperties
    {
        string name;
        public string Name
        {
            get => this.name;
            set
            {
                int nullIndex = value.IndexOf('\0');
                if (nullIndex > 0)
                {
                    this.name = value.Substring(0, nullIndex);
                }
                else
                {
                    this.name = value;
                }
            }
        }

        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
    }
}
