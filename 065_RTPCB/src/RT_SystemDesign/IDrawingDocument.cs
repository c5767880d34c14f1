/*
 * Declares the COM-visible drawing document: its selectable objects, server document, grid, snap,
 * font and sheet colours, document parameters, and the units, options and styles objects reached
 * through it. It extends IDrawingPrimitive, and native callers bind its members by vtable slot in
 * declaration order.
 */
using RT_ClientServerInterface;
using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    [Guid("FF7D5309-E97A-4FF6-B74B-18F78865EAD7")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingDocument : IDrawingPrimitive
    {
        ISelectableObject[] GetSelectableObjects();

        /// <summary>
        /// No argument links EndUpdate to its BeginUpdate, so keeping the two calls matched is left
        /// to the caller.
        /// </summary>
        void BeginUpdate();

        void EndUpdate();

        IServerDocument GetServerDocument();


        LineStyleSettings GetLineSettings();


        double GetGridSize();

        void SetGridSize(double length);


        bool GetShowGrid();

        void SetShowGrid(bool value);


        /// <summary>
        /// Colours travel as raw 32-bit unsigned codes.
        /// </summary>
        uint GetGridColor();

        void SetGridColor(uint colorCode);


        bool GetSnapEnabled();

        void SetSnapEnabled(bool value);


        double GetSnapDistance();

        void SetSnapDistance(double value);


        FontStyle GetFontStyle();

        void SetFontStyle(FontStyle fontStyle);


        uint GetSheetBorderColor();

        void SetSheetBorderColor(uint colorCode);


        uint GetSheetColor();

        void SetSheetColor(uint colorCode);


        void AddParameter();

        void RemoveParameter([MarshalAs(UnmanagedType.BStr)] string parameterName);

        IDrawingDocumentParameter[] GetParameters();


        IDrawingDocumentUnits GetDocumentUnits();


        IDrawingDocumentOptions GetDocumentOptions();


        IDrawingDocumentStyles GetDocumentStyles();
    }
}
