/*
 * Declares the DXF import contract, a file-into-document import with an optional silent mode, plus
 * millimeter and mil unit choices.
 */
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public enum DxfImportUnits
    { 
        Millimeters,
        Mils
    }

    public interface IDxfImportingService
    {
        void ImportFromFile(string dxfFileName, DrawingDocument document, bool silent);
    }
}
