namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Component;

/// <summary>
/// A life-cycle state's name and its text colour.
/// </summary>
public class LifeCycleInfoDto
{
    public LifeCycleInfoDto(string hrid, uint color)
    {
        Hrid = hrid;
        Color = color;
    }

    public string Hrid { get; }

    public uint Color { get; }
}
