/*
 * Adds the pin-specific properties that schematic comparison reads from each ISch_Pin, on top of
 * those registered by the parametrized-group base class. Each property is a text label paired with
 * a lambda that reads one GetState_ value from a pin. The class keeps no state of its own: the
 * SchComparer and comparison context go straight to the base constructor, and all registration
 * happens in the one override.
 */
using System;
using System.Collections.Generic;
using TeldeZa.Contracts;
using Rt_Schematic;
using RT_Workspace;

namespace TeldeZa.Sch.Comparer
{
    /// <summary>
    /// Fixes the base comparer's element type to ISch_Pin, so every getter lambda below receives a
    /// pin and needs no cast.
    /// </summary>
    internal class SchPinComparer : SchParametrizedGroupComparer<ISch_Pin>
    {
        /// <summary>
        /// Only forwards both arguments to the base class; this type adds no fields.
        /// </summary>
        public SchPinComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            // Runs the base registration first so the inherited properties stay in this comparer's
            // set; leaving this call out would drop them.
            base.RegisterProperties();
            RegisterProperty("Electrical", (ISch_Pin obj) => obj.GetState_Electrical());
            RegisterProperty("Description", (ISch_Pin obj) => obj.GetState_Description());
            RegisterProperty("IsHidden", (ISch_Pin obj) => obj.GetState_IsHidden());
            RegisterProperty("HiddenNetName", (ISch_Pin obj) => obj.GetState_HiddenNetName());
            RegisterProperty("PinLength", (ISch_Pin obj) => obj.GetState_PinLength());
            // The label is "Rotation", but the value comes from the pin's orientation getter, so
            // the label does not repeat the getter name.
            RegisterProperty("Rotation", (ISch_Pin obj) => obj.GetState_Orientation());
            RegisterProperty("OwnerPartId", (ISch_Pin obj) => obj.GetState_OwnerPartId());
            RegisterProperty("Symbol_Inner", (ISch_Pin obj) => obj.GetState_Symbol_Inner());
            RegisterProperty("Symbol_InnerEdge", (ISch_Pin obj) => obj.GetState_Symbol_InnerEdge());
            RegisterProperty("Symbol_OuterEdge", (ISch_Pin obj) => obj.GetState_Symbol_OuterEdge());
            RegisterProperty("Symbol_Outer", (ISch_Pin obj) => obj.GetState_Symbol_Outer());
            RegisterProperty("Symbol_LineWidth", (ISch_Pin obj) => obj.GetState_Symbol_LineWidth());
            RegisterProperty("DefaultValue", (ISch_Pin obj) => obj.GetState_DefaultValue());
            RegisterProperty("PinPackageLength", (ISch_Pin obj) => obj.GetState_PinPackageLength());
            // The three swap-id labels put an underscore before the part after "SwapId", while the
            // getters are named SwapIdPart, SwapIdPin and SwapIdPartPin.
            RegisterProperty("SwapId_Part", (ISch_Pin obj) => obj.GetState_SwapIdPart());
            RegisterProperty("SwapId_Pin", (ISch_Pin obj) => obj.GetState_SwapIdPin());
            RegisterProperty("SwapId_PartPin", (ISch_Pin obj) => obj.GetState_SwapIdPartPin());
            RegisterProperty("PropagationDelay", (ISch_Pin obj) => obj.GetState_PropagationDelay());
            // The seven name properties registered here (text, visibility, custom position margin
            // and rotations, color, font, and modes) have seven designator counterparts below.
            RegisterProperty("Name", (ISch_Pin obj) => obj.GetState_Name());
            RegisterProperty("ShowName", (ISch_Pin obj) => obj.GetState_ShowName());
            RegisterProperty("Name_CustomPosition_Margin", (ISch_Pin obj) => obj.GetState_Name_CustomPosition_Margin());
            RegisterProperty("Name_CustomPosition_RotationRelative", (ISch_Pin obj) => obj.GetState_Name_CustomPosition_RotationRelative());
            RegisterProperty("Name_CustomPosition_RotationAnchor", (ISch_Pin obj) => obj.GetState_Name_CustomPosition_RotationAnchor());
            RegisterProperty("Name_CustomColor", (ISch_Pin obj) => obj.GetState_Name_CustomColor());
            RegisterProperty("Name_CustomFontID", (ISch_Pin obj) => obj.GetState_Name_CustomFontID());
            RegisterProperty("Name_FontMode()", (ISch_Pin obj) => obj.GetState_Name_FontMode());
            RegisterProperty("Name_PositionMode()", (ISch_Pin obj) => obj.GetState_Name_PositionMode());
            // Mirrors the name block in the same order, reading the designator getters instead.
            RegisterProperty("Designator", (ISch_Pin obj) => obj.GetState_Designator());
            RegisterProperty("ShowDesignator", (ISch_Pin obj) => obj.GetState_ShowDesignator());
            RegisterProperty("Designator_CustomPosition_Margin", (ISch_Pin obj) => obj.GetState_Designator_CustomPosition_Margin());
            RegisterProperty("Designator_CustomPosition_RotationRelative", (ISch_Pin obj) => obj.GetState_Designator_CustomPosition_RotationRelative());
            RegisterProperty("Designator_CustomPosition_RotationAnchor", (ISch_Pin obj) => obj.GetState_Designator_CustomPosition_RotationAnchor());
            RegisterProperty("Designator_CustomColor", (ISch_Pin obj) => obj.GetState_Designator_CustomColor());
            RegisterProperty("Designator_CustomFontID", (ISch_Pin obj) => obj.GetState_Designator_CustomFontID());
            RegisterProperty("Designator_FontMode", (ISch_Pin obj) => obj.GetState_Designator_FontMode());
            RegisterProperty("Designator_PositionMode", (ISch_Pin obj) => obj.GetState_Designator_PositionMode());
        }
    }
}
