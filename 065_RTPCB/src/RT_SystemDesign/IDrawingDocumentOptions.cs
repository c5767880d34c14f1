/*
 * Declares a drawing document's sheet options: zones, margins, sheet size and templates, each read
 * and written through getter and setter pairs that native callers reach by vtable slot in
 * declaration order. Three options are typed object, and each has a GetAvailable list of
 * KeyValuePair choices: zone origin, letter position and standard sheet template.
 */
using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    [Guid("FF7D5309-E97A-4FF6-B74B-18F78865EAD7")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingDocumentOptions
    {
        /// <summary>
        /// The object value crosses COM as a VARIANT, so this signature does not fix the value's
        /// actual type.
        /// </summary>
        object GetZoneOrigin();

        void SetZoneOrigin(object value);

        KeyValuePair[] GetAvailableZoneOrigin();


        object GetLetterPosition();

        void SetLetterPosition(object value);

        KeyValuePair[] GetAvailableLetterPosition();


        bool GetIterateZones();

        void SetIterateZones(bool value);


        bool GetShowZones();

        void SetShowZones(bool value);


        int GetHorizontalZoneCount();

        void SetHorizontalZoneCount(int count);


        int GetVerticalZoneCount();

        void SetVerticalZoneCount(int count);


        /// <summary>
        /// The four margins are independent doubles, and no unit is carried in these signatures.
        /// </summary>
        double GetTopMargin();

        void SetTopMargin(double value);


        double GetLeftMargin();

        void SetLeftMargin(double value);


        double GetRightMargin();

        void SetRightMargin(double value);


        double GetBottomMargin();

        void SetBottomMargin(double value);


        SheetSizingMode GetSheetSizingMode();

        void SetSheetSizingMode(SheetSizingMode mode);


        double GetSheetWidth();

        void SetSheetWidth(double length);


        double GetSheetHeight();

        void SetSheetHeight(double length);


        object GetStandartSheetTemplate();

        void SetStandartSheetTemplate(object value);

        KeyValuePair[] GetAvailableStandartSheetTemplates();


        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplatesFolder();

        void RefreshTemplates();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAvailableSheetTemplatesFilter();


        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplateFileName();

        void SetTemplateFileName([MarshalAs(UnmanagedType.BStr)] string value);


        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSelectedTemplate();

        void SetSelectedTemplate([MarshalAs(UnmanagedType.BStr)] string value);
    }
}
