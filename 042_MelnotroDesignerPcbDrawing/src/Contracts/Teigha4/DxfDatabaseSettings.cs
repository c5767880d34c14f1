/*
 * Holds a Teigha database units value for the Teigha4 contracts.
 */
namespace Melnotro.Designer.PcbDrawing.Contracts.Teigha4
{
    using Teigha.DatabaseServices;

    public class DxfDatabaseSettings
    {
        public UnitsValue Units { get; set; }
    }
}
