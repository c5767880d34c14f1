/*
 * Declares five setters and five getters, in matching order, for a symbol's orientation,
 * TIeeeSymbol value, mirrored flag, line width and scale factor. As an IUnknown-based COM
 * interface, its slots follow that declaration order.
 */
using Rt_Schematic;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISymbol (implemented by the schematic data model's SchSymbol).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISymbol : IGraphicalObject
    {
        void SetState_Orientation(TRotationBy90 value);
        void SetState_Symbol(TIeeeSymbol value);
        void SetState_IsMirrored(bool value);
        void SetState_LineWidth(TSize value);
        void SetState_ScaleFactor(int value);
        TRotationBy90 GetState_Orientation();
        TIeeeSymbol GetState_Symbol();
        bool GetState_IsMirrored();
        TSize GetState_LineWidth();
        int GetState_ScaleFactor();
    }
}
