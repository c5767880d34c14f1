using System.Runtime.InteropServices;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// The engine side of an entry on a rectangular entry container (sheet entries, harness entries):
    /// its name, side and distance from the container's top, its harness type, text font, colour and
    /// style, and the container that owns it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBasicEntry : IGraphicalObject, IBasicContainer
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();
        void SetState_Name([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DisplayString();
        TLeftRightSide GetState_Side();
        void SetState_Side(TLeftRightSide argValue);
        int GetState_DistanceFromTop();
        void SetState_DistanceFromTop(int argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_HarnessType();
        void SetState_HarnessType([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HarnessTypeInferred();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsHarnessObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsBusSheetEntry();
        uint GetState_TextColor();
        void SetState_TextColor(uint argValue);
        int GetState_TextFontID();
        void SetState_TextFontID(int argValue);
        TBusTextStyle GetState_TextStyle();
        void SetState_TextStyle(TBusTextStyle argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRectangularEntryContainer GetState_OwnerEntryContainer();
        int GetState_SymbolWidth();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsVertical();
        void SetLocationFromSideAndDistanceFromTop([MarshalAs(UnmanagedType.Interface)] IRectangularEntryContainer argEntriesContainer);
        /// <summary>The harness states a scrap compile found (139's harness properties update).</summary>
        void SetState_HarnessTypeInferred([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_IsHarnessObject([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
