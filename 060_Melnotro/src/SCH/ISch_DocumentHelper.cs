/*
 * Static pass-through methods forward each call to the ISch_Document they are given. This lets the
 * unit, unit system, workspace orientation, sheet style and border style be read or written
 * through static calls. No method checks its arguments, so a null document throws a
 * NullReferenceException on the forwarded call.
 */
using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a schematic document given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ISch_DocumentHelper
    {
        public static void SetState_Unit(ISch_Document document, TUnit argValue) => document.SetState_Unit(argValue);

        public static TUnitSystem GetState_UnitSystem(ISch_Document document) => document.GetState_UnitSystem();

        public static void SetState_WorkspaceOrientation(ISch_Document document, TSheetOrientation argValue) => document.SetState_WorkspaceOrientation(argValue);

        public static TSheetOrientation GetState_WorkspaceOrientation(ISch_Document document) => document.GetState_WorkspaceOrientation();

        public static TSheetStyle GetState_SheetStyle(ISch_Document document) => document.GetState_SheetStyle();

        public static void SetState_SheetStyle(ISch_Document document, TSheetStyle argValue) => document.SetState_SheetStyle(argValue);

        public static TSheetDocumentBorderStyle GetState_DocumentBorderStyle(ISch_Document document) => document.GetState_DocumentBorderStyle();
    }
}
