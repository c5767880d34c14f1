namespace PatternsGen.Classes.Tools;

/// <summary>
///     A class that is responsible for deleting diaelectric patterns.
/// </summary>
internal class DeleteTool : BaseTool
{
    public DeleteTool(ProgramData data)
        : base(data)
    {
    }

    /// <inheritdoc />
    public override void Run()
    {
        if (Data.Board == null
            || Data.PrintedElectronics == null
        )
        {
            return;
        }

        DeletePrimsFromDielectricLayer();
    }

    /// <summary>
    ///     Goes over all primitives on dielectric layers and deletes them regardless if they are a part of the pattern or not
    /// </summary>
    private void DeletePrimsFromDielectricLayer()
    {
        // Go over all primitives on dielectric layers.

        var primitives = Data.PrimitiveProvider.CollectPrimitives(Data.LayerProvider.DielectricLayers());

        if (primitives.Count == 0)
        {
            return;
        }

        DXP.Utils.PercentInit("Patch Generator: Delete patches",
            primitives.Count
        );

        try
        {
            foreach (var primitive in primitives)
            {
                // Skip not movable primitives if this property is not included.
                if (Data.Properties.IncludeNotMovable
                    || primitive.GetState_Moveable()
                )
                {
                    // Removes every collected primitive on the dielectric layers, not only patches
                    // made by the build step.
                    Data.Board.RemovePCBObject(primitive);
                }

                DXP.Utils.PercentUpdate();
            }
        }
        finally
        {
            DXP.Utils.PercentFinish();
        }
    }
}
