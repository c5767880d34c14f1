/*
 * Compares schematic ports by the parametrized-group properties of the base class plus size,
 * alignment, border, style, name, IO and harness type, auto-size and text appearance. Matching
 * methods are inherited unchanged.
 */
using System;
using System.Collections.Generic;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Matching;

namespace TeldeZa.Sch.Comparer
{
    internal class SchPortComparer : SchParametrizedGroupComparer<Rt_Schematic.ISch_Port>
    {
        public SchPortComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            this.RegisterProperty("Width", obj => obj.GetState_Width());
            this.RegisterProperty("Height", obj => obj.GetState_Height());
            this.RegisterProperty("Alignment", obj => obj.GetState_Alignment());
            this.RegisterProperty("BorderWidth", obj => obj.GetState_BorderWidth());
            this.RegisterProperty("Style", obj => obj.GetState_Style());
            this.RegisterProperty("Name", obj => obj.GetState_Name());
            this.RegisterProperty("IOType", obj => obj.GetState_IOType());
            this.RegisterProperty("HarnessType", obj => obj.GetState_HarnessType());
            this.RegisterProperty("AutoSize", obj => obj.GetState_AutoSize());
            this.RegisterProperty("TextColor", obj => obj.GetState_TextColor());
            // The object only stores a font id, so it is first resolved through FontManager, and
            // the resulting font is compared with this comparer's FontComparer rather than by id.
            this.RegisterProperty("Font", obj => FontManager.GetFont(obj.GetState_FontId()), obj => this.FontComparer);
        }
    }
}
