using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Base
{
    /// <summary>
    /// A harness item whose length is calculated (plus an offset), entered by the user, or a
    /// specified value, as its length type says.
    /// </summary>
    public interface IParameterizedLengthItem
    {
        long Length { get; set; }
        THarnessWireLengthType LengthType { get; set; }
        long UserLength { get; set; }
        long LengthOffset { get; set; }
    }
}
