/*
 * Registers the properties compared for a sheet symbol. These include its own line width, fill,
 * hidden-field display, symbol type and full path, plus the text and display states of its
 * sheet-name and file-name child objects. Those child states are flattened into named properties
 * of the symbol itself rather than compared as separate objects.
 */
using System;
using Rt_Schematic;

using TeldeZa.Contracts;

namespace TeldeZa.Sch.Comparer
{
    internal class SchSheetSymbolComparer : SchRectangularGroupComparer<ISch_SheetSymbol>
    {
        public SchSheetSymbolComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty<TSize>("LineWidth", (obj) => obj.GetState_LineWidth());
            RegisterProperty<bool>("IsSolid", (obj) => obj.GetState_IsSolid());
            RegisterProperty<bool>("ShowHiddenFields", (obj) => obj.GetState_ShowHiddenFields());
            RegisterProperty<TSheetSymbolType>("SymbolType", (obj) => obj.GetState_SymbolType());
            RegisterProperty<string>("FullPath", (obj) => obj.GetState_SchSheetFullPath());
            // The ?. operator yields null when the symbol has no sheet-name object, which is why
            // these properties use string or nullable types. For example, a missing name gives
            // null for both Designator and DesignatorVisible instead of throwing.
            RegisterProperty<string>("Designator", (obj) => obj.GetState_SchSheetName()?.GetState_Text());
            RegisterProperty<bool?>("DesignatorVisible", (obj) => obj.GetState_SchSheetName()?.GetState_IsHidden());
            RegisterProperty<bool?>("DesignatorAutoposition", (obj) => obj.GetState_SchSheetName()?.GetState_Autoposition());
            RegisterProperty<TRotationBy90?>("DesignatorRotation", (obj) => obj.GetState_SchSheetName()?.GetState_Orientation());
            // The file-name child gets the same null handling as the sheet-name child above.
            RegisterProperty<string>("FileName", (obj) => obj.GetState_SchSheetFileName()?.GetState_Text());
            RegisterProperty<bool?>("FileNameVisible", (obj) => obj.GetState_SchSheetFileName()?.GetState_IsHidden());
            RegisterProperty<bool?>("FileNameAutoposition", (obj) => obj.GetState_SchSheetFileName()?.GetState_Autoposition());
            RegisterProperty<TRotationBy90?>("FileNameRotation", (obj) => obj.GetState_SchSheetFileName()?.GetState_Orientation());
        }
    }
}
