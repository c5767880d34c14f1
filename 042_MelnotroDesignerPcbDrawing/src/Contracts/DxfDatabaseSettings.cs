/*
 * Holds the drawing units value of a Teigha DXF database.
 */
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    using Teigha.DatabaseServices;

    public class DxfDatabaseSettings
    {
        public UnitsValue Units { get; set; }
    }
}
