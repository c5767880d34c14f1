/*
 * Answers whether a layer type id belongs to a fixed set of known layer schema types. The set is
 * filled once in the constructor with base, standard and PE type ids. Nothing else adds to the
 * set, so any id outside these 26 registrations is reported as missing.
 */
using System.Collections.Generic;
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.Module.PcbIntegration.Providers;

public class SimpleTypeMetadataSource : ITypeMetadataSource
{
    /// <summary>
    /// A plain list whose order carries no meaning, since only membership is queried.
    /// </summary>
    private readonly List<System.Guid> registeredTypes = new();

    public SimpleTypeMetadataSource()
    {
        RegisterMetadata();
    }

    /// <summary>
    /// Registers 9 base, 11 standard and 6 PE type ids, with paste mask and mechanical included.
    /// The check therefore accepts every layer type these three schema classes name here, including
    /// the ones other code filters out.
    /// </summary>
    private void RegisterMetadata()
    {
        registeredTypes.Add(BaseLayerSchemaTypes.AbstractLayerTypeId);
        registeredTypes.Add(BaseLayerSchemaTypes.UnknownLayerTypeId);
        registeredTypes.Add(BaseLayerSchemaTypes.PhysicalLayerTypeId);
        registeredTypes.Add(BaseLayerSchemaTypes.DielectricLayerTypeId);
        registeredTypes.Add(BaseLayerSchemaTypes.OverlayLayerTypeId);
        registeredTypes.Add(BaseLayerSchemaTypes.SolderMaskLayerTypeId);
        registeredTypes.Add(BaseLayerSchemaTypes.BikiniCoverlayLayerTypeId);
        registeredTypes.Add(BaseLayerSchemaTypes.PasteMaskTypeId);
        registeredTypes.Add(BaseLayerSchemaTypes.MechanicalTypeId);

        registeredTypes.Add(StandardLayerSchemaTypes.FoilLayerTypeId);
        registeredTypes.Add(StandardLayerSchemaTypes.PlaneLayerTypeId);
        registeredTypes.Add(StandardLayerSchemaTypes.SignalLayerTypeId);
        registeredTypes.Add(StandardLayerSchemaTypes.SurfaceFinishLayerTypeId);
        registeredTypes.Add(StandardLayerSchemaTypes.IsolationLayerTypeId);
        registeredTypes.Add(StandardLayerSchemaTypes.CoreLayerTypeId);
        registeredTypes.Add(StandardLayerSchemaTypes.PrepregLayerTypeId);
        registeredTypes.Add(StandardLayerSchemaTypes.AdhesiveLayerTypeId);
        registeredTypes.Add(StandardLayerSchemaTypes.StiffenerLayerTypeId);
        registeredTypes.Add(StandardLayerSchemaTypes.PlatingLayerTypeId);
        registeredTypes.Add(StandardLayerSchemaTypes.MiscLayerTypeId);

        registeredTypes.Add(PELayerSchemaTypes.PELayerTypeId);
        registeredTypes.Add(PELayerSchemaTypes.PEConductiveLayerTypeId);
        registeredTypes.Add(PELayerSchemaTypes.PENonConductiveLayerTypeId);
        registeredTypes.Add(PELayerSchemaTypes.PEIsolationLayerTypeId);
        registeredTypes.Add(PELayerSchemaTypes.PECoreLayerTypeId);
        registeredTypes.Add(PELayerSchemaTypes.PEPrepregLayerTypeId);
    }

    /// <summary>
    /// Runs a linear Contains over the 26 entries and returns true only for an id added in
    /// RegisterMetadata.
    /// </summary>
    public bool IsTypeMetadataExist(System.Guid typeId)
    {
        return registeredTypes.Contains(typeId);
    }
}
