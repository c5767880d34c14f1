/*
 * Maps each BomParameterSource value to the BomColumnSource of the same name.
 */
using System;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM;

public static class BomSourceConverter
{
    /// <summary>
    /// Any value outside the eight listed cases, such as an undefined integer cast to the enum,
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public static BomColumnSource ConvertToColumnSource(this BomParameterSource parameterSource) => parameterSource switch
    {
        BomParameterSource.PCB => BomColumnSource.PCB,
        BomParameterSource.Database => BomColumnSource.Database,
        BomParameterSource.Server => BomColumnSource.Server,
        BomParameterSource.Document => BomColumnSource.Document,
        BomParameterSource.Cloud => BomColumnSource.Cloud,
        BomParameterSource.Schematic => BomColumnSource.Schematic,
        BomParameterSource.Custom => BomColumnSource.Custom,
        BomParameterSource.BOM => BomColumnSource.BOM,
        _ => throw new ArgumentOutOfRangeException()
    };
}
