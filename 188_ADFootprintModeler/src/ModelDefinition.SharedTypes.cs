/*
 * Shared enums for chip kind, lead alignment, chamfer corner and mark location, the two modeler
 * contracts (load parameters, then build and export a STEP model) and small tolerance constants.
 */
namespace ADFootprintModeler
{
    internal enum ChipType
    {
        eChipCapacitor,
        eChipInductor,
        eChipResistor,
        eChipDiode
    }

    /// <summary>
    /// Explicit values fix the integer behind each member, so reordering members does not change
    /// what a stored or cast number means.
    /// </summary>
    internal enum DIPLeadAlignment
    {
        eTop = 0,
        eMiddle = 1,
        eBottom = 2,
        eLeft = 3
    }

    internal enum ChamferCorner
    {
        eTopLeft = 0,
        eBottomLeft = 1,
        eTopRight = 2,
        eBottomRight = 3
    }

    internal enum MarkLocation
    {
        eTopLeft = 0,
        eBottomLeft = 1,
        eTopRight = 2,
        eBottomRight = 3,
        eLeftMiddle = 4,
        eTopMiddle = 5,
        eBottomMiddle = 6,
        eRightMiddle = 7,
        eCenter = 8
    }

    /// <summary>
    /// The implementations shown return false when parameters fail to load, and otherwise return
    /// the result of the STEP export.
    /// </summary>
    public interface IModeler
    {
        //============================== Methods ==============================

        bool CreateStepModel(string parameter, string fileName);
    }

    public interface IModelDefinition
    {
        bool LoadModelParameters(string parameter);
    }

    public static class Precision
    {
        // Epsilon to handle rounding errors 
        public const double Confusion = 0.0000001;  // 1E-7;
        public const double Angular = 0.000000000001;  // 1E-12;
    }
}
