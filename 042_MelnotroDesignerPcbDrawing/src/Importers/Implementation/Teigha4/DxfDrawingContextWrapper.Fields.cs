// The other half of the DXF drawing context (partial, in no file of the tree): the database drawn
// into, its open transaction, the current space, the text styles and the style made for each font.
using System.Collections.Generic;
using Teigha.DatabaseServices;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Teigha4
{
    public partial class DxfDrawingContextWrapper
    {
        private readonly Database dataBase;

        private readonly Transaction tran;

        private readonly BlockTableRecord blockRecord;

        private readonly TextStyleTable textStyle;

        private readonly Dictionary<Contracts.FontStyle, ObjectId> fonts;
    }
}
