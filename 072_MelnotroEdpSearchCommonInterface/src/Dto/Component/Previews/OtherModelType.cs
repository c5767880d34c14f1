namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;

/// <summary>
/// The kind of an other model: simulation, signal integrity, IC (IBIS), 3D body.
/// </summary>
public enum OtherModelType
{
    Unknown,
    Sim,
    Si,
    IC,
    Model3D
}
