/*
 * Three byte-sized document painter modes: selectable (0), 2D (1) and 3D (2). Selectable is the
 * default value, and First and Last span all three.
 */
namespace RT_PCB
{
    public enum TPCB_DocumentPainterMode : byte
    {
        eDocumentPainterMode_Selectable,
        eDocumentPainterMode_2D,
        eDocumentPainterMode_3D
    }
    public static class TPCB_DocumentPainterModeConsts
    {
        public const TPCB_DocumentPainterMode First = TPCB_DocumentPainterMode.eDocumentPainterMode_Selectable;
        public const TPCB_DocumentPainterMode Last = TPCB_DocumentPainterMode.eDocumentPainterMode_3D;
    }
}
