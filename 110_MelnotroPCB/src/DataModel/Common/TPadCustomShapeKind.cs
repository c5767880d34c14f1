using RT_PCB;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// The pad's custom shape kinds under the other version's names: a shape made from the pad's
    /// size has no sub-kind.
    /// </summary>
    public static class TPadCustomShapeKind
    {
        public const TShapeSubKind ShapeFromSize = TShapeSubKind.eNoKind;
    }
}
